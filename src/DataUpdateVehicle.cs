/*
 * Holds per-level stat arrays for each gun set and answers lookups by gun set and level. Every
 * getter first picks the gun set's table through Table and then reads one array through Get, which
 * clamps the level. An out-of-range level therefore reads the nearest end of the array and does
 * not throw, as long as the array has entries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car's stats by gun set and upgrade level: one table per gun set in IndexGunSet order from
/// NONE (no gun set fitted),
/// one entry per level; a level past the last entry reads the last one.
/// </summary>
[System.Serializable]
public class DataUpdateVehicle
{
    [System.Serializable]
    public class GunSetTable
    {
        public int idWeapon;
        public int[] mainBulletCount;
        public int[] sideBulletCount;
        public float[] sideBulletAngle;
        public float[] fireRateNormal;
        public float[] mainDamage;
        public float[] sideDamage;
        public float[] speedBulletNormal;
        public float[] fireRateAdvance;
        public float[] advanceDuration;
        public float[] advanceCoolDown;
        public int[] mainAdvanceBulletCount;
        public float[] mainAdvanceDamage;
        public float[] speedBulletAdvance;
        public float[] hp;
    }

    public List<GunSetTable> listGunSet;

    /// <summary>
    /// Clamps the level into the array. For example, with 5 entries, level 7 reads entry 4 and
    /// level -1 reads entry 0. An empty array has no entry to read, so the lookup throws.
    /// </summary>
    private T Get<T>(T[] values, int level)
    {
        return values[Mathf.Clamp(level, 0, values.Length - 1)];
    }

    private GunSetTable Table(IndexGunSet gunSet)
    {
        // Shifts the enum's value up by one to reach its table, so a gun set valued 0 reads
        // listGunSet[1].
        return listGunSet[(int)gunSet + 1];
    }

    /// <summary>
    /// The weapon id is stored once per table, so the level does not change it.
    /// </summary>
    public IdWeapon GetIdWeapon(IndexGunSet gunSet, int level) { return (IdWeapon)Table(gunSet).idWeapon; }
    public int GetMainBulletCount(IndexGunSet gunSet, int level) { return Get(Table(gunSet).mainBulletCount, level); }
    public int GetSideBulletCount(IndexGunSet gunSet, int level) { return Get(Table(gunSet).sideBulletCount, level); }
    public float GetSideBulletAngle(IndexGunSet gunSet, int level) { return Get(Table(gunSet).sideBulletAngle, level); }
    public float GetFireRateNormal(IndexGunSet gunSet, int level) { return Get(Table(gunSet).fireRateNormal, level); }
    public float GetMainDamage(IndexGunSet gunSet, int level) { return Get(Table(gunSet).mainDamage, level); }
    public float GetSideDamage(IndexGunSet gunSet, int level) { return Get(Table(gunSet).sideDamage, level); }
    public float GetSpeedBulletNormal(IndexGunSet gunSet, int level) { return Get(Table(gunSet).speedBulletNormal, level); }
    public float GetFireRateAdvance(IndexGunSet gunSet, int level) { return Get(Table(gunSet).fireRateAdvance, level); }
    public float GetAdvanceDuration(IndexGunSet gunSet, int level) { return Get(Table(gunSet).advanceDuration, level); }
    public float GetAdvanceCoolDown(IndexGunSet gunSet, int level) { return Get(Table(gunSet).advanceCoolDown, level); }
    public int GetMainAdavanceBulletCount(IndexGunSet gunSet, int level) { return Get(Table(gunSet).mainAdvanceBulletCount, level); }
    public float GetMainAdvanceDamage(IndexGunSet gunSet, int level) { return Get(Table(gunSet).mainAdvanceDamage, level); }
    public float GetSpeedBulletAdvance(IndexGunSet gunSet, int level) { return Get(Table(gunSet).speedBulletAdvance, level); }
    public float GetHp(IndexGunSet gunSet, int level) { return Get(Table(gunSet).hp, level); }
}
