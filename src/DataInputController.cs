using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shop and job data, one list per kind, in the order DataConfig indexes them.
/// </summary>
[CreateAssetMenu(menuName = "Data/DataInput", fileName = "DataInputController.asset")]
public class DataInputController : ScriptableObject
{
    public List<ShopDataVehicle> listDataVehicle;
    public List<ShopDataGunSet> listDataGunSet;
    public List<ShopDataPickUp> listDataPickUp;
    public List<ShopDataAvatar> listDataAvatar;
    public List<ShopDataDrone> listDataDrone;
    public List<ShopDataMission> listDataMissions;
    public List<JobBase> listJobBase;
    public List<ShopDataBigPack> listBigPacks;
    public List<ShopDataMiniPack> listMiniPacks;
    public List<ShopDataMiddlePack> listMiddlePacks;
    public List<ShopDataSpecialPack> listSpecialPacks;
    public List<DataVideoReward> listDataReward;

    [Header("Gameplay")] public float timeStartGame = 3f;
    public float speedRoad = 2.3f;
    /// <summary>
    /// A run's game speed grows from 1 by this much a metre of road, up to gameSpeedMax.
    /// </summary>
    public float gameSpeedGrowPerDistance = 0.002f;
    public float gameSpeedMax = 2f;
    public float speedWithDroneFreeze = 0.5f;
    public DataUpdateVehicle dataUpdateVehicle;
    /// <summary>
    /// Gems a revive costs, by the number of revives already bought in the run.
    /// </summary>
    public List<int> listGemBuyToPlayContinues;
    /// <summary>
    /// Experience that takes the player from each level to the next.
    /// </summary>
    public List<int> listExpLevel;

    public ShopDataVehicle GetShopDataVehicle(int index)
    {
        return listDataVehicle[index];
    }
}
