/*
 * Central table of string constants that the game matches by exact text: tags, scene names,
 * stored-value keys, rich-text format patterns, purchase ids, layer and sorting-layer names,
 * animation and sound names, path prefixes, skin names and remote config keys. The format patterns
 * use composite-format placeholders such as {0}. The only computed members are a layer index
 * resolved during static initialisation and a property that picks one of two localised end-game
 * lines at random.
 */
using UnityEngine;

public static class StringHelper
{
    #region TAG

    /// <summary>
    /// Each tag text must equal a tag defined in the project's tag settings, case included, or
    /// Unity tag checks will not match it.
    /// </summary>
    public const string TAG_PLAYER = "Player";
    public const string TAG_WEAPON = "Weapon";
    public const string TAG_ENEMY = "Enemy";
    public const string TAG_BULLET_ENEMY = "BulletEnemy";
    public const string TAG_ZONE_WEAPON = "ZoneWeapon";
    public const string TAG_ITEM = "Item";
    public const string TAG_TRAP = "Trap";
    public const string TAG_DRONE_PROTECT = "DroneProtect";

    #endregion

    #region SCENE

    /// <summary>
    /// Scenes are loaded by these names, as StartSceneLoader does, so each must equal a scene name
    /// in the build settings.
    /// </summary>
    public const string MAIN_MENU_NAME_SCENE = "00 MainMenu";
    public const string PLAY_NAME_SCENE = "01 GamePlay";

    #endregion

    #region KEY

    /// <summary>
    /// Changing a key's text means lookups no longer find anything stored under the old text.
    /// </summary>
    public const string KEY_COUNTER_TO_RESET_MISSION = "KEY_COUNTER_TO_RESET_MISSION";

    #endregion

    #region STRING
    /// <summary>
    /// {0} takes the amount and the rest is a rich-text sprite tag. Formatting 150 gives 150
    /// followed by the diamond sprite tag. The dollar pattern instead puts "$ " before the amount.
    /// </summary>
    public const string stringPriceDiamond = "{0} <sprite=\"diamond\" index=0>";
    public const string stringPriceDollar = "$ {0}";
    public const string stringPriceMoney = "{0} <sprite=\"money\" index=0>";
    /// <summary>
    /// Formatting 45 gives "45 %" with a space. PercentString produces a fraction instead: 3 and 10
    /// give "3/10".
    /// </summary>
    public const string stringPercent = "{0} %";
    public const string PercentString = "{0}/{1}";
    /// <summary>
    /// The first argument renders white at size 30, followed by a newline and the second argument
    /// at size 22.
    /// </summary>
    public const string FORMAT_SONG_INFOR = "<size=30><color=white>{0}</color></size>\n<size=22>{1}</size>";
    /// <summary>
    /// {0} is appended as the last dot-separated segment of the identifier.
    /// </summary>
    public const string PACKAGE_NAME = "com.roadrampage.carracing.shootergames.{0}";
    #endregion

    #region KEY SAVE

    public const string AMOUNT_LEVEL_OWE = "AmountLevelOwe";
    public const string IS_REQUEST_SHOW_LEVEL_UP = "IS_REQUEST_SHOW_LEVEL_UP";

    #endregion

    /// <summary>
    /// Formatting 12 with INT_ROUND_TO_THOUSAND gives "12k". The STRING_ constants hold the bare
    /// suffixes. None of these patterns divide the number themselves.
    /// </summary>
    public const string INT_ROUND_TO_THOUSAND = "{0}k";
    public const string INT_ROUND_TO_MILLION = "{0}m";
    public const string INT_ROUND_TO_BILLION = "{0}b";
    public const string STRING_THOUSAND = "k";
    public const string STRING_MILLION = "m";
    public const string STRING_BILLION = "b";
    /// <summary>
    /// Formatting 2 gives "keyAvailableJob2", one key per index.
    /// </summary>
    public const string keyAvailableJob = "keyAvailableJob{0}";
    public const string KEY_FIRST_TIME_TUTO = "KEY_FIRST_TIME_TUTORIAL";
    public const string KEY_TUTO_PROCESS = "KEY_TUTO_PROCESS";
    /// <summary>
    /// This text has no _STEP suffix, so the stored key is "KEY_TUTO_PROGRESS".
    /// </summary>
    public const string KEY_TUTO_PROGRESS_STEP = "KEY_TUTO_PROGRESS";
    /// <summary>
    /// Each part is zero-padded to at least two digits: 1, 5 and 9 give "01:05:09". A first
    /// argument of 125 prints as "125".
    /// </summary>
    public const string TIME_FORMAT_FULL = "{0:00}:{1:00}:{2:00}";
    /// <summary>
    /// Eleven ids. gempack07 comes after gearpack01, so an entry's position does not follow the
    /// number in its id.
    /// </summary>
    public static string[] listPackageIdConsumable = new string[]
    {
        "gempack01",
        "gempack02",
        "gempack03",
        "gempack04",
        "gempack05",
        "gempack06",

        "gearpack01",
        "gempack07",
        "gearpack02",
        "gearpack03",
        "gearpack04"
    };

