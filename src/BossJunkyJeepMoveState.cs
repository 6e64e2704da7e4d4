/*
 * Makes the boss shoot each time it reaches its move target, after the base arrival handling.
 */
using UnityEngine;

public class BossJunkyJeepMoveState : BossMoveState
{
    public override void InTarget()
    {
        base.InTarget();
        enemyController.Shoot();
    }
}
