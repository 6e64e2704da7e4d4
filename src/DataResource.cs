/*
 * Holds UI and gameplay sprites, Spine animations and a grayscale material, grouped by car, gun,
 * drone, mission, rival, trap and enemy. It derives from Odin's SerializedScriptableObject, which
 * serializes its Dictionary fields. After deserialization, the OnAfterDeserialize hook rebuilds
 * the gun-sprite, headlight and enemy-sprite dictionaries with dedicated enum comparers.
 * GetAvatarRival maps a rival sprite index to a sprite, where -1 means the default avatar.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using Spine.Unity;

[CreateAssetMenu(menuName = "Data/DataResource", fileName = "DataResourceController.asset")]
public class DataResource : SerializedScriptableObject
{
    [Header("Sprite Car")] public Sprite[] listShadowCar;
    public Sprite[] listIconCarLevelUp;
    public Sprite[] listGunSetSprite;

    public CarSprite[] listCarIndexSprite;

    /// <summary>
    /// Per gun set, arrays of sprites for the plinths and heads of the main and side guns; unlike
    /// spriteGuns and headLights, these are not rebuilt after deserialization.
    /// </summary>
    [Header("Sprite Gun Car")] public Dictionary<IndexGunSet, Sprite[]> lsMainGunPlinth;
    public Dictionary<IndexGunSet, Sprite[]> lsMainGunHeads;
    public Dictionary<IndexGunSet, Sprite[]> lsSideGunPlinth;
    public Dictionary<IndexGunSet, Sprite[]> lsSideGunHeads;

    /// <summary>
    /// A nested lookup from gun set to weapon id to bullet sprite; both levels are rebuilt with
    /// custom comparers after load.
    /// </summary>
    [Header("Bullet")] public Dictionary<IndexGunSet, Dictionary<IdWeapon, Sprite>> spriteGuns;

    [Header("Background")] public Texture[] listBgItem;
    public Sprite[] listWarningTrap;

    [Header("Item")] public Sprite[] listIconItem;

    [Header("CarAnimation")] public SkeletonDataAsset[] listCarUIAnim;

    public SkeletonDataAsset[] listCarPlayAnim;

    [Header("Drone")] public Sprite[] listDroneBigSize;

    public Sprite[] listRankDrone;
    public Sprite[] listImageLevelDrone;

    public Sprite imageDroneLocker;

    [Header("Mission")] public Sprite[] listIconMissions;
    public Sprite[] listCarMisssions;

    [Header("Job")] public Sprite[] listIconJob;

    public Sprite sprJobWaiting;

    public Sprite sprMissionAvaialble;

    public Sprite sprMissionNotAvaialble;

    public Sprite[] listIconReward;

    [Header("Avatar Rival")] public Sprite[] listAvatarBoss;
    public Sprite[] listAvatarRival;
    public Sprite avatarRivalDefault;

    public Sprite[] listCarRivals;

    [Header("Avatar Gem Pack")] public Sprite[] listMiniGemPackAvatar;

    public Sprite[] listMiddleGemPackAvatar;

    public Sprite[] listBigGemPackAvatar;

    public Sprite[] listSpecialGemPackAvatar;

    public GameObject[] listFxIconReward;

    public Sprite[] listSpriteNumberNofitication;

    [Header("Trap")] public Sprite[] listSpriteTrap1Destroy;

    public Sprite[] listSpriteTrap2Destroy;

    [Header("Other")] public Sprite spriteTick;

    public Sprite spriteDunno;
    public Sprite sprUp;
    public Sprite sprDown;
    public Sprite sprFever;
    public Sprite sprFever2;
    public Sprite sprFeverUnlock;
    public Sprite sprFever2Unlock;

    [Header("Button")] public Sprite spriteButtonPurple;

    public Sprite spriteButtonGray;

    public Sprite spriteButtonYellow;

    public Sprite sprMission;
    public Sprite sprPiggy;

    [Header("Button Language")] public Sprite spriteButtonSelected;

    public Sprite spriteButtonUnSelect;

    [Header("Enemy")] public Sprite[] listMapPreview;
    public SpriteEnemyDictionary spriteTrapNormal;
    public Sprite spriteTrap1Destroy;
    public Sprite spriteTrap2Destroy;
    public Dictionary<IdEnemy, ListSprite> spriteEnemys;

    public Dictionary<IdEnemy, Dictionary<IdVehicle, Sprite>> headLights;

    public Material matGrayScale;

    /// <summary>
    /// Index -1 returns avatarRivalDefault. Any other value indexes listAvatarRival directly, so
    /// values outside 0 to length minus 1 throw IndexOutOfRangeException.
    /// </summary>
    public Sprite GetAvatarRival(int index)
    {
        if (index == -1)
        {
            return avatarRivalDefault;
        }

        return listAvatarRival[index];
    }

    /// <summary>
    /// Runs the three rebuilds after Odin has filled the fields, so each dictionary must already be
    /// non-null here; the three calls do not depend on each other.
    /// </summary>
    protected override void OnAfterDeserialize()
    {
        OnDeserializeGunSet();
        OnDeserializeHeadLights();
        OnDeserializeEnemy();
    }

    protected virtual void OnDeserializeGunSet()
    {
        // The outer dictionary is pre-sized to the loaded count and given GunSetEnumComparer. Each
        // inner dictionary is copied with IdWeaponEnumComparer, and the field is swapped only once
        // the copy is complete.
        var newSpriteGunsDictionary = new Dictionary<IndexGunSet, Dictionary<IdWeapon, Sprite>>(
            spriteGuns.Count, new GunSetEnumComparer()
        );
        foreach (KeyValuePair<IndexGunSet, Dictionary<IdWeapon, Sprite>> kvp in spriteGuns)
        {
            var newDictionaryData = new Dictionary<IdWeapon, Sprite>(kvp.Value, new IdWeaponEnumComparer());
            newSpriteGunsDictionary.Add(kvp.Key, newDictionaryData);
        }

        spriteGuns = newSpriteGunsDictionary;
    }

    /// <summary>
    /// Enemy sprites have ListSprite values rather than nested dictionaries, so only the outer
    /// level is copied, into a dictionary using IdEnemyEnumComparer.
    /// </summary>
    protected virtual void OnDeserializeEnemy()
    {
        var newSpriteEnemys = new Dictionary<IdEnemy, ListSprite>(
            spriteEnemys, new IdEnemyEnumComparer()
        );
        spriteEnemys = newSpriteEnemys;
    }

    protected virtual void OnDeserializeHeadLights()
    {
        // Same two-level rebuild as the gun sprites: outer enemy keys use IdEnemyEnumComparer and
        // inner vehicle keys use IdVehicleEnumComparer.
        var newHeadLights = new Dictionary<IdEnemy, Dictionary<IdVehicle, Sprite>>(
            headLights.Count, new IdEnemyEnumComparer()
        );
        foreach (KeyValuePair<IdEnemy, Dictionary<IdVehicle, Sprite>> kvp in headLights)
        {
            var newDictionaryData = new Dictionary<IdVehicle, Sprite>(kvp.Value, new IdVehicleEnumComparer());
            newHeadLights.Add(kvp.Key, newDictionaryData);
        }

        headLights = newHeadLights;
    }
}
