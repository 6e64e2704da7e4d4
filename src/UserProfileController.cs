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

    public void UpdateFuel(int amount)
    {
        dataPlayer.fuel += amount;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.FUEL, dataPlayer.fuel);
    }
}
