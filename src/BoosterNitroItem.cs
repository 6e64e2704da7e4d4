/*
 * A pickup that only reports the nitro booster job condition when collected.
 */
using UnityEngine;

public class BoosterNitroItem : AbsItemInGame
{
    public override void HandleItemCollection()
    {
        scenePlayController.evenGamePlayManager.UpdateJobData.Invoke((int)ConditionJob.CONDITION_COLLECTION_BOOSTER_NITRO);
    }
}
