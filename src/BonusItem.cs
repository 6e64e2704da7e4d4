/*
 * A pickup that reports the bonus fuel job condition when collected; it sets up and tears down its
 * ItemView alongside the base item.
 */
using UnityEngine;

[RequireComponent(typeof(ItemView))]
public class BonusItem : AbsItemInGame
{
    [SerializeField] private ItemView itemViewer;
    public override void Init(Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        base.Init(posStart, enemySpawnThis);
        itemViewer.Init();
    }

    public override void HandleItemCollection()
    {   
        scenePlayController.evenGamePlayManager.UpdateJobData.Invoke((int)ConditionJob.CONDITION_BONUS_FUEL);
    }

    public override void Die()
    {
        itemViewer.Die();
        base.Die();
    }
}
