using UnityEngine;

/// <summary>
/// Holds the loaded DataPlayer; each Update* changes it and saves the value through
/// PlayerPrefManager.
/// </summary>
public class UserProfileController
{
    private const int ID_VEHICLE_FIRST = 10;
    public DataPlayer dataPlayer;

    public void Init(DataInputController dataInput)
    {
        // A first start has no saved fuel yet: it begins with a full tank and the first car.
        if (!PlayerPrefs.HasKey(USER_DATA_SIMPLE.FUEL.ToString()))
        {
            PlayerPrefs.SetInt(USER_DATA_SIMPLE.FUEL.ToString(),
                PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.MAX_FUEL, 5));
            PlayerPrefManager.SetQuantityVehicle(ID_VEHICLE_FIRST, 1);
        }
        dataPlayer = new DataPlayer();
        dataPlayer.LoadData(dataInput);
    }

    public VehicleInventory GetDataVehicle(int id)
    {
        return dataPlayer.listVehicleInventory.Find(vehicle => vehicle.id == id);
    }

    public bool IsThisCarUnlock(int id)
    {
        return GetDataVehicle(id) != null;
    }

    public void UpdateTimePlayToAdsPlay()
    {
        dataPlayer.countTimePlayToPlayAds++;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_ADS_REWARD, dataPlayer.countTimePlayToPlayAds);
    }

    /// <summary>
    /// Counts one more of the job idJob.
    /// </summary>
    public void UpdateQuantityJob(int idJob)
    {
        JobInventory job = dataPlayer.listJobInventory.Find(item => item.id == idJob);
        if (job == null)
        {
            job = new JobInventory { id = idJob };
            dataPlayer.listJobInventory.Add(job);
        }
        job.AddItem(1);
        PlayerPrefManager.SetQuantityJob(idJob, job.quantity);
    }

    public void UpdateFuel(int amount)
    {
        dataPlayer.fuel += amount;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.FUEL, dataPlayer.fuel);
    }

    public LevelBossData levelBossData = new LevelBossData();

    /// <summary>
    /// A pickup not bought yet is at its saved level (1 at first).
    /// </summary>
    public PickupInventory GetDataPickUp(int id)
    {
        return dataPlayer.listPickUpInventory.Find(pickUp => pickUp.id == id)
            ?? new PickupInventory { id = id, level = PlayerPrefManager.GetLevelPickUp(id, 1) };
    }

    public bool IsThisPickUpUnlocked(int id)
    {
        return dataPlayer.listPickUpInventory.Exists(pickUp => pickUp.id == id);
    }

    public bool IsThisAvatarUnlocked(int id)
    {
        return dataPlayer.listAvatarInventory.Exists(avatar => avatar.id == id);
    }

    public void UpdateSensitivity(float value)
    {
        dataPlayer.sensitivity = value;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.SENSITIVITY, dataPlayer.sensitivity);
    }
}
