/*
 * Keeps every saved profile value in Unity PlayerPrefs, one key per value. A value tied to an id
 * gets its key from string.Format on one of the patterns below, and the unlock state of a skin
 * takes both a car id and a skin index. A simple value uses the name of its USER_DATA_SIMPLE
 * member as its key. Long values are saved as text, because PlayerPrefs holds only ints, floats
 * and strings. Only the three SetDataUserSimple overloads raise UpdateData; the setters by id and
 * SetInt write without telling anyone.
 */
using System;
using UnityEngine;

/// <summary>
/// Every saved value of the profile, each under its own PlayerPrefs key. Setting a simple value
/// raises UpdateData with its key.
/// </summary>
public static class PlayerPrefManager
{
    /// <summary>
    /// Raised after a simple value has been written, with its key, so a handler that reads that key
    /// back gets the new value.
    /// </summary>
    public static event Action<USER_DATA_SIMPLE> UpdateData;

    /// <summary>
    /// Each "{0}" is replaced by the id, so QUANTITY_VEHICLE with id 3 gives the key
    /// "QUANTITY_VEHICLE_3". Changing any of these texts leaves values saved under the old text
    /// unread, and the getters return their defaults instead.
    /// </summary>
    private const string QUANTITY_VEHICLE = "QUANTITY_VEHICLE_{0}";
    private const string QUANTITY_AVATAR = "QUANTITY_AVATAR_{0}";
    private const string QUANTITY_PICK_UP = "QUANTITY_PICK_UP_{0}";
    private const string QUANTITY_GUN_SET = "QUANTITY_GUN_SET_{0}";
    private const string QUANTITY_JOB = "QUANTITY_JOB_{0}";
    private const string SCORE_BOSS = "SCORE_BOSS_{0}";
    private const string QUANTITY_DRONE = "QUANTITY_DRONE_{0}";
    private const string LEVEL_ARMOR_VEHICLE = "LEVEL_ARMOR_VEHICLE_{0}";
    private const string LEVEL_MACHINE_GUN_VEHICLE = "LEVEL_MACHINE_GUN_VEHICLE_{0}";
    private const string LEVEL_EXTRA_GUN_VEHICLE = "LEVEL_EXTRA_GUN_VEHICLE_{0}";
    private const string LEVEL_ADVANCE_GUN_VEHICLE = "LEVEL_ADVANCE_GUN_VEHICLE_{0}";
    private const string INDEX_GUN_SET_VEHICLE = "INDEX_GUN_SET_VEHICLE_{0}";
    /// <summary>
    /// Two slots, the car id and then the skin index, so car 2 with skin 1 gives "UNLOCK_SKIN_2_1".
    /// </summary>
    private const string UNLOCK_SKIN = "UNLOCK_SKIN_{0}_{1}";
    private const string CURRENT_SKIN = "CURRENT_SKIN_{0}";
    private const string LEVEL_PICK_UP = "LEVEL_PICK_UP_{0}";
    private const string LEVEL_DRONE = "LEVEL_DRONE_{0}";
    private const string RANK_DRONE = "RANK_DRONE_{0}";
    /// <summary>
    /// This key and the two below have no placeholder: each is a single value for the whole
    /// profile.
    /// </summary>
    private const string NUMBER_RIVAL = "NUMBER_RIVAL";
    private const string RIVAL_SCORE = "RIVAL_SCORE_{0}";
    private const string RIVAL_SCORE_CHANGE = "RIVAL_SCORE_CHANGE_{0}";
    private const string RIVAL_ID_SPRITE = "RIVAL_ID_SPRITE_{0}";
    private const string RIVAL_PLAYED = "RIVAL_PLAYED_{0}";
    private const string RIVAL_BOSS = "RIVAL_BOSS_{0}";
    private const string LOGED_PASS_LEVEL_EXP = "LOGED_PASS_LEVEL_EXP_{0}";
    private const string VERSION_INSTALL_GAME = "VERSION_INSTALL_GAME";
    private const string DAY_LOGIN_FROM_INSTALL_GAME = "DAY_LOGIN_FROM_INSTALL_GAME";

