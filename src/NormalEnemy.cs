/*
 * Enemy controller that adds nothing to the base Init.
 */
using UnityEngine;

public class NormalEnemy : AbsEnemyController
{

    public override void Init(ScenePlayController sceneController, Vector3 posStart)
    {
        base.Init(sceneController, posStart);
    }
}