    /// <summary>
    /// Fourteen ids listed as non-consumable.
    /// </summary>
    public static string[] listPackageIdNonConsumable = new string[]
    {
        "unlimited_fuel01",
        "unlimited_fuel02",
        "unlimited_fuel03",
        "unlimited_fuel04",
        "piggyupgrade01",
        "piggyupgrade02",
        "xmas2018",
        "car11",
        "car11sale",
        "crewpack01",
        "gunpack01",
        "gunpack02",
        "gunpack03",
        "x2_coin"
    };

    /// <summary>
    /// Resolved once by LayerMask.NameToLayer when StringHelper's static fields are initialised,
    /// and -1 if no layer has that name. Reading a const member does not trigger this, because
    /// const values are copied into the calling code.
    /// </summary>
    public static int LAYER_BULLET_HEALTH = LayerMask.NameToLayer("BulletHealth");
    /// <summary>
    /// UI_LAYER and LAYER_UI hold the same text.
    /// </summary>
    public const string UI_LAYER = "UI";
    public const string LAYER_ZONE_WEAPON = "ZoneWeapon";
    public const string LAYER_UI = "UI";

    /// <summary>
    /// The texts do not follow the constant names: ANIM_IDLE_NORMAL is "idle_close2" and
    /// ANIM_IDLE_PREPARE is "idle_close". Match clips by the text.
    /// </summary>
    public const string ANIM_IDLE_NORMAL = "idle_close2";
    public const string ANIM_IDLE_PREPARE = "idle_close";
    public const string ANIM_IDLE_OPENNED = "idle_open";
    public const string ANIM_OPEN_CHEST = "open_chest";
    /// <summary>
    /// Formatting 3 and 12 gives "Found: 3/12".
    /// </summary>
    public const string AMOUNT_DRONE_FOUND_STRING = "Found: {0}/{1}";
    /// <summary>
    /// The first argument renders black at size 20, and the second appears in italics on the next
    /// line.
    /// </summary>
    public const string DRONE_INFOR = "<size=20><color=black>{0}</color></size>\n<i>{1}</i>";
    /// <summary>
    /// Sorting-layer names must equal those defined in the project settings. "Enemy" and "Player"
    /// here name sorting layers, not the tags with the same text.
    /// </summary>
    public const string SORT_LAYER_BACKGROUND = "Background";
    public const string SORT_LAYER_ENEMY = "Enemy";
    public const string SORT_LAYER_PLAYER = "Player";
    public const string SORT_LAYER_DEFAULT = "Default";
    public const string SORT_LAYER_SKY = "Sky";
    public const string SORT_LAYER_TOP = "Top";
    public const string PERCENT_COUNT_REWARD_PIGGY = "percentCountRewardPiggy";
    public const string TIME_START_COOLDOWN_PIGGY = "timeStartCoolDown";
    public const string LEVEL_PIGGY = "levelPiggy";
    public const string PIGGYFEATUREUNLOCK = "PiggyFeatureUnLock";
    public const string PIGGY_COOLDOWNED = "piggy_cooldowned";
    /// <summary>
    /// LEVEL_BOSS_PATH ends in a space, so appending 3 gives "01 BossData/Level 3". The block
    /// prefix has no space, so appending 3 gives "02 BlockData/Block3".
    /// </summary>
    public const string LEVEL_BOSS_PATH = "01 BossData/Level ";
    public const string BOSS_DATA_PATH = "01 BossData/";
    public const string LEVEL_DESIGN_BLOCK_PATH = "02 BlockData/Block";



    #region Sound