    /// <summary>
    /// The enum member's name is the key, so renaming a member loses the value saved under it.
    /// </summary>
    public static int GetDataUserSimple(USER_DATA_SIMPLE key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key.ToString(), defaultValue);
    }

    public static long GetDataUserSimpleLong(USER_DATA_SIMPLE key, long defaultValue)
    {
        // The default is turned into text, so a missing key parses back to the default. Text that
        // is not an integer within long's range makes long.Parse throw.
        return long.Parse(PlayerPrefs.GetString(key.ToString(), defaultValue.ToString()));
    }

    public static float GetDataUserSimpleFloat(USER_DATA_SIMPLE key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key.ToString(), defaultValue);
    }

    public static string GetDataUserSimpleString(USER_DATA_SIMPLE key, string defaultValue)
    {
        return PlayerPrefs.GetString(key.ToString(), defaultValue);
    }

    public static void SetDataUserSimple(USER_DATA_SIMPLE key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
        // The event fires after the write. The null check skips it when nobody has subscribed.
        if (UpdateData != null) UpdateData(key);
    }

    public static void SetDataUserSimple(USER_DATA_SIMPLE key, float value)
    {
        PlayerPrefs.SetFloat(key.ToString(), value);
        if (UpdateData != null) UpdateData(key);
    }

    public static void SetDataUserSimple(USER_DATA_SIMPLE key, long value)
    {
        // Written as decimal text so that GetDataUserSimpleLong can parse it back without loss; a
        // float would round large values.
        PlayerPrefs.SetString(key.ToString(), value.ToString());
        if (UpdateData != null) UpdateData(key);
    }

    public static bool IsLogedPassLevelExp(int step)
    {
        // A step counts as logged only when exactly 1 is stored under its key, for example
        // "LOGED_PASS_LEVEL_EXP_4" for step 4. A missing key reads as 0, so the step counts as not
        // logged.
        return PlayerPrefs.GetInt(string.Format(LOGED_PASS_LEVEL_EXP, step), 0) == 1;
    }

    public static string GetVersionInstallGame()
    {
        // Before anything is stored under this key, the version of the running build is returned.
        return PlayerPrefs.GetString(VERSION_INSTALL_GAME, Application.version);
    }

    public static int GetDayLoginFromInstallGame()
    {
        // Returns 0 while nothing is stored.
        return PlayerPrefs.GetInt(DAY_LOGIN_FROM_INSTALL_GAME, 0);
    }

    /// <summary>
    /// Passes a raw key straight through and raises no event. A key the caller chooses could match
    /// one of the formatted keys above and overwrite that value.
    /// </summary>
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetQuantityVehicle(int id, int defaultValue)
    {
        // Returns the caller's default when the vehicle has no saved quantity.
        return PlayerPrefs.GetInt(string.Format(QUANTITY_VEHICLE, id), defaultValue);
    }

    public static void SetQuantityVehicle(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(QUANTITY_VEHICLE, id), value);
    }

    public static void SetRankDrone(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(RANK_DRONE, id), value);
    }

    public static void SetQuantityAvatar(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(QUANTITY_AVATAR, id), value);
    }

    public static int GetQuantityAvatar(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(QUANTITY_AVATAR, id), defaultValue);
    }

    public static int GetQuantityPickUp(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(QUANTITY_PICK_UP, id), defaultValue);
    }

    public static int GetQuantityGunSet(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(QUANTITY_GUN_SET, id), defaultValue);
    }

    public static int GetQuantityJob(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(QUANTITY_JOB, id), defaultValue);
    }

    /// <summary>
    /// The score at which the boss of level idBoss comes, or -1 when none is saved.
    /// </summary>
    public static int GetScoreBoss(int idBoss)
    {
        // -1 is returned when no score has been saved for this boss, so callers can tell a saved
        // score of 0 apart from none.
        return PlayerPrefs.GetInt(string.Format(SCORE_BOSS, idBoss), -1);
    }

    public static void SetScoreBoss(int idBoss, int score)
    {
        PlayerPrefs.SetInt(string.Format(SCORE_BOSS, idBoss), score);
    }

    public static void SetQuantityJob(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(QUANTITY_JOB, id), value);
    }

    public static int GetQuantityDrone(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(QUANTITY_DRONE, id), defaultValue);
    }

    public static void SetQuantityDrone(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(QUANTITY_DRONE, id), value);
    }

    public static int GetLevelArmorVehicle(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(LEVEL_ARMOR_VEHICLE, id), defaultValue);
    }

    public static int GetLevelMachineGunVehicle(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(LEVEL_MACHINE_GUN_VEHICLE, id), defaultValue);
    }

    public static int GetLevelExtraGunVehicle(int id)
    {
        // Unlike the armor and machine gun levels, this getter and the next one always fall back
        // to level 0 instead of taking a default from the caller.
        return PlayerPrefs.GetInt(string.Format(LEVEL_EXTRA_GUN_VEHICLE, id), 0);
    }

    public static int GetLevelAdvanceGunVehicle(int id)
    {
        return PlayerPrefs.GetInt(string.Format(LEVEL_ADVANCE_GUN_VEHICLE, id), 0);
    }

    public static int GetIndexGunSetVehicle(int id)
    {
        // When nothing is saved, the car reads as having no gun set, IndexGunSet.NONE stored as
        // its int value.
        return PlayerPrefs.GetInt(string.Format(INDEX_GUN_SET_VEHICLE, id), (int)IndexGunSet.NONE);
    }

    /// <summary>
    /// The first skin of every car is unlocked.
    /// </summary>
    public static bool GetUnlockStateSkin(int id, int indexSkin)
    {
        // The default depends on the skin index: skin 0 defaults to 1 (unlocked) and every other
        // skin defaults to 0. GetUnlockStateSkin(5, 0) is therefore true until
        // SetUnlockStateSkin(5, 0, false) writes a 0.
        return PlayerPrefs.GetInt(string.Format(UNLOCK_SKIN, id, indexSkin), indexSkin == 0 ? 1 : 0) == 1;
    }

    public static int GetCurrentSkin(int id)
    {
        // The default is skin 0, which is the skin that GetUnlockStateSkin reports as unlocked
        // when nothing is saved.
        return PlayerPrefs.GetInt(string.Format(CURRENT_SKIN, id), 0);
    }

    public static void SetCurrentSkin(int id, int indexSkin)
    {
        PlayerPrefs.SetInt(string.Format(CURRENT_SKIN, id), indexSkin);
    }

    public static void SetUnlockStateSkin(int id, int indexSkin, bool isUnlocked)
    {
        // Stored as 1 or 0, the only two values that GetUnlockStateSkin compares against.
        PlayerPrefs.SetInt(string.Format(UNLOCK_SKIN, id, indexSkin), isUnlocked ? 1 : 0);
    }

    public static void SetLevelArmorVehicle(int id, int level)
    {
        PlayerPrefs.SetInt(string.Format(LEVEL_ARMOR_VEHICLE, id), level);
    }

    public static void SetLevelMachineGunVehicle(int id, int level)
    {
        PlayerPrefs.SetInt(string.Format(LEVEL_MACHINE_GUN_VEHICLE, id), level);
    }

    public static void SetLevelExtraGunVehicle(int id, int level)
    {
        PlayerPrefs.SetInt(string.Format(LEVEL_EXTRA_GUN_VEHICLE, id), level);
    }

    public static void SetLevelAdvanceGunVehicle(int id, int level)
    {
        PlayerPrefs.SetInt(string.Format(LEVEL_ADVANCE_GUN_VEHICLE, id), level);
    }

    public static void SetIndexGunSetVehicle(int id, int indexGunSet)
    {
        PlayerPrefs.SetInt(string.Format(INDEX_GUN_SET_VEHICLE, id), indexGunSet);
    }

    public static void SetQuantityGunSet(int id, int value)
    {
        PlayerPrefs.SetInt(string.Format(QUANTITY_GUN_SET, id), value);
    }

    public static int GetLevelPickUp(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(LEVEL_PICK_UP, id), defaultValue);
    }

    public static int GetLevelDrone(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(LEVEL_DRONE, id), defaultValue);
    }

    public static int GetRankDrone(int id, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(RANK_DRONE, id), defaultValue);
    }

    /// <summary>
    /// Returns 0 when no rival count has been saved.
    /// </summary>
    public static int GetNumberRival()
    {
        return PlayerPrefs.GetInt(NUMBER_RIVAL, 0);
    }

    public static int GetRivalScore(int index, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(RIVAL_SCORE, index), defaultValue);
    }

    public static int GetRivalScoreChange(int index, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(RIVAL_SCORE_CHANGE, index), defaultValue);
    }

    public static int GetRivalIdSprite(int index, int defaultValue)
    {
        return PlayerPrefs.GetInt(string.Format(RIVAL_ID_SPRITE, index), defaultValue);
    }

    public static bool IsRivalPlayed(int index, int defaultValue)
    {
        // True only for a stored 1. Passing 1 as defaultValue makes a rival with no saved entry
        // count as played.
        return PlayerPrefs.GetInt(string.Format(RIVAL_PLAYED, index), defaultValue) == 1;
    }

    public static bool IsRivaBoss(int index)
    {
        // A missing key reads as 0, so a rival counts as a boss only after a 1 has been stored for
        // it.
        return PlayerPrefs.GetInt(string.Format(RIVAL_BOSS, index), 0) == 1;
    }
}
