using System.Collections.Generic;

/// <summary>
/// Maps an item's id to its index in the matching DataInputController list.
/// </summary>
public static class DataConfig
{
    public static readonly Dictionary<int, int> HASH_ID_VEHICLE = new Dictionary<int, int>
    {
        {10, 0}, {11, 1}, {12, 2}, {17, 3}, {18, 4}
    };

    public static readonly Dictionary<int, int> HASH_ID_PICK_UP = new Dictionary<int, int>
    {
        {100, 0}, {101, 1}, {102, 2}, {103, 3}, {104, 4}, {105, 5}, {106, 6}
    };

    public static readonly Dictionary<int, int> HASH_ID_DRONE = new Dictionary<int, int>
    {
        {0, 0}, {2, 1}, {5, 2}, {6, 3}, {7, 4}
    };

    /// <summary>
    /// The advance gun's bullet for each gun set.
    /// </summary>
    public static readonly Dictionary<IndexGunSet, IdWeapon> CONVERT_GUN_ADVANCE_TO_BULLET = new Dictionary<IndexGunSet, IdWeapon>
    {
        {IndexGunSet.NONE, IdWeapon.BULLET_RAPID}, {IndexGunSet.RAPID, IdWeapon.BULLET_RAPID}, {IndexGunSet.PIERCING, IdWeapon.BULLET_PIERCING},
        {IndexGunSet.AOE, IdWeapon.BULLET_AOE}, {IndexGunSet.HOMING, IdWeapon.BULLET_HOMING}
    };

    /// <summary>
    /// Each offer pop-up's entry in DataInputController.listDataReward.
    /// </summary>
    public static readonly Dictionary<AdsType, IndexCommon> HASH_ADS_TYPE_TO_INDEX = new Dictionary<AdsType, IndexCommon>(new AdsTypeEnumComparer())
    {
        {AdsType.offer_1, IndexCommon.INDEX_0}, {AdsType.offer_2, IndexCommon.INDEX_1},
        {AdsType.offer_3, IndexCommon.INDEX_2}, {AdsType.offer_4, IndexCommon.INDEX_3}
    };
}
