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

    /// <summary>
    /// The advance gun's bullet for each gun set.
    /// </summary>
    public static readonly Dictionary<IndexGunSet, IdWeapon> CONVERT_GUN_ADVANCE_TO_BULLET = new Dictionary<IndexGunSet, IdWeapon>
    {
        {IndexGunSet.RAPID, IdWeapon.BULLET_RAPID}, {IndexGunSet.PIERCING, IdWeapon.BULLET_PIERCING},
        {IndexGunSet.AOE, IdWeapon.BULLET_AOE}, {IndexGunSet.HOMING, IdWeapon.BULLET_HOMING}
    };
}