    /// <summary>
    /// Sounds are matched by exact text. Renaming a constant leaves lookups unchanged, but editing
    /// its text breaks the match.
    /// </summary>
    public const string SOUND_BUTTON = "SoundButton";
    public const string SOUND_SHOOT = "shoot";
    public const string SOUND_CRASH = "crash";
    public const string SOUND_DAMAGE = "Damage";
    public const string SOUND_EXPLODE = "explode";
    public const string SOUND_HP = "Hp";
    public const string SOUND_MAGNET = "Magnet";
    public const string SOUND_MONEY_1 = "money1";
    public const string SOUND_MONEY_2 = "money2";
    public const string SOUND_NITRO = "nitro";
    public const string SOUND_NITRO_END = "nitro_end";
    public const string SOUND_X2_SCORE = "score";
    public const string SOUND_START = "start";
    public const string SOUND_LOW_HP = "lowhp";
    public const string SOUND_MISSILE_LANUCH = "missile_lanuch";
    public const string SOUND_WARN = "missile_warn";
    public const string SOUND_DRONE_COLLECT = "drone_collect";
    public const string SOUND_DRONE_LASER = "drone_laser";
    public const string SOUND_DRONE_FREEZE = "drone_freeze";
    public const string SOUND_DRONE_NORMAL = "drone_normal_shoot";
    public const string SOUND_XP_COLLECT = "xp_collect";
    public const string SOUND_ENEMY_NORMAL_3 = "enemy_03";
    public const string SOUND_ENEMY_XP = "xp_enemy";
    public const string SOUND_SHOOT_ENEMY = "enemy_shot";
    public const string SOUND_UI_TAB_MAIN_CAR = "UI_main_car";
    public const string SOUND_UI_TAB_MAIN_DRONE = "UI_main_drone";
    public const string SOUND_UI_TAB_MAIN_RANK = "UI_main_rank";
    public const string SOUND_UI_TAB_MAIN_SHOP = "UI_main_shop";
    public const string SOUND_UI_TAB_MAIN_LAB = "UI_main_lab";
    public const string SOUND_UI_UPGRADE_ARMOR = "UI_upgrade_armor";
    public const string SOUND_UI_UPGRADE_MAIN_GUN = "UI_upgrade_mainGun";
    public const string SOUND_UI_UPGRADE_SIDE_GUN = "UI_upgrade_sideGun";
    public const string SOUND_UI_UNLOCK_CAR = "UI_unlock_car";
    public const string SOUND_UI_SELECT_CREW = "UI_Select_crew";
    public const string SOUND_UI_UPGRADE_CREW = "UI_upgrade_crew";
    public const string SOUND_UI_OK_BACK = "UI_OK_Back";
    public const string SOUND_UI_START_LOADING_DONE = "UI_start_loading_done";
    public const string SOUND_UI_SETTING_N_PROFILE = "UI_setting_profile";
    public const string SOUND_UI_START_VOICE = "UI_voice_start";
    public const string SOUND_UI_KILL_RIVAL = "UI_kill_rival";
    public const string SOUND_UI_CAR_SWIPE = "UI_car_choose";
    public const string SOUND_UI_BOX_BREAK = "UI_Box_Break";
    public const string SOUND_CRASHED_COUNTDOWN = "crashed_countdown";
    public const string SOUND_TRANFORM_DOWN = "transform_down";
    public const string SOUND_TRANFORM_UP = "transform_up";
    public const string SOUND_COUNT_DOWN = "countDown";
    public const string SOUND_VICTORY = "victory";
    public const string SOUND_GEM_APPEAR = "GemAppear";
    public const string SOUND_GEM_COLLECT = "GemCollect";
    public const string SOUND_CRASH_BOSS = "CrashBoss";
    public const string SOUND_CRASH_COLLIDE = "CrashCollide";
    public const string SOUND_BOSS2_APPEAR = "boss2_appear";
    public const string SOUND_BOSS2_LANCH = "boss2_launch";
    public const string SOUND_BOSS2_PRELAUCH = "boss2_prelaunch";
    public const string SOUND_BOSS2_ROCKET_EXPLODE = "boss2_explode";
    public const string UI_LAB_UPGRADE_SUCCESS = "UI_Lab_Upgrade_Success";
    public const string UI_Door_slide = "UI_DoorSlide";
    public const string SOUND_NPC_01 = "Sound_NPC_01";
    public const string SOUND_NPC_03 = "Sound_NPC_03";
    public const string SOUND_NPC_04 = "Sound_NPC_04";
    public const string SOUND_NPC_05 = "Sound_NPC_05";
    public const string SOUND_NPC_06 = "Sound_NPC_06";
    public const string BANNER_APPEAR_SOUND = "BannerSound";
    public const string CREW_OPEN_BOX = "crew_open_box";
    public const string TUT_BOSS_SHOW = "Tut_BossShow";
    public const string SOUND_EXPLOSION_ENEMY = "Sound_Explosion_Enemy";
    public const string SOUND_DECO_BIRD = "Sound_Deco_Bird";
    public const string UI_LEVEL_UP_SOUND = "UI_levelUp_show";
    public const string BOSS_DFA_APPEAR = "Boss3_Appear";
    public const string BOSS_DFA_SHOOT_MACHINE = "Boss3_Shoot_Machine";
    public const string BOSS_LAUNCH_RED_BLUE = "Boss3_Launch_Red_Blue";
    public const string BOSS_LAUNCH_YELLOW = "Boss3_Launch_Yellow";
    public const string BOSS_DFA_MISSILE_FLY = "Boss3_Missile_Fly";
    public const string BOSS_WARNING_COMING = "warning_boss_coming";
    public const string MASCOT_SHOW = "mascot_show";
    public const string MASCOT_IDLE = "mascot_idle";
    public const string MASCOT_SAD = "mascot_sad";
    public const string STAGE_CLEAR_UI = "stage_clear_ui";
    public const string STAGE_CLEAR_VOICE = "stage_clear_voice";
    public const string NEW_MISSION = "new_mission";
    public const string UNLOCK_NEW_CAR_SOUND = "unlock_new_car";
    public const string ADVANCE_GUN_01 = "advance_gun_01";
    public const string ADVANCE_GUN_02 = "advance_gun_02";
    public const string ADVANCE_GUN_03 = "advance_gun_03";
    public const string ADVANCE_GUN_04 = "advance_gun_04";
    public const string DRAGON_TRANSFORM = "Dragon_transform";
    public const string DRAGON_LASER_START = "Dragonlaser_start";
    public const string DRAGON_LASER_LOOP = "Dragonlaser_loop";
    public const string DRAGON_LASER_END = "Dragonlaser_end";

