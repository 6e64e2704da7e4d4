/*
 * An enemy that drops HP items. It spawns numberItemSpawn of them at the given point, and none if
 * that number is zero or less.
 */
using UnityEngine;

public class AmbulanceEnemy : AbsEnemyController
{
    #region VARIABLES

    #endregion

    #region METHOD OVERRIDE
    public override void SpawnItem(Vector3 posSpawn)
    {
        for (int i = 0; i < infoParameter.numberItemSpawn; i++)
        {
            sceneController.itemController.SpawnItem(IdItemInGame.HP, posSpawn, this);
        }
    }
    #endregion
}
