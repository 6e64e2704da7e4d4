/*
 * A collectible gem that spins while it moves. Init must run before Move, because Init fetches the
 * RotateItem that RequireComponent guarantees is present. On collection it plays a sound, adds
 * VALUE_GEM to ResultCollection and reports the new total to the event manager.
 */
using UnityEngine;

[RequireComponent(typeof(RotateItem))]
public class GemItem : AbsItemInGame
{
    public const int VALUE_GEM = 1;
    private RotateItem rotateItem;

    public override void Init(Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        base.Init(posStart, enemySpawnThis);
        rotateItem = this.gameObject.GetComponent<RotateItem>();
        rotateItem.Init();
        AudioAssistant.Shot("GemAppear");
    }

    public override void Move()
    {
        base.Move();
        rotateItem.Rotate();
    }

    public override void HandleItemCollection()
    {
        AudioAssistant.Shot("GemCollect");
        scenePlayController.evenGamePlayManager.UpdateJobData(220);
        ResultCollection.Instance.AddGem(VALUE_GEM);
        scenePlayController.evenGamePlayManager.OnGemChange(ResultCollection.Instance.gem);
    }
}
