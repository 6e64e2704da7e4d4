/*
 * Takes its damage from the firing enemy's info parameter, so the character passed in must be an
 * AbsEnemyController.
 */
using UnityEngine;

public class EnemyBullet : UbhBulletEnemy
{
    public AbsEnemyController enemyController { set; get; }

    public override void Init(UnityEngine.Object character)
    {
        base.Init(character);
        enemyController = (AbsEnemyController)character;
        damage = enemyController.infoParameter.damage;
    }
}
