/*
 * Holds the player's profile as one DataPlayer built from the saved values and the game's input
 * data. Init must run first, since dataPlayer stays null until then. Each Update*, Unlock* or
 * Reset* method changes a field of dataPlayer and then writes the new value through
 * PlayerPrefManager, so memory and saved data change together. Cars, gun sets, drones, avatars,
 * jobs and pickups are looked up by id in their lists. The Unlock* methods return early for an id
 * already owned, so unlocking twice adds nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the loaded DataPlayer; each Update* changes it and saves the value through
/// PlayerPrefManager.
/// </summary>
public class UserProfileController
{
    /// <summary>
    /// The car and the gun set a first start begins with.
    /// </summary>
    private const int ID_VEHICLE_FIRST = 10;
    private const int ID_GUN_SET_FIRST = 1500;
    /// <summary>
    /// Null until Init runs; every other method reads it.
    /// </summary>
    public DataPlayer dataPlayer;

    public void Init(DataInputController dataInput)
    {
        // A first start has no saved fuel yet: it begins with a full tank, the first car and gun set.
        if (!PlayerPrefs.HasKey(USER_DATA_SIMPLE.FUEL.ToString()))
        {
            // The tank is filled to the saved MAX_FUEL, or 5 when none is saved. These values are
            // written before the DataPlayer is built, so the load that follows can see them.
            PlayerPrefs.SetInt(USER_DATA_SIMPLE.FUEL.ToString(),
                PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.MAX_FUEL, 5));
            PlayerPrefManager.SetQuantityVehicle(ID_VEHICLE_FIRST, 1);
            PlayerPrefManager.SetQuantityGunSet(ID_GUN_SET_FIRST, 1);
        }
        // Init builds a fresh DataPlayer each time it is called, so calling it again replaces any
        // unsaved in-memory state.
        dataPlayer = new DataPlayer();
        dataPlayer.LoadData(dataInput);
    }

    public VehicleInventory GetDataVehicle(int id)
    {
        // Null when the car is not in the inventory; with duplicate ids the first match wins.
        return dataPlayer.listVehicleInventory.Find(vehicle => vehicle.id == id);
    }

    public bool IsThisCarUnlock(int id)
    {
        return GetDataVehicle(id) != null;
    }

    /// <summary>
    /// A new car starts at its first levels, with no gun set and its first skin.
    /// </summary>
    public void UnlockACar(int id)
    {
        // An owned car is left as it is, so its levels and skins are not reset.
        if (IsThisCarUnlock(id)) return;
        PlayerPrefManager.SetQuantityVehicle(id, 1);
        // HASH_ID_VEHICLE turns the car id into its index in listDataVehicle. That entry's skin
        // price count sizes the new car's skin unlock flags.
        ShopDataVehicle shopData = DataController.instance.dataInput.listDataVehicle[DataConfig.HASH_ID_VEHICLE[id]];
        VehicleInventory vehicle = new VehicleInventory(shopData.listQuantityGemUnlockSkin.Length)
        {
            id = id, quantity = 1, levelAmor = 1, baseLevelMachineGun = 1, indexGunAdvance = IndexGunSet.NONE
        };
        // Skin 0 is always owned, so a new car has a skin it can show.
        vehicle.listStateUnlockSkin[0] = true;
        dataPlayer.listVehicleInventory.Add(vehicle);
    }

    public void UpdateVehicleSelect(int id)
    {
        dataPlayer.idVehicleSelect = id;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.ID_VEHICLE_SELECT, id);
    }

    /// <summary>
    /// The UpdateLevel* methods add amount levels to the car's part.
    /// </summary>
    public void UpdateLevelArmorVehicle(int id, int amount)
    {
        // The car must already be unlocked, since GetDataVehicle gives null for one that is not.
        // The same holds for the other per-car methods below. amount may be negative; nothing here
        // bounds the level.
        VehicleInventory vehicle = GetDataVehicle(id);
        vehicle.levelAmor += amount;
        PlayerPrefManager.SetLevelArmorVehicle(id, vehicle.levelAmor);
    }

    public void UpdateLevelMachineGunVehicle(int id, int amount)
    {
        VehicleInventory vehicle = GetDataVehicle(id);
        vehicle.baseLevelMachineGun += amount;
        PlayerPrefManager.SetLevelMachineGunVehicle(id, vehicle.baseLevelMachineGun);
    }

    public void UpdateLevelExtraGunVehicle(int id, int amount)
    {
        VehicleInventory vehicle = GetDataVehicle(id);
        vehicle.baseLevelSideGun += amount;
        PlayerPrefManager.SetLevelExtraGunVehicle(id, vehicle.baseLevelSideGun);
    }

    public void UpdateLevelAdvanceGunVehicle(int id, int amount)
    {
        VehicleInventory vehicle = GetDataVehicle(id);
        vehicle.baseLevelAdvanceGun += amount;
        PlayerPrefManager.SetLevelAdvanceGunVehicle(id, vehicle.baseLevelAdvanceGun);
    }

    public void UpdateGunSetVehicle(int id, IndexGunSet gunSet)
    {
        GetDataVehicle(id).indexGunAdvance = gunSet;
        PlayerPrefManager.SetIndexGunSetVehicle(id, (int)gunSet);
    }

    public void UnlockSkin(int id, int indexSkin)
    {
        // indexSkin must be below the skin count set when the car was unlocked.
        GetDataVehicle(id).listStateUnlockSkin[indexSkin] = true;
        PlayerPrefManager.SetUnlockStateSkin(id, indexSkin, true);
    }

    public void UpdateCurrentSkin(int id, int indexSkin)
    {
        GetDataVehicle(id).currentSkin = indexSkin;
        PlayerPrefManager.SetCurrentSkin(id, indexSkin);
    }

    public bool IsThisGunSetUnlocked(int id)
    {
        return dataPlayer.listGunSetInventory.Exists(gunSet => gunSet.id == id);
    }

    public void UnlockGunSet(int id)
    {
        if (IsThisGunSetUnlocked(id)) return;
        PlayerPrefManager.SetQuantityGunSet(id, 1);
        dataPlayer.listGunSetInventory.Add(new GunSetInventory { id = id, quantity = 1 });
    }

    public void UpdateTimePlayToAdsPlay()
    {
        // Counts one more play towards an offer; ResetTimePlayAds sets it back to 0.
        dataPlayer.countTimePlayToPlayAds++;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_ADS_REWARD, dataPlayer.countTimePlayToPlayAds);
    }

    /// <summary>
    /// Counts one more of the job idJob.
    /// </summary>
    public void UpdateQuantityJob(int idJob)
    {
        // A job never counted before is added with only its id, then AddItem(1) counts it. The
        // saved value is the quantity after that add.
        JobInventory job = dataPlayer.listJobInventory.Find(item => item.id == idJob);
        if (job == null)
        {
            job = new JobInventory { id = idJob };
            dataPlayer.listJobInventory.Add(job);
        }
        job.AddItem(1);
        PlayerPrefManager.SetQuantityJob(idJob, job.quantity);
    }

    /// <summary>
    /// True while idJob is one of the player's current jobs.
    /// </summary>
    public bool CanUpdateQuantilyJob(int idJob)
    {
        List<JobBase> listJobBase = DataController.instance.dataInput.listJobBase;
        // listCurrentIndexJob holds indices into listJobBase; an index past its end is skipped
        // rather than read. For example, with indices {0, 7} and five job bases, only index 0 is
        // checked against idJob.
        return dataPlayer.listCurrentIndexJob.Exists(index => index < listJobBase.Count && listJobBase[index].idJob == idJob);
    }

    public void UpdateDiamond(int amount)
    {
        dataPlayer.diamond += amount;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, dataPlayer.diamond);
    }

    public void UpdateFuel(int amount)
    {
        // amount may be negative to spend fuel. For example, fuel 3 and UpdateFuel(-1) gives 2.
        // Nothing here keeps fuel within 0 and fuelMax.
        dataPlayer.fuel += amount;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.FUEL, dataPlayer.fuel);
    }

    public LevelBossData levelBossData = new LevelBossData();

    /// <summary>
    /// A pickup not bought yet is at its saved level (1 at first).
    /// </summary>
    public PickupInventory GetDataPickUp(int id)
    {
        // The pickup built for a missing id is not added to the list. IsThisPickUpUnlocked stays
        // false for it, and each call builds a new one.
        return dataPlayer.listPickUpInventory.Find(pickUp => pickUp.id == id)
            ?? new PickupInventory { id = id, level = PlayerPrefManager.GetLevelPickUp(id, 1) };
    }

    public DroneInventory GetDataDrone(int id)
    {
        return dataPlayer.listDroneInventory.Find(drone => drone.id == id);
    }

    public bool IsThisDroneUnlocked(int id)
    {
        return GetDataDrone(id) != null;
    }

    /// <summary>
    /// A new drone starts at level 1 and rank 1.
    /// </summary>
    public void UnlockNewDrone(int id)
    {
        if (IsThisDroneUnlocked(id)) return;
        PlayerPrefManager.SetQuantityDrone(id, 1);
        // The drone is added at level 1 with a highest rank of 1.
        dataPlayer.listDroneInventory.Add(new DroneInventory { id = id, quantity = 1, level = 1, rankMax = 1 });
    }

    /// <summary>
    /// Adds experience; reaching listExpLevel[level] of it takes the player to the next level.
    /// </summary>
    public void UpdateExp(int amount)
    {
        // UpdateReward adds and saves the exp first, and the loop then spends it on levels. For
        // example, at level 0 with exp 0 and listExpLevel {100, 250}, UpdateExp(400) leaves exp
        // 300 at level 1, then exp 50 at level 2. The loop stops there because level equals the
        // list's count, and later exp keeps piling up unspent.
        UpdateReward(TypeGift.EXP, amount);
        List<int> listExpLevel = DataController.instance.dataInput.listExpLevel;
        while (dataPlayer.level < listExpLevel.Count && dataPlayer.exp >= listExpLevel[dataPlayer.level])
        {
            dataPlayer.exp -= listExpLevel[dataPlayer.level];
            dataPlayer.level++;
            // Exp and level are saved on each step, and analytics logs every level reached.
            PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.EXP, dataPlayer.exp);
            PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.PLAYER_LEVEL, dataPlayer.level);
            Analystics.LogUserLevelExp(dataPlayer.level);
        }
    }

    /// <summary>
    /// Keeps a run's rep when it beats the best of the level and the best ever.
    /// </summary>
    public void UpdateRep(int rep)
    {
        // Both bests only rise. For example, with RepInOneLevel 120 and RepMax 300, rep 150 makes
        // them 150 and 300.
        dataPlayer.RepInOneLevel = Mathf.Max(dataPlayer.RepInOneLevel, rep);
        dataPlayer.RepMax = Mathf.Max(dataPlayer.RepMax, rep);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.REP_IN_ONE_LEVEL, dataPlayer.RepInOneLevel);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.REP_MAX, dataPlayer.RepMax);
    }

    /// <summary>
    /// A beaten boss opens the next level, whose best rep starts again.
    /// </summary>
    public void UpdateLevelBoss()
    {
        dataPlayer.levelBoss++;
        // Only the level's best is cleared; RepMax carries over.
        dataPlayer.RepInOneLevel = 0;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.LEVEL_BOSS, dataPlayer.levelBoss);
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.REP_IN_ONE_LEVEL, 0);
    }

    public void UpdateGoldCash(int amount)
    {
        UpdateReward(TypeGift.GOLD_CASH, amount);
    }

    /// <summary>
    /// Adds to the current mission's collected amount and saves it.
    /// </summary>
    public void UpdateCurrentMissionAmount(int amount)
    {
        dataPlayer.currentMissionAmountCollection += amount;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.CURRENT_MISSION_LEVEL_AMOUNT_COLLECTED, dataPlayer.currentMissionAmountCollection);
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

    /// <summary>
    /// Starts the count of plays towards the next offer pop-up again.
    /// </summary>
    public void ResetTimePlayAds()
    {
        dataPlayer.countTimePlayToPlayAds = 0;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_ADS_REWARD, 0);
    }

    /// <summary>
    /// Adds amount of the currency typeGift names to the profile.
    /// </summary>
    public void UpdateReward(TypeGift typeGift, int amount)
    {
        // A TypeGift not listed here changes nothing.
        switch (typeGift)
        {
            case TypeGift.COIN:
                dataPlayer.coin += amount;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.COIN, dataPlayer.coin);
                break;
            case TypeGift.DIAMOND:
                dataPlayer.diamond += amount;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, dataPlayer.diamond);
                break;
            case TypeGift.FUEL:
                // Fuel goes through UpdateFuel, so it is added and saved the same way as a direct
                // fuel change.
                UpdateFuel(amount);
                break;
            case TypeGift.EXP:
                dataPlayer.exp += amount;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.EXP, dataPlayer.exp);
                break;
            case TypeGift.GOLD_CASH:
                dataPlayer.goldCash += amount;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.GOLD_CASH, dataPlayer.goldCash);
                break;
            case TypeGift.MAX_FUEL:
                dataPlayer.fuelMax += amount;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.MAX_FUEL, dataPlayer.fuelMax);
                break;
            case TypeGift.UNLIMITED_FUEL:
                // Unlimited fuel and double coins ignore amount; they are flags saved as 1.
                dataPlayer.isUnlimitedEnergy = true;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.IS_UNLIMITED_ENERGY, 1);
                break;
            case TypeGift.X2_COIN:
                dataPlayer.isBuyX2Coin = true;
                PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.IS_BUY_X2_COIN, 1);
                break;
        }
    }

    public void UnlockAvatar(int id)
    {
        if (IsThisAvatarUnlocked(id))
            return;
        dataPlayer.listAvatarInventory.Add(new DataInventoryAvatar { id = id, quantity = 1 });
        PlayerPrefManager.SetQuantityAvatar(id, 1);
    }

    public void UpdateRankDrone(int id, int amount)
    {
        // The drone must already be unlocked; Find gives null otherwise. Like UpdateLevel*, the
        // rank grows by amount with no limit here.
        DroneInventory drone = dataPlayer.listDroneInventory.Find(item => item.id == id);
        drone.rankMax += amount;
        PlayerPrefManager.SetRankDrone(id, drone.rankMax);
    }

    public void UpdateBought3DronePack()
    {
        // A one-way flag, saved as 1; nothing in this class sets it back.
        dataPlayer.isBought3DronePack = true;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.IS_BOUGHT_3_DRONE, 1);
    }

    public void UpdateBoughtTimeVoyager()
    {
        dataPlayer.isBoughtTimeVoyagerPack = true;
        PlayerPrefManager.SetDataUserSimple(USER_DATA_SIMPLE.IS_BOUGHT_TIME_VOYAGER_PACK, 1);
    }
}
