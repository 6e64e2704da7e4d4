/*
 * Chooses which fever bonus level to spawn by a weighted random pick among the bonuses the player
 * has unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeverSpawnController : MonoBehaviour
{
    /// <summary>
    /// FEVER2 is only offered while gameSpeed is strictly above this value.
    /// </summary>
    public const float GAME_SPEED_MIN_SPAWN_ITEM_FEVER_2 = 1.6f;

    [HideInInspector]
    public ScenePlayController scenePlayController;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
    }

    //luồng spawn item bonus
    public IdBonusLevel RequestSpawn()
    {
        return GetBonusLevelSpawn();
    }

    public IdBonusLevel GetBonusLevelSpawn()
    {
        // Each available candidate gets weight 100, so with both available each has an even
        // chance, and with only one it is always picked.
        Dictionary<IdBonusLevel, int> dicWeight = new Dictionary<IdBonusLevel, int>(new IdBonusLevelEnumComparer());

        bool isFeverBonus1Unlocked = DataController.instance.UserProfile.IsThisPickUpUnlocked(102);
        if (isFeverBonus1Unlocked)
        {
            dicWeight.Add(IdBonusLevel.FEVER1, 100);
        }

        bool isFeverBonus2Unlocked = DataController.instance.UserProfile.IsThisPickUpUnlocked(106);
        if (isFeverBonus2Unlocked && scenePlayController.gameSpeed > GAME_SPEED_MIN_SPAWN_ITEM_FEVER_2)
        {
            dicWeight.Add(IdBonusLevel.FEVER2, 100);
        }

        return WeightedRandomizer.From(dicWeight).TakeOne();
    }
}
