/*
 * A drone pickup whose ItemView is set up and torn down together with the base item. Collecting it
 * plays a sound and reports job ids 216 and 217.
 */
using UnityEngine;


[RequireComponent(typeof(ItemView))]
public class DroneItem : AbsItemInGame
{
    [SerializeField]
    private ItemView itemViewer;

    public override void Init(Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        base.Init(posStart,enemySpawnThis);
        itemViewer.Init();
    }

    public override void HandleItemCollection()
    {
        AudioAssistant.Shot("drone_collect");
        scenePlayController.evenGamePlayManager.UpdateJobData(216);
        scenePlayController.evenGamePlayManager.UpdateJobData(217);
    }

    public override void Die()
    {
        itemViewer.Die();
        base.Die();
    }
}