    //Music
    public const string SOUND_MAIN01 = "main01";
    public const string SOUND_MAIN02 = "main02";
    public const string SOUND_IN_GAME01 = "ingame01";
    public const string SOUND_IN_GAME02 = "ingame02";
    public const string SOUND_IN_GAME03 = "ingame03";
    public const string SOUND_BOSS_FIGHT = "bossfight01";

    /// <summary>
    /// QUIET_MODE's text is "quite_mod", and that exact text is what gets matched.
    /// </summary>
    public const string MUSIC_MUTE = "music_mute";
    public const string QUIET_MODE = "quite_mod";

    #endregion

    /// <summary>
    /// Nine names in a non-sequential order: index 3 is "car8" and index 4 is "car2", so an index
    /// does not give the car number.
    /// </summary>
    public static string[] CAR_ANIM_SKIN_NAME = new[]
    {
        "car1", "car3", "car4", "car8", "car2",
        "car5", "car6", "car7", "car9"
    };
    public static string[] CAR_SKIN_NAME = new[] {"skin1", "skin2", "skin3"};
    /// <summary>
    /// Formatting 4 and 10 shows a large white 4 followed by "/10" in the default style.
    /// </summary>
    public const string LAB_STRING_LEVEL = "<size=35><color=white>{0}</color></size>/{1}";
    public const string IS_RATED_5_STAR = "isRated5Star";
    public static string GetRandomMascotTalkEndGame
    {
        get
        {
            // Random.Range with int bounds excludes the upper bound, so it returns 0 or 1 and each
            // line is picked about half the time. Each read draws again, and the key passed to
            // Localization.Get is the enum member's name.
            return Random.Range(0, 2) == 0 ? Localization.Get(KeyLocalizationConfig.gameover_mascot_talk_1.ToString()) : Localization.Get(KeyLocalizationConfig.gameover_mascot_talk_2.ToString());
        }
    }

    #region remote config

    /// <summary>
    /// Remote config parameter names. REMOVE_NOTI's text is "enable_noti".
    /// </summary>
    public const string REMOTE_VIDEO_ADS_CONTINUE_BUTTON = "video_ads_continue_button";
    public const string REMOVE_NOTI = "enable_noti";
    public const string REMOTE_VIDEO_ADS_REWARD_OFF = "video_ads_reward_off";
    public const string FREQUENCY_ADS_REWARD = "frequency_video_reward";

    public const string SHOW_GUN_DEMO = "show_gun_demo";

    #endregion
}
