/*
 * Builds the player's saved state from PlayerPrefManager: first the scalar fields such as
 * currency, level, fuel and mission progress, then owned-item inventories filtered against the
 * shop catalogues in a DataInputController, then the rival list. LoadData is the normal path.
 * LoadFakeDataTutorial instead fills a fixed tutorial loadout of one vehicle, every drone and most
 * pickups at set levels, while still reading the scalar fields and rivals from storage. Both entry
 * points call GetDataSimpleUser before anything else, and the inventory readers append to their
 * lists. Booleans are kept in storage as integers, where only 1 means true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

[Serializable]
public class DataPlayer
{
    public string nameUser;
    public string idUser;
    /// <summary>
    /// Coin is a long and is read through the long getter, while the other currencies are int.
    /// </summary>
    public long coin = 0;
    public int diamond = 0;
    public int goldCash = 0;
    public int fuel = 0;

    public int level = 0;
    public int exp = 0;
    public int fuelMax = 0;

    public float sensitivity;
    /// <summary>
    /// Three job slots, filled in order from INDEX_JOB_ONE, INDEX_JOB_TWO and INDEX_JOB_THREE, each
    /// defaulting to 0; indexJob is read separately from CURRENT_INDEX_JOB.
    /// </summary>
    public List<int> listCurrentIndexJob = new List<int>();
    public int indexJob = 0;

    /// <summary>
    /// Falls back to -1 when nothing is stored, while the other mission counters fall back to 0.
    /// </summary>
    public int currentIndexMission;
    public int currentMissionLevel = 0;
    public int currentMissionAmountCollection = 0;
    public int RepInOneLevel = 0;
    public int RepMax = 0;
    public int levelBoss;

    public int avatarIndex = 0;

    /// <summary>
    /// Rival names are taken from this array by rival position, so GetDataRival needs the stored
    /// rival count to stay within its length.
    /// </summary>
    public string[] playerNames = new[]
    {
        "梦琪", "忆柳", "之桃", "慕青", "尔岚", "元香", "初夏", "沛菡", "傲珊", "乐菱",
        "痴珊", "恨玉", "香寒", "新柔", "语蓉", "海安", "夜蓉", "涵柏", "水桃", "醉蓝",
        "语琴", "从彤", "傲晴", "又菱", "碧彤", "元霜", "怜梦", "妙彤", "南莲", "雨寒",
        "易烟", "如置", "若南", "寻真", "晓亦", "向珊", "慕灵", "以蕊", "寻雁", "映易",
        "雪柳", "孤岚", "笑霜", "沛珊", "寒云", "冰旋", "绿真", "晓霜", "碧凡", "若烟",
        "半梦", "雅绿", "冰蓝", "灵槐", "平安", "书翠", "翠风", "香巧", "代云", "幼翠",
        "友巧", "听寒", "醉易", "访旋", "亦玉", "凌置", "访卉", "怀亦", "笑蓝", "春翠",
        "靖柏", "夜蕾", "冰夏", "书雪", "乐枫", "念薇", "靖雁", "寻春", "恨山", "从寒",
        "忆香", "觅波", "静曼", "凡旋", "以亦", "念露", "芷蕾", "新波", "代真", "新蕾",
        "雁玉", "冷卉", "千琴", "恨天", "傲芙", "盼山", "怀蝶", "山柏", "翠置", "恨松",
        "问旋", "从南", "白易", "问筠", "如霜", "半芹", "丹珍", "冰彤", "亦寒", "寒雁",
        "怜云", "寻文", "乐丹", "翠柔", "谷山", "之瑶", "冰露", "尔珍", "谷雪", "乐置",
        "海莲", "傲蕾", "青槐", "易梦", "宛海", "之柔", "夏青", "亦瑶", "春竹", "痴梦",
        "晓巧", "幻柏", "元风", "冰枫", "访蕊", "南春", "芷蕊", "凡蕾", "凡柔", "安蕾",
        "天荷", "含玉", "雅琴", "书瑶", "春雁", "从安", "夏槐", "念芹", "怀萍", "代曼",
        "幻珊", "谷丝", "秋翠", "白晴", "海露", "代荷", "含玉", "书蕾", "听白", "访琴",
        "灵雁", "秋春", "雪青", "乐瑶", "含烟", "涵双", "平蝶", "雅蕊", "傲之", "灵薇",
        "绿春", "含蕾", "从梦", "从蓉", "初丹", "语芙", "夏彤", "凌瑶", "忆翠", "幻灵",
        "怜菡", "依珊", "妙竹", "访烟", "怜蕾", "映寒", "友绿", "冰萍", "凌香", "芷蕾",
        "雁卉", "迎梦", "元柏", "代置", "千青", "寒安", "怀蕊", "秋荷", "涵雁", "以山",
        "凡梅", "翠彤", "谷冬", "新巧", "冷安", "千萍", "冰烟", "雅阳", "友绿", "南松",
        "诗云", "飞风", "寄灵", "书芹", "幼蓉", "以蓝", "秋烟", "芷巧", "水香", "映之",
        "醉波", "幻莲", "夜山", "芷卉", "向彤", "小玉", "幼南", "凡梦", "念波", "迎松",
        "笑天", "涵蕾", "碧菡", "映秋", "盼烟", "忆山", "以寒", "寒香", "小凡", "代亦",
        "梦露", "映波", "友蕊", "寄凡", "怜蕾", "雁枫", "水绿", "谷南", "夏岚", "小置",
        "冬寒", "语蝶", "夜安", "觅海", "问安", "晓槐", "雅山", "访云", "翠容", "寒凡",
        "晓绿", "冬云", "含玉", "访枫", "含卉", "夜白", "冷安", "灵竹", "醉薇", "元珊",
        "幻波", "盼夏", "元瑶", "水云", "访琴", "谷波", "乐之", "笑白", "之山", "妙海",
        "平夏", "凌旋", "孤丝", "怜寒", "向萍", "凡松", "翠安", "凌雪", "绮菱", "代云",
        "南莲", "寻南", "春文", "香薇", "冬灵", "凌珍", "采绿", "天春", "沛文", "幻柏",
        "采文", "春梅", "盼海", "映梦", "安雁", "映容", "凝阳", "访风", "天亦", "平绿",
        "盼香", "觅风", "小霜", "半雪", "山柳", "谷雪", "靖易", "白薇", "飞绿", "如波", "又晴", "友易", "冬亦"
    };

    /// <summary>
    /// Vehicle id, not a list index; ids map to catalogue positions through
    /// DataConfig.HASH_ID_VEHICLE. Both the field default and the stored fallback are 10, and the
    /// tutorial path replaces it with 18.
    /// </summary>
    public int idVehicleSelect = 10;
    /// <summary>
    /// In LoadData each inventory list only gets entries for catalogue items whose stored quantity
    /// is at least 1; the tutorial path adds entries without checking storage.
    /// </summary>
    public List<VehicleInventory> listVehicleInventory = new List<VehicleInventory>();
    public List<PickupInventory> listPickUpInventory = new List<PickupInventory>();
    public List<DataInventoryAvatar> listAvatarInventory = new List<DataInventoryAvatar>();
    public List<DroneInventory> listDroneInventory = new List<DroneInventory>();
    public List<JobInventory> listJobInventory = new List<JobInventory>();
    public List<GunSetInventory> listGunSetInventory = new List<GunSetInventory>();

    public List<RivalData> listRivalData = new List<RivalData>();
    public int numberPlayWithLevelExp = 0;
    public int numberPlayInGame = 0;
    public int countTimePlayToPlayAds = 0;
    public bool isUnlimitedEnergy = false;
    public bool isBuyX2Coin = false;

    public int numberTimeOpenChest = 0;
    public int dayPlayGame = 0;
    public int sessionTimeLatest = 0;

    public int timeWatchVideoDailyToday = 0;

    public bool isActiveMission = false;
    public bool isBoughtTimeVoyagerPack = false;

    public int currentIndexDataWatchBox = 0;
    public bool isBought3DronePack = false;

    /// <summary>
    /// Loads the real saved profile. Each catalogue list from inputData drives one reader, and the
    /// vehicle reader also receives the gun-set list. Inventory entries are appended, so the lists
    /// are expected to start empty; only the rival list is cleared first.
    /// </summary>
    public void LoadData(DataInputController inputData)
    {
        GetDataSimpleUser();
        GetDataJob(inputData.listJobBase);
        GetDataVehicle(inputData.listDataVehicle, inputData.listDataGunSet);
        GetDataPickUp(inputData.listDataPickUp);
        GetDataAvatar(inputData.listDataAvatar);
        GetDataDrone(inputData.listDataDrone);
        GetDataGunSet(inputData.listDataGunSet);
        GetDataRival();
    }

    public void LoadFakeDataTutorial(DataInputController inputData)
    {
        // Scalar fields and rivals still come from storage, so currencies, name and level keep
        // their stored values alongside the fake loadout.
        GetDataSimpleUser();
        GetDataRival();
        // Id 18 is mapped to its position in listDataVehicle through DataConfig.HASH_ID_VEHICLE,
        // because the catalogue list is looked up by position, not by id.
        int idVehicle = 18;
        int indexVehicle = DataConfig.HASH_ID_VEHICLE[idVehicle];
        ShopDataVehicle inputDataFakeVehicle = inputData.listDataVehicle[indexVehicle];
        GetDataVehicleFake(inputDataFakeVehicle, inputData.listDataGunSet);
        // Set after GetDataSimpleUser, so it overrides the stored vehicle selection for this load.
        this.idVehicleSelect = idVehicle;

        // Jobs, avatars and gun sets are not loaded on this path, so those inventories keep
        // whatever they already hold.
        GetDataDroneFakeTut(inputData.listDataDrone);
        GetDataPickUpFakeTut(inputData.listDataPickUp);
    }

    /// <summary>
    /// Reads each scalar and flag field, each with a fallback for when nothing is stored: fuelMax
    /// falls back to 5, sensitivity to 1, idVehicleSelect to 10, currentIndexMission to -1, and
    /// most counters to 0.
    /// </summary>
    private void GetDataSimpleUser()
    {
        this.coin = PlayerPrefManager.GetDataUserSimpleLong(USER_DATA_SIMPLE.COIN, 0);
        this.level = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.PLAYER_LEVEL, 0);
        this.diamond = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.DIAMOND, 0);
        this.fuel = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.FUEL, 0);
        this.exp = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.EXP, 0);
        this.fuelMax = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.MAX_FUEL, 5);
        this.goldCash = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.GOLD_CASH, 0);
        this.currentIndexMission = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.CURRENT_MISSION, -1);
        this.currentMissionLevel =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.CURRENT_MISSION_LEVEL, 0);
        this.currentMissionAmountCollection =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.CURRENT_MISSION_LEVEL_AMOUNT_COLLECTED, 0);
        // Adds rather than replaces, so the three slots land at positions 0 to 2 only when the
        // list starts empty.
        listCurrentIndexJob.Add(PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.INDEX_JOB_ONE, 0));
        listCurrentIndexJob.Add(PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.INDEX_JOB_TWO, 0));
        listCurrentIndexJob.Add(PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.INDEX_JOB_THREE, 0));
        this.indexJob = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.CURRENT_INDEX_JOB, 0);
        this.idVehicleSelect = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.ID_VEHICLE_SELECT, 10);
        this.currentIndexDataWatchBox =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.CURRENT_INDEX_WATCHBOX_DATA, 0);
        this.sensitivity = PlayerPrefManager.GetDataUserSimpleFloat(USER_DATA_SIMPLE.SENSITIVITY, 1);
        this.avatarIndex = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.USER_AVATAR_INDEX, 0);
        // The name and id strings fall back to fixed defaults when nothing has been saved.
        this.nameUser = PlayerPrefManager.GetDataUserSimpleString(USER_DATA_SIMPLE.NAME, "JF86");
        this.idUser = PlayerPrefManager.GetDataUserSimpleString(USER_DATA_SIMPLE.ID_PLAYER, "Kakashi");
        this.RepInOneLevel = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.REP_IN_ONE_LEVEL, 0);
        this.RepMax = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.REP_MAX, 0);
        this.levelBoss = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.LEVEL_BOSS, 0);
        this.numberPlayWithLevelExp =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_IN_THIS_LEVEL_EXP, 0);
        this.numberPlayInGame = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_IN_GAME, 0);
        this.countTimePlayToPlayAds =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.NUMBER_PLAY_ADS_REWARD, 0);
        // Flags are stored as integers: a stored 1 gives true, while the 0 fallback or any other
        // number gives false. The same rule applies to the flags below.
        this.isUnlimitedEnergy = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_UNLIMITED_ENERGY, 0) == 1
            ? true
            : false;

        this.numberTimeOpenChest =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.NUMBER_TIME_OPEN_CHEST, 0);
        this.dayPlayGame = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.DAY_PLAY_GAME, 0);
        this.sessionTimeLatest = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.SESSION_TIME_LATEST, 0);

        this.timeWatchVideoDailyToday =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.TIME_WATCH_VIDEO_DAILY_TODAY, 0);

        this.isActiveMission = PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_ACTIVE_MISSION, 0) == 1
            ? true
            : false;
        this.isBoughtTimeVoyagerPack =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_BOUGHT_TIME_VOYAGER_PACK, 0) == 1 ? true : false;
        this.isBought3DronePack =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_BOUGHT_3_DRONE, 0) == 1 ? true : false;
        this.isBuyX2Coin =
            PlayerPrefManager.GetDataUserSimple(USER_DATA_SIMPLE.IS_BUY_X2_COIN, 0) == 1 ? true : false;
    }

    /// <summary>
    /// Walks the vehicle catalogue and adds an entry for each vehicle whose stored quantity is at
    /// least 1, so unowned vehicles are absent rather than listed with quantity 0. Example:
    /// catalogue ids 10, 11 and 12 with stored quantities 1, 0 and 2 yield entries for ids 10 and
    /// 12 only.
    /// </summary>
    private void GetDataVehicle(List<ShopDataVehicle> listDataVehiclesShop, List<ShopDataGunSet> listGunSet)
    {
        for (int i = 0; i < listDataVehiclesShop.Count; i++)
        {
            int id = listDataVehiclesShop[i].id;
            int quantity = PlayerPrefManager.GetQuantityVehicle(id, 0);
            if (quantity >= 1)
            {
                // The entry is built from the number of skin prices in the catalogue item, and the
                // loop below reads one stored unlock state for each slot of listStateUnlockSkin.
                VehicleInventory newData = new VehicleInventory(listDataVehiclesShop[i].listQuantityGemUnlockSkin.Length);
                newData.quantity = quantity;
                newData.id = id;
                // Armor and machine-gun levels fall back to 1 when nothing is stored; the side and
                // advance guns use the getters' own fallbacks.
                newData.levelAmor = PlayerPrefManager.GetLevelArmorVehicle(id, 1);
                newData.baseLevelMachineGun = PlayerPrefManager.GetLevelMachineGunVehicle(id, 1);
                newData.baseLevelSideGun = PlayerPrefManager.GetLevelExtraGunVehicle(id);
                newData.baseLevelAdvanceGun = PlayerPrefManager.GetLevelAdvanceGunVehicle(id);
                // The stored integer becomes an IndexGunSet value through a plain cast.
                newData.indexGunAdvance = (IndexGunSet)PlayerPrefManager.GetIndexGunSetVehicle(id);

                for (int j = 0; j < newData.listStateUnlockSkin.Length; ++j)
                {
                    newData.listStateUnlockSkin[j] = PlayerPrefManager.GetUnlockStateSkin(id, j);
                }

                newData.currentSkin = PlayerPrefManager.GetCurrentSkin(id);
                listVehicleInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Builds the single tutorial vehicle without reading its quantity or levels from storage:
    /// quantity 1, armor level 1, the RAPID advance gun and skin 0. Each gun's base level is the
    /// length of its upgrade-cost array; for example, a machine gun with 5 upgrade prices starts at
    /// level 5.
    /// </summary>
    private void GetDataVehicleFake(ShopDataVehicle inputDataFakeVehicle, List<ShopDataGunSet> listGunSet)
    {
        VehicleInventory newData = new VehicleInventory(inputDataFakeVehicle.listQuantityGemUnlockSkin.Length);
        newData.quantity = 1;
        var id = inputDataFakeVehicle.id;
        newData.id = id;
        newData.levelAmor = 1;
        newData.baseLevelMachineGun = inputDataFakeVehicle.quantityCoinUpgradeMachineGun.Length;
        newData.baseLevelSideGun = inputDataFakeVehicle.quantityCoinUpgradeExtraGun.Length;
        newData.baseLevelAdvanceGun = inputDataFakeVehicle.quantityCoinUpgradeAdvanceGun.Length;
        newData.indexGunAdvance = IndexGunSet.RAPID;

        // Skin unlock states are the one part still read from storage, so skins the player has
        // unlocked stay unlocked on the tutorial vehicle.
        for (int j = 0; j < newData.listStateUnlockSkin.Length; ++j)
        {
            newData.listStateUnlockSkin[j] = PlayerPrefManager.GetUnlockStateSkin(id, j);
        }

        newData.currentSkin = 0;
        listVehicleInventory.Add(newData);
    }

    /// <summary>
    /// Adds each catalogue avatar whose stored quantity is at least 1, recording only its id and
    /// quantity.
    /// </summary>
    private void GetDataAvatar(List<ShopDataAvatar> listAvatars)
    {
        for (int i = 0; i < listAvatars.Count; i++)
        {
            int id = listAvatars[i].id;
            int quantity = PlayerPrefManager.GetQuantityAvatar(id, 0);
            if (quantity >= 1)
            {
                DataInventoryAvatar newData = new DataInventoryAvatar();
                newData.quantity = quantity;
                newData.id = id;
                listAvatarInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Uses the same ownership filter as the other readers; an owned pickup's level falls back to 1
    /// when nothing is stored.
    /// </summary>
    private void GetDataPickUp(List<ShopDataPickUp> listPickups)
    {
        for (int i = 0; i < listPickups.Count; i++)
        {
            int id = listPickups[i].id;
            int quantity = PlayerPrefManager.GetQuantityPickUp(id, 0);
            if (quantity >= 1)
            {
                PickupInventory newData = new PickupInventory();
                newData.quantity = quantity;
                newData.id = id;
                newData.level = PlayerPrefManager.GetLevelPickUp(id, 1);
                listPickUpInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Gives the tutorial one of every catalogue pickup except id 102, each with quantity 1 and
    /// nothing read from storage.
    /// </summary>
    private void GetDataPickUpFakeTut(List<ShopDataPickUp> listPickups)
    {
        for (int i = 0; i < listPickups.Count; i++)
        {
            int id = listPickups[i].id;
            if (id != 102)
            {
                PickupInventory newData = new PickupInventory();
                newData.quantity = 1;
                newData.id = id;

                // Id 101 starts at level 1. Every other included pickup takes the length of its
                // upgrade-cost array as its level; for example, 4 upgrade prices give level 4.
                if (id == 101)
                {
                    newData.level = 1;
                }
                else
                {
                    newData.level = listPickups[i].quanityCoinUpgrade.Length;
                }

                listPickUpInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Adds each catalogue gun set whose stored quantity is at least 1, recording only its id and
    /// quantity.
    /// </summary>
    private void GetDataGunSet(List<ShopDataGunSet> listGunSet)
    {
        for (int i = 0; i < listGunSet.Count; i++)
        {
            int id = listGunSet[i].id;
            int quantity = PlayerPrefManager.GetQuantityGunSet(id, 0);
            if (quantity >= 1)
            {
                GunSetInventory newData = new GunSetInventory();
                newData.quantity = quantity;
                newData.id = id;
                listGunSetInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Jobs are keyed by idJob in the catalogue, and only those with a stored quantity of at least
    /// 1 become inventory entries.
    /// </summary>
    private void GetDataJob(List<JobBase> listJob)
    {
        for (int i = 0; i < listJob.Count; i++)
        {
            int id = listJob[i].idJob;
            int quantity = PlayerPrefManager.GetQuantityJob(id, 0);
            if (quantity >= 1)
            {
                JobInventory newData = new JobInventory();
                newData.quantity = quantity;
                newData.id = id;
                listJobInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Owned drones get a level and a rankMax from storage, each falling back to 1.
    /// </summary>
    private void GetDataDrone(List<ShopDataDrone> listDrones)
    {
        for (int i = 0; i < listDrones.Count; i++)
        {
            int id = listDrones[i].id;
            int quantity = PlayerPrefManager.GetQuantityDrone(id, 0);
            if (quantity >= 1)
            {
                DroneInventory newData = new DroneInventory();
                newData.quantity = quantity;
                newData.id = id;
                newData.level = PlayerPrefManager.GetLevelDrone(id, 1);
                newData.rankMax = PlayerPrefManager.GetRankDrone(id, 1);

                listDroneInventory.Add(newData);
            }
        }
    }

    /// <summary>
    /// Adds every catalogue drone to the tutorial inventory with quantity, level and rankMax all
    /// set to 1, skipping the ownership check.
    /// </summary>
    private void GetDataDroneFakeTut(List<ShopDataDrone> listDrones)
    {
        for (int i = 0; i < listDrones.Count; i++)
        {
            int id = listDrones[i].id;
            DroneInventory newData = new DroneInventory();
            newData.quantity = 1;
            newData.id = id;
            newData.level = 1;
            newData.rankMax = 1;

            listDroneInventory.Add(newData);
        }
    }

    /// <summary>
    /// Rebuilds listRivalData from storage, with one entry per stored rival position. The stored
    /// count decides how many entries there are, and each position's score, score change, sprite
    /// id, played state and boss flag are read by the same index.
    /// </summary>
    private void GetDataRival()
    {
        listRivalData.Clear();
        int numberRival = PlayerPrefManager.GetNumberRival();
        Debug.Log("numberRival:            " + numberRival);
        for (int i = 0; i < numberRival; i++)
        {
            RivalData newData = new RivalData();
            // Names come from playerNames by position, so rival i always gets the same name, and a
            // count beyond the array's length throws IndexOutOfRangeException.
            newData.Name = playerNames[i];
            newData.Score = PlayerPrefManager.GetRivalScore(i, 0);
            newData.ScoreChange = PlayerPrefManager.GetRivalScoreChange(i, 0);
            newData.IdSprite = PlayerPrefManager.GetRivalIdSprite(i, 0);
            newData.played = PlayerPrefManager.IsRivalPlayed(i, 0);
            newData.IsBoss = PlayerPrefManager.IsRivaBoss(i);
            // isAppear starts false on every load instead of being read from storage.
            newData.isAppear = false;
            listRivalData.Add(newData);
        }
    }
}
