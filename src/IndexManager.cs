/*
 * Declares the game's shared vocabulary: enums that number guns, vehicles, drones, bosses,
 * enemies, jobs, UI panels, localization keys, save-data keys and shop packs, plus a few
 * serializable structs for boss attack waves and movement, and classes of constants. None of it
 * runs logic, but the file casts between these enums and int (ExtrasPanel, JobKey), so a member's
 * number matters as much as its name. Some enums are tied only by arithmetic: IdPickUp is 100 plus
 * the IndexItem order, and the job enums use 200 plus an IndexJobBase value. Members without an
 * explicit value take their position, so inserting or reordering one renumbers every member after
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NONE is -1, so "no set" never collides with a real set. RAPID to HOMING are 0 to 3, the same
/// values and order as IdWeapon's first four bullets, and there are four gun_set_title keys to
/// match.
/// </summary>
public enum IndexGunSet
{
    NONE = -1,
    RAPID = 0,
    PIERCING = 1,
    AOE = 2,
    HOMING = 3,
}
/// <summary>
/// The number in a name does not match its value. VEHICLE8 is 3, and VEHICLE9 is 8, so read a
/// vehicle's index from its value and not from its name. The nine values 0 to 8 match the nine
/// shop_car_name keys.
/// </summary>
public enum IndexVehicle
{
    NONE = -1,
    VEHICLE1 = 0,
    VEHICLE2 = 1,
    VEHICLE3 = 2,
    VEHICLE8 = 3,
    VEHICLE4 =4,
    VEHICLE5 = 5,
    VEHICLE6 = 6,
    VEHICLE7 = 7,
    VEHICLE9 = 8
}
/// <summary>
/// Twelve missions, 0 to 11, with NONE at -1. KeyLocalizationConfig has twelve quest groups,
/// mission_quest_*_01 to _12, which is one per mission.
/// </summary>
public enum IndexMission
{
    NONE = -1,
    BELL = 0,
    CANDY = 1,
    COOKIE = 2,
    PINE_TREE = 3,
    ELF_DOLL = 4,
    ROBOT_CHIP = 5,
    STOCK_TUBE = 6,
    CYBER_EYE = 7,
    CRYSTAL = 8,
    VOODOO_DOLL = 9,
    RUGBY_HELMET = 10,
    TROPICAL_MASK = 11
}
/// <summary>
/// There is no NONE member, so default(IndexShip) is RED_SHIP. A zero value is a real ship, not
/// "unset". IndexBoss and IndexEnemy work the same way.
/// </summary>
public enum IndexShip
{
    RED_SHIP = 0,
    ARROW_SHIP = 1,
    BIRD_SHIP = 2,
    PINK_SHIP = 3,
    YELLOW_SHIP = 4

}

/// <summary>
/// NONE is -1. The twelve drones run 0 to 11 without gaps.
/// </summary>
public enum IdDrone
{
    NONE = -1,
    DRONE_NORMAL = 0,
    DRONE_REPAIR = 1,
    DRONE_HOMING = 2,
    DRONE_LAZER = 3,
    DRONE_SAW = 4,
    DRONE_SHIELD = 5,
    DRONE_FREEZE = 6,
    DRONE_NITRO = 7,
    DRONE_MISSILE = 8,
    DRONE_PLASMA = 9,
    DRONE_REP = 10,
    DRONE_ZOOM = 11,
}

/// <summary>
/// MINI_BOSS_1 takes 0, so BOSS_n has the value n.
/// </summary>
public enum IndexBoss
{
    MINI_BOSS_1 = 0,
    BOSS_1 = 1,
    BOSS_2 = 2,
    BOSS_3 = 3,
    BOSS_4 = 4,
    BOSS_5 = 5,
    BOSS_6 = 6,
    BOSS_7 = 7,
    BOSS_8 = 8,
    BOSS_9 = 9,
    BOSS_10 = 10
}

/// <summary>
/// These seven members share names and values with IndexBoss's first seven. A cast between the two
/// enums keeps the name up to BOSS_6. IndexBoss.BOSS_7 (7) cast to this enum gives an unnamed
/// value.
/// </summary>
public enum IndexConfigBoss
{
    MINI_BOSS_1 = 0,
    BOSS_1 = 1,
    BOSS_2 = 2,
    BOSS_3 = 3,
    BOSS_4 = 4,
    BOSS_5 = 5,
    BOSS_6 = 6
}
/// <summary>
/// Each member's value is the number in its name, from 0 to 32.
/// </summary>
public enum IndexEnemy
{
    ENEMY0 = 0,
    ENEMY1 = 1,
    ENEMY2 = 2,
    ENEMY3 = 3,
    ENEMY4 = 4,
    ENEMY5 = 5,
    ENEMY6 = 6,
    ENEMY7 = 7,
    ENEMY8 = 8,
    ENEMY9 = 9,
    ENEMY10 = 10,
    ENEMY11 = 11,
    ENEMY12 = 12,
    ENEMY13 = 13,
    ENEMY14 = 14,
    ENEMY15 = 15,
    ENEMY16 = 16,
    ENEMY17 = 17,
    ENEMY18 = 18,
    ENEMY19 = 19,
    ENEMY20 = 20,
    ENEMY21 = 21,
    ENEMY22 = 22,
    ENEMY23 = 23,
    ENEMY24 = 24,
    ENEMY25 = 25,
    ENEMY26 = 26,
    ENEMY27 = 27,
    ENEMY28 = 28,
    ENEMY29 = 29,
    ENEMY30 = 30,
    ENEMY31 = 31,
    ENEMY32 = 32
}
/// <summary>
/// The job ids elsewhere are 200 plus this value. PLAY_GAME (5) becomes 205, which is what
/// JobKey.PLAY computes. COLLECT_MAGNET (22) becomes 222, the last job_base_tit key. The order is
/// fixed by the numbers, not by any grouping of job kinds.
/// </summary>
public enum IndexJobBase
{
    DEFEAT_DIEGO = 0,
    COLLECT_BOOTER_NITRO = 1,
    USER_CONTINUES = 2,
    AVOID_ROCKETS = 3,
    COLLIDE_ENEMIES = 4,
    PLAY_GAME = 5,
    DESTROY_ENEMIES_WITH_2_DRONE_ACTIVE = 6,
    COLLECT_POWER_UP = 7,
    USE_SPECIAL_VEHICLE = 8,
    SECOND_IN_MIDDLE_LANE_1_RACE = 9,
    DESTROY_ENEMIES_1_RACE = 10,
    AVOID_ROAD_BLOCK = 11,
    DESTROY_ENEMIES_WITH_BELOW_50_PERCENT_HP_1_RACE = 12,
    AVOID_ROCKET_1_RACE = 13,
    DESTROY_ENEMIES = 14,
    SECOND_IN_LEFT_LANE_1_RACE = 15,
    USE_DRONE = 16,
    USE_DRONE_1_RACE = 17,
    KILL_BOSS = 18,
    DESTROY_ENEMIES_WITH_1_DRONE_ACTIVE = 19,
    COLLECT_GEM = 20,
    SECOND_IN_RIGHT_LANE_1_RACE = 21,
    COLLECT_MAGNET = 22
}

/// <summary>
/// No explicit values are set, so each member's value is its position. ENEMY_NORMAL is 0, TRAP is 6
/// and ENEMY_LAZER is 20. Inserting a member shifts every later value, and that changes anything
/// Unity serialized by number.
/// </summary>
public enum IndexConfigEnemy
{
    ENEMY_NORMAL,
    ENEMY_SHOOTER,
    ENEMY_EXPLODE,
    ENEMY_BANK,
    ENEMY_AMBULANCE,
    ENEMY_XP,
    TRAP,
    MISSION,
    PLANE,
    ENEMY_NORMAL_2,
    ENEMY_NORMAL_3,
    ENEMY_COLLECT_ITEM,
    TRACKING_MISSILE,
    OBSTACLE,
    ENEMY_NORMAL_4,
    ENEMY_NORMAL_5,
    ENEMY_NORMAL_6,
    ENEMY_EXPLODE_TUT,
    BOX_FEVER_2,
    ENEMY_ARMORED,
    ENEMY_LAZER
}

/// <summary>
/// INDEX_n has the value n, from 0 to 10.
/// </summary>
public enum IndexCommon
{
    INDEX_0,
    INDEX_1,
    INDEX_2,
    INDEX_3,
    INDEX_4,
    INDEX_5,
    INDEX_6,
    INDEX_7,
    INDEX_8,
    INDEX_9,
    INDEX_10
}

/// <summary>
/// The implicit values run 0 to 6. IdPickUp repeats this order starting at 100, so MAGNETIC_FIELD
/// is 3 here and 103 there. Reordering one enum without the other breaks that offset.
/// </summary>
public enum IndexItem
{
    REP_BOOST,
    NITRO,
    FEVER1,
    MAGNETIC_FIELD,
    HEALTH_PACK,
    DAMAGE,
    FEVER_2,
}

/// <summary>
/// NONE is -1 and the panels are 0 to 30. RESULT_OPEN_DRONE (22) is also exposed as
/// ExtrasPanel.OPEN_DAILY_AD_DRONE, which follows this value if it changes.
/// </summary>
public enum IndexExtraUIObject
{
    NONE = -1,
    GARAGE = 0,
    MISSION = 1,
    GAME_OVER = 2,
    OPEN_CHEST = 3,
    MAP = 4,
    SETTING = 5,
    AVATAR_CHOOSER = 6,
    LEVEL_UP = 7,
    QUIT_GAME = 8,
    TUTORIAL_BANNER = 9,
    TUTORIAL_TUT_1 = 10,
    SPECIAL_OFFER_ENERGY_UNLIMITED = 11,
    TUTORIAL_TUT_2 = 12,
    TUTORIAL_TUT_2_LATER = 13,
    TUTORIAL_TUT_3 = 14,
    VIDEO_REWARD_WATCH_BOX = 15,
    TUT_GO_TO_MISSION = 16,
    UNLOCK_CAR_SCREEN = 17,
    PIGGY_DETAIL = 18,
    PIGGY_UPFRADE_OPTION = 19,
    PIGGY_UPGRADE_DONE = 20,
    UNLOCK_FEVER_SCREEN = 21,
    RESULT_OPEN_DRONE = 22,
    RATE_GAME = 23,
    POP_UP_BUY_CAR = 24,
    POPUP_BUY_3_DRONE = 25,
    VIDEO_REWARD_OFFER_1 = 26,
    VIDEO_REWARD_OFFER_2 = 27,
    VIDEO_REWARD_OFFER_3 = 28,
    VIDEO_REWARD_OFFER_4 = 29,
    DAILY_LOGIN = 30,
}

/// <summary>
/// TUT_2_1 and TUT_3 have no explicit value, so they take 2 and 3, the values after TUT_2 = 1.
/// </summary>
public enum TUTORIAL_PROCESS
{
    TUT_1 = 0,
    TUT_2 = 1,
    TUT_2_1,
    TUT_3

}

/// <summary>
/// Only the first key is numbered explicitly. Every other key's value is its position in the whole
/// list, and the blank lines between groups change nothing. Adding a key in the middle renumbers
/// every key below it.
/// </summary>
public enum KeyLocalizationConfig
{
    commond_lock = 0,
    commond_unlock,
    commond_rewards,
    commond_login_reward,
    commond_congratulation,
    commond_reward,
    commond_level,
    commond_coming_soon,

    main_btn_Play,
    main_lb_lab,
    main_lb_crew,
    main_lb_garage,
    main_lb_ranking,
    main_lb_shop,
    main_lb_cyber_lap,
    main_lb_drone_collection,
    main_lb_rampage_ranking,

    setting_tit_setting,
    setting_lb_sensitivity,
    setting_lb_music,
    setting_lb_sound,
    setting_btn_back,
    setting_btn_page,
    setting_btn_group,
    setting_btn_language,
    setting_lb_version,

    name_tit,
    name_ok,

    level_up_lb_tit,

    lab_tit,
    lab_des,
    lab_tit_score_boost,
    lab_tit_nitro,
    lab_tit_box_fever,
    lab_tit_magnetic_field,
    lab_tit_health_pack,
    lab_tit_gun_power,
    lab_tit_dragon_box,
    lab_info_score_boost,
    lab_info_nitro,
    lab_info_box_fever,
    lab_info_magnetic_field,
    lab_info_health_pack,
    lab_info_gun_power,
    lab_info_dragon_box,

    crew_tit,
    crew_des,
    crew_open_one,
    crew_open,
    crew_maxed,
    crew_open_box,
    crew_locked,
    crew_unlocked,
    crew_tit_infernal_legate,
    crew_tit_overseer,
    crew_tit_sky_serpent,
    crew_tit_solar_falcon,
    crew_tit_blitz_crusher,
    crew_tit_peace_keeper,
    crew_tit_time_voyager,
    crew_info_infernal_legate,
    crew_info_overseer,
    crew_info_sky_serpent,
    crew_info_solar_falcon,
    crew_info_blitz_crusher,
    crew_info_peace_keeper,
    crew_info_time_voyager,

    ranking_tit,
    ranking_lab_local,
    ranking_lab_season,
    ranking_lab_speech,
    ranking_lab_coming_soon,

    shop_car_btn_equip,
    shop_car_btn_equiped,
    shop_car_btn_customize,
    shop_car_lb_update,
    shop_car_lb_skin,
    shop_car_lb_gun,
    shop_car_lb_max,
    shop_car_lb_armor,
    shop_car_lb_mahine_gun,
    shop_car_lb_extra_gun,
    shop_car_lb_advance_gun,
    shop_car_lb_more_cash,
    shop_car_lb_more_score,
    shop_car_lb_new_enemy,
    shop_car_lb_more_paint,
    shop_car_lb_not_available,
    shop_car_lb_need_update,
    shop_car_name_blank_xii,
    shop_car_name_deathrace_pan,
    shop_car_name_eeyic_missile,
    shop_car_name_leopard,
    shop_car_name_gold_rampart,
    shop_car_name_onic_weaver,
    shop_car_name_frostlight,
    shop_car_name_butterfly,
    shop_car_name_r_destroyer,
    shop_car_des_blank_xii,
    shop_car_des_deathrace_pan,
    shop_car_des_eeyic_missile,
    shop_car_des_leopard,
    shop_car_des_gold_rampart,
    shop_car_des_onic_weaver,
    shop_car_des_frostlight,
    shop_car_des_butterfly,
    shop_car_des_r_destroyer,

    level_boss_lbl_bonus,
    level_boss_lbl_stage_complete,
    level_boss_coming_soon,
    level_boss_new_stage,
    level_boss_name_map_00,
    level_boss_name_map_01,
    level_boss_name_map_02,
    level_boss_name_map_03,
    level_boss_name_map_04,
    level_boss_name_map_05,
    level_boss_name_map_06,
    level_boss_name_map_07,
    level_boss_name_map_08,
    level_boss_name_boss_00,
    level_boss_name_boss_01,
    level_boss_name_boss_02,
    level_boss_name_boss_03,
    level_boss_name_boss_04,
    level_boss_name_boss_05,
    level_boss_name_boss_06,
    level_boss_name_boss_07,

    pop_up_ask_buy_gem,
    pop_up_not_enough_gem,
    pop_up_ask_buy_gold,
    pop_up_ask_buy_gear,
    pop_up_ask_buy_energy,
    pop_up_ask_buy_energy_or_watch_ads,
    pop_up_confirm_open_all_crew,
    pop_up_quit_content,
    pop_up_missing_gem,
    pop_up_quit_stay,
    pop_up_quit_leave,
    pop_up_btn_sure,
    pop_up_btn_no_thanks,
    pop_up_btn_watch_video,
    pop_up_btn_great,
    pop_up_btn_go_shop,

    loading_lb_loading,

    play_lb_next_foe,
    play_lb_boss_fight,
    play_lb_ask_continue,
    play_lb_foe_appeared,
    play_lb_boss_appeared,
    play_lb_hold_to_start,
    play_lb_stage_complete,

    gameover_lb_progress,
    gameover_lb_nice_job,
    gameover_lb_score_need,
    gameover_mascot_talk_1,
    gameover_mascot_talk_2,

    play_item_x2_score,
    play_item_add_bullet,
    play_deco_zone,

    job_lb_done,
    job_lb_loading,
    job_lb_waiting,
    job_lb_special,
    job_lb_claim,
    job_lb_mission_lock,
    job_lb_mission_lock_level,
    job_lb_out_mission,
    job_lb_mission_comming_soon,
    job_lb_job_available_in,

    /// <summary>
    /// The title and description keys are numbered 200 to 222. That is the same 200 plus the
    /// IndexJobBase value used by the job enums at the end of the file: job_base_tit_205 goes with
    /// PLAY_GAME.
    /// </summary>
    job_base_tit_200,
    job_base_tit_201,
    job_base_tit_202,
    job_base_tit_203,
    job_base_tit_204,
    job_base_tit_205,
    job_base_tit_206,
    job_base_tit_207,
    job_base_tit_208,
    job_base_tit_209,
    job_base_tit_210,
    job_base_tit_211,
    job_base_tit_212,
    job_base_tit_213,
    job_base_tit_214,
    job_base_tit_215,
    job_base_tit_216,
    job_base_tit_217,
    job_base_tit_218,
    job_base_tit_219,
    job_base_tit_220,
    job_base_tit_221,
    job_base_tit_222,
    job_base_des_200,
    job_base_des_201,
    job_base_des_202,
    job_base_des_203,
    job_base_des_204,
    job_base_des_205,
    job_base_des_206,
    job_base_des_207,
    job_base_des_208,
    job_base_des_209,
    job_base_des_210,
    job_base_des_211,
    job_base_des_212,
    job_base_des_213,
    job_base_des_214,
    job_base_des_215,
    job_base_des_216,
    job_base_des_217,
    job_base_des_218,
    job_base_des_219,
    job_base_des_220,
    job_base_des_221,
    job_base_des_222,

    mission_new,
    /// <summary>
    /// Each quest has three keys in a fixed order: name, description, then NPC line. That gives
    /// twelve quests, as many as IndexMission has missions.
    /// </summary>
    mission_quest_name_01,
    mission_quest_des_01,
    mission_quest_npc_talk_01,
    mission_quest_name_02,
    mission_quest_des_02,
    mission_quest_npc_talk_02,
    mission_quest_name_03,
    mission_quest_des_03,
    mission_quest_npc_talk_03,
    mission_quest_name_04,
    mission_quest_des_04,
    mission_quest_npc_talk_04,
    mission_quest_name_05,
    mission_quest_des_05,
    mission_quest_npc_talk_05,
    mission_quest_name_06,
    mission_quest_des_06,
    mission_quest_npc_talk_06,
    mission_quest_name_07,
    mission_quest_des_07,
    mission_quest_npc_talk_07,
    mission_quest_name_08,
    mission_quest_des_08,
    mission_quest_npc_talk_08,
    mission_quest_name_09,
    mission_quest_des_09,
    mission_quest_npc_talk_09,
    mission_quest_name_10,
    mission_quest_des_10,
    mission_quest_npc_talk_10,
    mission_quest_name_11,
    mission_quest_des_11,
    mission_quest_npc_talk_11,
    mission_quest_name_12,
    mission_quest_des_12,
    mission_quest_npc_talk_12,

    video_reward_skip,
    video_reward_watch,
    video_reward_lb_awesome,
    vidoe_reward_lb_times,
    video_no_video_to_show,
    video_watch_5_video,
    video_reward_tit_01,
    video_reward_tit_02,
    video_reward_tit_03,
    video_reward_tit_04,
    video_reward_tit_05,
    video_reward_tit_06,
    video_reward_tit_07,
    video_reward_tit_08,
    video_reward_tit_09,
    video_reward_tit_10,
    video_reward_tit_11,
    video_reward_tit_12,
    video_reward_des_01,
    video_reward_des_02,
    video_reward_des_03,
    video_reward_des_04,
    video_reward_des_05,
    video_reward_des_06,
    video_reward_des_07,
    video_reward_des_08,
    video_reward_des_09,
    video_reward_des_10,
    video_reward_des_11,
    video_reward_des_12,
    video_reward_watch_box_chest,
    video_reward_watch_no_chest,

    push_noti_leaderboard_tit_00,
    push_noti_leaderboard_tit_01,
    push_noti_leaderboard_tit_02,
    push_noti_leaderboard_mes_00,
    push_noti_leaderboard_mes_01,
    push_noti_leaderboard_mes_02,
    /// <summary>
    /// These labels follow the Language enum's order. Because both are consecutive, adding a
    /// Language value to language_lb_english's value lands on that language's label: French (4)
    /// reaches language_lb_french.
    /// </summary>
    language_lb_english,
    language_lb_vietnamese,
    language_lb_russian,
    language_lb_spanish,
    language_lb_french,
    language_lb_japanese,
    language_lb_korean,
    language_lb_thai,
    language_lb_arabic,
    language_lb_chinese,
    language_lb_portuguese,
    language_lb_german,
    language_lb_italian,
    language_lb_indonesian,
    language_lb_turkish,

    shop_one_time_offer,
    shop_big_deal,
    shop_hot_deal,
    shop_data_big_lb_name_02,
    shop_data_big_lb_des_02,
    shop_data_big_lb_name_003,
    shop_data_big_lb_name_03,
    shop_data_big_lb_des_03,
    shop_data_big_lb_name_04,
    shop_data_big_lb_des_04,
    shop_data_big_lb_name_05,
    shop_data_big_lb_des_05,
    shop_data_big_lb_name_06,
    shop_data_big_lb_des_06,
    shop_data_big_lb_name_07,
    shop_data_big_lb_des_07,
    shop_data_special_01,

    shop_new_car,
    shop_change_gem_to_coin_name,
    shop_change_gem_to_coin_des,

    other_unlock_car_lb_avaiable,

    piggy_lb_des,
    piggy_lb_cooldown,
    piggy_lb_reward,
    piggy_lb_upgrade,
    piggy_lb_level_unlock,
    piggy_btn_level_unlock,

    rating_lb_rate_us_tit,
    rating_lb_rate_us_des_1,
    rating_lb_rate_us_des_2,
    rating_btn_rate_now,

    /// <summary>
    /// There are four titles, as many as IndexGunSet has real sets.
    /// </summary>
    gun_set_title_00,
    gun_set_title_01,
    gun_set_title_02,
    gun_set_title_03


}

/// <summary>
/// The values are explicit, 0 to 14, in the same order as the language_lb_* keys above.
/// </summary>
public enum Language
{
    English = 0,
    Vietnamese = 1,
    Russian = 2,
    Spanish = 3,
    French = 4,
    Japanese = 5,
    Korean = 6,
    Thai = 7,
    Arabic = 8,
    Chinese = 9,
    Portuguese = 10,
    German = 11,
    Italian = 12,
    Indonesian = 13,
    Turkish =14,

}
/// <summary>
/// The values start at 1, so default(IronSourceBannerSize), which is 0, is not a member. The same
/// holds for IronSourceBannerPosition.
/// </summary>
public enum IronSourceBannerSize
{
    BANNER = 1,

    LARGE_BANNER = 2,

    RECTANGLE_BANNER = 3,

    [System.Obsolete]
    TABLET_BANNER = 4,

    SMART_BANNER = 5
};

public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
};
public enum TypeLane
{
    LEFT_MID,
    Right_MID
};


/// <summary>
/// As a struct it is copied on assignment. Changing axisHorizontal, axisVertical or speed on a copy
/// leaves the original unchanged.
/// </summary>
public struct MoveEllipse
{
    public float axisHorizontal;
    public float axisVertical;
    public float speed;
}

public struct MoveToPoint
{
    public PositionMove posMove;
    
}
public enum POSITION_FX_LIGHTING_FIVER
{
    RIGHT = 0,
    LEFT = 1,
}

/// <summary>
/// LANE_1 to LANE_5 are 0 to 4. The two off-road values come after them, as 5 and 6.
/// </summary>
public enum Lane
{
    LANE_1,
    LANE_2,
    LANE_3,
    LANE_4,
    LANE_5,
    OUT_LEFT,
    OUT_RIGHT
}

/// <summary>
/// [System.Serializable] lets Unity save and show these public fields in the inspector when the
/// struct sits in a serialized field. typeRocket picks one of TypeRocketDFA's three colours.
/// </summary>
[System.Serializable]
public struct InfoDFAWaveRocket
{
    public TypeRocketDFA typeRocket;
    public float maxHP;
    public float Damage;
    public float SpeedSlow;
    public float DistanceSlow;
    public float SpeedFast;
    public int numSpawn;
}

/// <summary>
/// idWeapon picks the bullet kind from IdWeapon. The other fields are tuning numbers that Unity
/// serializes along with it.
/// </summary>
[System.Serializable]
public struct InfoDFAWaveMachineGun
{
    public float Damage;
    public float Speed;
    public float angleBetweenDown;
    public int numBulletInPhase;
    public IdWeapon idWeapon;
    public float fireRate;
}

/// <summary>
/// The struct is copied by value, but laneWarning is a List. Copies of one wave therefore share the
/// same list, and adding a lane through one copy changes them all.
/// </summary>
[System.Serializable]
public struct InfoHeliosRocketWave
{
    public bool isRandomLand;
    public float Damage;
    /// <summary>
    /// [HideInInspector] keeps timeWarning serialized but off the inspector, so it cannot be tuned
    /// there like the other fields.
    /// </summary>
    [HideInInspector]
    public float timeWarning;
    public List<Lane> laneWarning;
    public float timeDelayWaiting;
    public float fireRate;
    public int totalGun;
    public AnimationClip warningClip;
}

public enum NPCShowMission
{
    Fairy,
    BoxGirl,
    Gentle,
    MechaGuy,
    Mascot,
}


/// <summary>
/// Song_1 is 0, so Song_n has the value n - 1.
/// </summary>
public enum SongIndex
{
    Song_1 = 0,
    Song_2,
    Song_3,
    Song_4,
    Song_5,
    Song_6,
    Song_7,
    Song_8
}
/// <summary>
/// NONE is 0, so a default value means no reward.
/// </summary>
public enum LevelUpRewardType
{
    NONE,
    UNLOCK_CAR,
    UNLOCK_FEVER,
    UNLOCK_MISSION,
    UNLOCK_PIGGY
};

public enum NewCarState
{
    close,
    click_buy
}

/// <summary>
/// Only COIN is numbered explicitly. DRONE_1 to DRONE_6 therefore fall on 7 to 12, and X2_COIN is
/// 13.
/// </summary>
public enum TypeGift
{
    COIN = 0,
    DIAMOND,
    FUEL,
    EXP,
    GOLD_CASH,
    MAX_FUEL,
    UNLIMITED_FUEL,
    DRONE_1,
    DRONE_2,
    DRONE_3,
    DRONE_4,
    DRONE_5,
    DRONE_6,
    X2_COIN
}

/// <summary>
/// The order is not alphabetical within a letter. A sits after A1, at 2, while C sits before C1, at
/// 11. Compare blocks by name and not by value when the letter's order matters.
/// </summary>
public enum TypeBlock
{    A0,
    A1,
    A,
    A2,
    A3,
    B0,
    B1,
    B,
    B2,
    B3,
    C0,
    C,
    C1,
    C2,
    C3,
    D0,
    D,
    D1,
    D2,
    D3,
    E0,
    E,
    E1,
    E2,
    E3,
    F,
    F2,

}


/// <summary>
/// EASY is 0 and the rest follow, so NORMAL is 1 and HARD is 2.
/// </summary>
public enum JobDifficultType
{
    EASY = 0,
    NORMAL,
    HARD
}

public enum TypeCollectPiggy
{
    Diamod,
    Coin,
    Fuel,
    GoldCash,
}
public enum TradeType
{
    DIAMOND,
    REAL_MONEY // tien that
}

public enum ConsumType
{
    CONSUMABLE,
    NON_CONSUMABLE
}

/// <summary>
/// What a shop pack sells: gems, gear, or OTHER goods (coins, fuel, ...) paid for with gems.
/// </summary>
public enum GoodType
{
    GEM,
    GEAR,
    OTHER
}

/// <summary>
/// Extra panels opened by an int index, without a cast.
/// </summary>
public static class ExtrasPanel
{
    /// <summary>
    /// The cast is evaluated when the constant is built, so the value is 22 and it moves with
    /// RESULT_OPEN_DRONE if that member's value changes.
    /// </summary>
    public const int OPEN_DAILY_AD_DRONE = (int)IndexExtraUIObject.RESULT_OPEN_DRONE;
}

public enum ReasonEarnGem
{
    inapp,
    ingame,
    level_up,
    mission
}
public enum ReasonEarnCoin
{
    change_coin,
    ingame,
    level_up,
    mission,
    bonus_coin_from_inapp
}
public enum ReasonEarnGear
{
    inapp,
    mission,
    level_up
}
public enum ReasonSpentGear
{
    open_box
}
public enum ReasonSpentCoin
{
    upgrade_car,
    upgrade_lab,
    upgrade_drone
}
public enum ReasonSpentGem
{
    buy_car,
    buy_fuel,
    upgrade_fuel,
    change_coin,
    revive,
    buy_sideGun,
    buy_advanceGun
}
public enum ShowAnimGun
{
    NONE,
    MAIN_GUN,
    SIDE_GUN,
    ADVANCE_GUN
}
public enum RankingState
{
    UP = 0,
    DOWN = 1,
    STAY = 2
}
public enum ModePlay
{
    ENDLESS = 0,
    NORMAL = 1
}
public enum TypeControl
{
    TOUCH, SWIPE
}
/// <summary>
/// PiggyCoolDowning is set to 2 and PiggyCollectPercent follows as 3. No member has the value 1.
/// </summary>
public enum StatePiggy
{
    PiggyLock,
    PiggyCoolDowning = 2,
    PiggyCollectPercent
}

public enum StateBg
{
    LOOP, MOVE
}

public enum TypeBulet
{
    Yellow,
    Green,
    Red,
    Blue,
    Purple
}

public enum TypeBoss
{
    None,
    BossDFA
}
/// <summary>
/// Failed is 0, so an unset ShowResult reads as Failed.
/// </summary>
public enum ShowResult
{
    Failed,
    Skipped,
    Finished
}

public enum TypeMoveBossHelios
{
    MOVE_TO_POS_ATTACK
};

/// <summary>
/// How a second-generation boss moves: to a lane point, or round an ellipse.
/// </summary>
public enum TypeMoveBossH
{
    MoveToPoint,
    MoveElip
}

/// <summary>
/// Ids of ObjectPoolManager.SpawnGameObj's pooled boss objects.
/// </summary>
public enum PoolingType
{
    /// <summary>
    /// 17 sits apart from the values 0 to 3 that GameObjectType and EffectObjectScene use for their
    /// pooled objects.
    /// </summary>
    WarningMissileBoss = 17
}



/// <summary>
/// The time a pack stays available is split across three fields. Combined, 1 hour, 30 minutes and 0
/// seconds make 5400 seconds. percentSaleOff is a string, so it is text and not a number to
/// calculate with.
/// </summary>
[System.Serializable]
public struct SpecialPackInfor
{
    public int packageStringIndex;
    public float newPrice;
    public string percentSaleOff;
    public int hourAvailable;
    public int minuteAvailable;
    public int secondAvailable;
}
/// <summary>
/// pack_01 is set to 4, so pack_02 is 5 and pack_03 is 6.
/// </summary>
public enum PiggyInappIndex
{
    pack_01 = 4,
    pack_02,
    pack_03
}


public static class RocketConfig
{
    public const string LinkGroup = "fb://group/000000000000000";

    public const string LinkFanPage = "fb://page/000000000000000";

    public const string LinkCHPlay = "https://play.google.com/store/apps/details?id=com.example.racinggame";
    public const string LinkFanPage_2 = "https://www.facebook.com/ExampleGamePage/";
}

/// <summary>
/// GOLDEN_PACK is 1 and the rest count up to X2_COIN at 18. The value 0 is not a pack.
/// </summary>
public enum ShopPackId
{
    GOLDEN_PACK =1,
    REFILL_ENERGY, 
    PLUS_ONE_MAX_FUEL, 
    NEW_COMMER_BOOSTER,
    BREAK_THE_LIMIT,
    CREW_PACK,
    BOX_OF_GEAR,
    SAFE_OF_GEAR,
    FEW_GEM,
    HANDFUL_GEM,
    BOX_GEM,
    BUCKET_GEM,
    SAFE_GEM,
    POND_GEM,
    PILE_CASH,
    BUCKET_CASH,
    SAFE_CASH,
    X2_COIN
    
}

public enum IdBonusLevel
{
    FEVER1,
    FEVER2
}

public enum IdEffectBoss
{
}

public enum IdEffectVehicle
{
    FX_BODY_GUN_TEMPEST,
    FX_HEAD_GUN_TEMPEST,
    FX_NITRO,
    FX_MAGNET,
    FX_SHIELD
}

/// <summary>
/// The values run 0 to 10, then jump. TRAP1_1 and TRAP2_2 are 29 and 30, not 11 and 12.
/// </summary>
public enum IdEnemy
{
    NORMAL = 0,
    NORMAL_3 = 1,
    SHOOT = 2,
    AMBULANCE = 3,
    COLLECT_ITEM = 4,
    EXPLOSION = 5,
    STONE = 6,
    TRAP1 = 7,
    TRAP2 = 8,
    PLANE_FEVER_1 = 9,
    BOX_FEVER_2 = 10,
    TRAP1_1 = 29,
    TRAP2_2 = 30
}

/// <summary>
/// NONE is -1, so BASE_ITEM takes the next value, 0. XP ends the list at 11.
/// </summary>
public enum IdItemInGame
{
    NONE = -1,
    BASE_ITEM,
    BOOSTER_NITRO,
    DOUBLE_COIN,
    DRONE,
    FEVER,
    GEM,
    HP,
    MAGNET,
    MONEY,
    MORE_MONEY,
    POWER_UP,
    XP
}

public enum IdNotifyInGame
{
}

public enum IdVehicle
{
}

/// <summary>
/// BULLET_RAPID to BULLET_HOMING are 0 to 3, like IndexGunSet's sets. BULLET_TEMPEST (4) and
/// BULLET_DRONE (5) have no gun set.
/// </summary>
public enum IdWeapon
{
    BULLET_RAPID,
    BULLET_PIERCING,
    BULLET_AOE,
    BULLET_HOMING,
    BULLET_TEMPEST,
    BULLET_DRONE
}

public enum TypeZone
{
    FOREST
}

public enum TypeNotify
{
    energy_full
}

public enum TypePattern
{
    Pattern1,
    Pattern2,
    Pattern3,
    Pattern4,
    Pattern5,
    Pattern6,
    Pattern7
}

/// <summary>
/// offer_1 is 2 here, while IndexExtraUIObject.VIDEO_REWARD_OFFER_1 is 26. The two enums share
/// names but not values.
/// </summary>
public enum AdsType
{
    energy,
    play_continue,
    offer_1,
    offer_2,
    offer_3,
    offer_4
}

public enum EventID
{
    OPEN_SHOP,
    PIGGY_CLAIMED,
    PIGGY_COOL_DOWN_DONE,
    PIGGY_DISABLE_NOTIFY,
    PIGGY_FULLPERCENT,
    PIGGY_UNLOCKED,
    RELOAD_NOTY_PIGGY,
    GET_ROCKET_DFA_FAKE,
    SET_ROCKET_DFA_FAKE
}

/// <summary>
/// Red is 1 here but 2 in TypeBulet, which puts Green between Yellow and Red. The same colour name
/// does not mean the same value.
/// </summary>
public enum TypeRocketDFA
{
    Yellow,
    Red,
    Blue
}

/// <summary>
/// Each key's value is its position: COIN is 0 and SESSION_TIME_LATEST is 34, out of 35 keys.
/// Reordering or inserting keys renumbers every key after the change.
/// </summary>
public enum USER_DATA_SIMPLE
{
    COIN,
    PLAYER_LEVEL,
    DIAMOND,
    FUEL,
    EXP,
    MAX_FUEL,
    GOLD_CASH,
    CURRENT_MISSION,
    CURRENT_MISSION_LEVEL,
    CURRENT_MISSION_LEVEL_AMOUNT_COLLECTED,
    INDEX_JOB_ONE,
    INDEX_JOB_TWO,
    INDEX_JOB_THREE,
    CURRENT_INDEX_JOB,
    ID_VEHICLE_SELECT,
    CURRENT_INDEX_WATCHBOX_DATA,
    SENSITIVITY,
    USER_AVATAR_INDEX,
    NAME,
    ID_PLAYER,
    REP_IN_ONE_LEVEL,
    REP_MAX,
    LEVEL_BOSS,
    NUMBER_PLAY_IN_THIS_LEVEL_EXP,
    NUMBER_PLAY_IN_GAME,
    NUMBER_PLAY_ADS_REWARD,
    IS_UNLIMITED_ENERGY,
    NUMBER_TIME_OPEN_CHEST,
    DAY_PLAY_GAME,
    TIME_WATCH_VIDEO_DAILY_TODAY,
    IS_ACTIVE_MISSION,
    IS_BOUGHT_TIME_VOYAGER_PACK,
    IS_BOUGHT_3_DRONE,
    IS_BUY_X2_COIN,
    SESSION_TIME_LATEST
}


/// <summary>
/// Pick-up ids as the pick-up data holds them (100 on, the IndexItem order).
/// </summary>
public enum IdPickUp
{
    /// <summary>
    /// REP_BOOST is set to 100 and the rest count up. FEVER_2 is 106, which is IndexItem.FEVER_2
    /// (6) plus 100.
    /// </summary>
    REP_BOOST = 100,
    NITRO,
    FEVER1,
    MAGNETIC_FIELD,
    HEALTH_PACK,
    DAMAGE,
    FEVER_2,
}

/// <summary>
/// The main menu's tabs, in the tab bar's order.
/// </summary>
public enum IndexTabMainMenu
{
    LAB = 0,
    CREW = 1,
    GARAGE = 2,
    RANKING = 3,
    SHOP = 4
}

/// <summary>
/// Job counters by the job data's idJob, which is 200 + IndexJobBase.
/// </summary>
public enum JobKey
{
    /// <summary>
    /// The value is derived, 200 + 5 = 205, so it follows PLAY_GAME if that member is renumbered.
    /// </summary>
    PLAY = 200 + (int)IndexJobBase.PLAY_GAME
}

public enum VideoReason
{
    BOOST,
    GET_REWARD
}

public enum TypeStateFly
{
    GO_UP,
    GO_DOWN
}

public enum TypeSide
{
    Left,
    Right,
    Top,
    Bottom
}

/// <summary>
/// Where a decoration enters the road.
/// </summary>
public enum EDGE_SPAWN
{
    EDGE_LEFT,
    EDGE_RIGHT,
    MID
}

/// <summary>
/// In-game job ids: 200 + IndexJobBase.
/// </summary>
public enum JobIngameType
{
    /// <summary>
    /// These are fixed numbers, not derived like JobKey. 209, 215 and 221 are 200 plus the middle,
    /// left and right lane jobs (9, 15, 21), and they will not follow if those members move.
    /// </summary>
    Job209 = 209,
    Job215 = 215,
    Job221 = 221
}

/// <summary>
/// Bullet wave kinds of a weapon's wave list.
/// </summary>
public enum TypeWaveBullet
{
    NORMAL,
    HOMING
}

/// <summary>
/// How a locked car is unlocked in the garage: by gems or by watching a video.
/// </summary>
public enum TypeUnlockVehicle
{
    DIAMOND,
    VIDEO
}

public enum TypeSkill
{
    MachineGunDFA,
    RocketStraightDFA,
    HeliosRocket
}

/// <summary>
/// Ids of ObjectPoolManager.SpawnGameObj's pooled scene objects.
/// </summary>
public enum GameObjectType
{
    /// <summary>
    /// The values run 0 to 2. EffectObjectScene continues the same numbering at 3.
    /// </summary>
    EXPLOSION_VEHICLE = 0,
    EXPLOSION_ENEMY = 1,
    POPUP_SCORE = 2
}

/// <summary>
/// Ids of pooled effects that sit among the GameObjectType ids.
/// </summary>
public enum EffectObjectScene
{
    EXPLOSION_TRAP = 3
}

/// <summary>
/// In-game job ids (200 + IndexJobBase) that pickups report; the bonus fuel has no job of its own.
/// </summary>
public enum ConditionJob
{
    /// <summary>
    /// 201 is 200 plus COLLECT_BOOTER_NITRO (1). 223 is one past the last job, COLLECT_MAGNET,
    /// which gives 222.
    /// </summary>
    CONDITION_COLLECTION_BOOSTER_NITRO = 201,
    CONDITION_BONUS_FUEL = 223
}

public enum EventUpdateJobData
{
    /// <summary>
    /// 222 is 200 plus COLLECT_MAGNET (22), the last IndexJobBase member.
    /// </summary>
    COLLECT_ITEM_MAGNET = 222
}
