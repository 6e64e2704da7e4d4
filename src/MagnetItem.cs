/*
 * Collectible that runs the base collection, then sends COLLECT_ITEM_MAGNET as an int through
 * UpdateJobData.
 */
using UnityEngine;

public class MagnetItem : AbsItemInGame {
  public override void HandleItemCollection()
  {
    base.HandleItemCollection();
    this.scenePlayController.evenGamePlayManager.UpdateJobData
      .Invoke((int)EventUpdateJobData.COLLECT_ITEM_MAGNET);
  }
}
