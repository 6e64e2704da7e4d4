/*
 * Spawns a silent GEM at each pospawns transform, tied to the followed enemy, through Spawn
 * directly, so CanSpawn limits never apply.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemFollowEnemy : MonoBehaviour
{
    public List<Transform> pospawns;

    public Transform tranParrentItem;

    public IdItemInGame itemSpawn;

    public void Init(ScenePlayController scenePlayController, AbsEnemyController enemyFollow)
    {
        for(int i = 0; i < pospawns.Count; i++)
        {
            AbsItemInGame item = scenePlayController.itemController.Spawn(IdItemInGame.GEM, pospawns[i].position, enemyFollow);
            item.isSilent = true;
        }
    }
}
