/*
 * Holds user-property keys and event-name prefixes for analytics, along with static logging entry
 * points. Init runs only once per process: it reads the player's profile and install data and
 * passes each value to SetProperties as a string.
 */
using System.Collections.Generic;
using UnityEngine;

public class Analystics
{
    #region CONSTANT
    public static string U_GEM = "gem";
    public static string U_COIN = "coin";
    public static string U_GEAR = "gear";
    public static string U_ZONE = "zone";
    public static string U_LEVEL = "level";
    public static string U_MISSION_LEVEL = "mission_level";
    public static string U_INSTALL_VERSION = "install_version";
    public static string U_DAY_PLAY = "day_play";
    public static string U_LOGIN_DAY = "login_day";
    public static string NEW_CAR_POPUP_SHOW = "newcar_show_";

    // Event
    public const string PLAY = "play_";
    public const string REVIVE = "revive_";
    public const string UNLOCK = "unlock_";
    public const string ZONE = "zone_";
    public const string USER_LEVEL = "userlevel_";
    public const string DIE = "player_die_";

    public const string SESSION_TIME = "sessiontime_";

    public const string SESSION_TIME_MAX = "session_time_max_";

    public const string EMPTY_FUEL = "empty_fuel_";

    public const string BUY_FUEL = "buy_fuel_";

    public const string UP_FUEL = "up_fuel_";

    public const string INAPP = "inapp_";


    public const string SPENT_COIN = "spent_coin_";

    public const string SPENT_GEM = "spent_gem_";

    public const string SPENT_GEAR = "spent_gear";


    public const string EARN_COIN = "earn_coin_";

    public const string EARN_GEM = "earn_gem_";

    public const string EARN_GEAR = "earn_gear";

    public const string BUY_CAR = "buy_car_";
    public const string UPGRADE = "upgrade_";
    public const string OPEN_BOX = "openbox_";
    public const string COLLECT = "collect_";
    public const string ARMOR = "armor_";
    public const string M_GUN = "mgun_";
    public const string E_GUN = "egun_";
    public const string LAB = "lab_";
    public const string DRONE = "drone_";
    public const string SHOW_ADS = "show_ads_";
    public const string CLOSE_ADS = "close_ads";
    public const string WATCH_ADS_FINISHED = "watch_ads_finished";
    public const string WATCH_ADS_SKIPPED = "watch_ads_canceled";
    public const string WATCH_ADS_FAILED = "watch_ads_failed";

    public const string NOTIFICATION_PUSH = "notify_push";
    public const string NOTIFICATION_TOUCH = "notify_touch";
    public const int STEP_LOG_USER_EXP = 10;
    #endregion

    #region VARIABLES
    private static bool isInit = false;
    #endregion

    #region METHOD
    public static void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        DataPlayer dataPlayer = DataController.instance.UserProfile.dataPlayer;
        SetProperties(U_GEM, dataPlayer.diamond.ToString());
        SetProperties(U_COIN, dataPlayer.coin.ToString());
        SetProperties(U_GEAR, dataPlayer.goldCash.ToString());
        SetProperties(U_ZONE, dataPlayer.levelBoss.ToString());
        SetProperties(U_LEVEL, dataPlayer.level.ToString());
        SetProperties(U_INSTALL_VERSION, PlayerPrefManager.GetVersionInstallGame());
        SetProperties(U_MISSION_LEVEL, dataPlayer.currentMissionLevel.ToString());
        SetProperties(U_DAY_PLAY, dataPlayer.dayPlayGame.ToString());
        SetProperties(U_LOGIN_DAY, PlayerPrefManager.GetDayLoginFromInstallGame().ToString());
    }

    public static void SetProperties(string key, string value)
    {
        
    }

    public static void LogSceneName(string level = null)
    { 
    }


    public static void LogPlay(int zone, int iDCar)
    {
    }

    public static void LogUserLevelExp(int levelExp)
    {
        // Rounds up to the next multiple of 10 strictly above the level. For example, 23 gives 30
        // and 30 gives 40; the method returns early once that step has already been logged.
        int step = (levelExp / STEP_LOG_USER_EXP + 1) * STEP_LOG_USER_EXP;
        if (PlayerPrefManager.IsLogedPassLevelExp(step))
        {
            return;
        }
    }


    public static void LogSessionTime(int zone, List<int> time, int timeSessionMax, int numberRevive)
    {
    }

    public static void LogUnlockZone(int zone)
    {
    }

    public static void LogEmptyFuel(int maxFuel)
    {
    }

    public static void LogBuyFuel(int maxFuel)
    {
    }

    public static void LogUpgradeMaxFuel(int maxFuel)
    {
    }

    public static void LogOpenBox()
    {
    }

    public static void LogSpentCoinUpdateDrone(ReasonSpentCoin reason, IdDrone idDrone, long amount)
    {
    }


    public static void LogSpentCoinUpdatePickUp(ReasonSpentCoin reason, IdPickUp idPickUp, long amount)
    {
    }

    public static void LogSpentCoinUpdateCar(ReasonSpentCoin reason, int idCar, string part, int amount)
    {
    }

    public static void LogSpentGem(ReasonSpentGem reason, int amount)
    {
    }

    public static void LogEarnCoin(ReasonEarnCoin reason, int amount)
    {

    }

    public static void LogEarnGem(ReasonEarnGem reason, int amount)
    {
    }

    public static void LogSpentGear(ReasonSpentGear reason, int amount)
    {
    }

    public static void LogEarnGear(ReasonEarnGear reason, int amount)
    {
    }

    public static void LogBuyCar(int idCar)
    {
    }

    public static void LogUpgradeArmor(int idCar, int levelArmor)
    {
    }

    public static void LogEventDie(int time, int count)
    {
    }

    public static void LogUpgradeMachineGun(int idCar, int levelGun)
    {
    }

    public static void LogUpgradeExtraGun(int idCar, int levelGun)
    {
    }

    public static void LogUpgradeAdvanceGun(int idCar, int levelGun)
    {
    }

    public static void LogUpgradeLab(int idLab, int levelLab)
    {
    }

    public static void LogUpgradeDrone(int idDrone, int levelDrone)
    {
    }

    public static void LogCollectDrone(int idDrone, int levelDrone)
    {
    }

    public static void LogShowVideoRewardAds(AdsType adsType)
    {
    }

    public static void LogCloseVideoRewardAds(AdsType adsType)
    {
    }

    public static void LogFinishedVideoRewardAds(AdsType adsType)
    {
    }

    public static void LogSkippedVideoRewardAds(AdsType adsType)
    {
    }

    public static void LogFailledVideoRewardAds(AdsType adsType)
    {
    }

    public static void LogIAP(int idPack, float price, int dayPlay, int levelExp, int levelBoss, int sessionTimeLatest, string currentSceneName = "00 MainMenu")
    {
    }

    public static void LogNewCar(NewCarState state)
    {
    }

    public static void NotificationPush(TypeNotify typeNotify, int hourPush)
    {
        
    }

    public static void NotificationTouch(TypeNotify typeNotify, int hourTouch)
    {
    }
    #endregion
}
