/*
 * Trap spawner with a lazily created static instance. Spawn picks one of two trap ids and takes it
 * from the pool in the zone that Init reads from the boss level data, so Init must run before
 * Spawn.
 */
using System;
using UnityEngine;
using FullSerializer;

public class Trap2Spawner: AbsSpawnEnemy
{
    protected static AbsSpawnEnemy instance;

    private TypeZone typeZone;

    private readonly int PERCENT_SPAWN_TRAP_2 = 50;

    public static AbsSpawnEnemy Instance
    {
        get
        {
            if(instance==null)
            {
                instance = new Trap2Spawner();
            }
            return instance;
        }
    }

    public override void Init(ScenePlayController scenePlayController)
    {
        base.Init(scenePlayController);
        this.typeZone = DataController.instance.UserProfile.levelBossData.typeZone;
    }

    public override AbsEnemyController Spawn()
    {
        int percentAddTrap = UnityEngine.Random.Range(0, 100);
        // Range(0, 100) gives 0 to 99, so 50 of the 100 values pick TRAP2 and the rest pick
        // TRAP2_2, an even split.
        IdEnemy idEnemy = percentAddTrap >= PERCENT_SPAWN_TRAP_2 ? IdEnemy.TRAP2 : IdEnemy.TRAP2_2;
        return scenePlayController.poolManager.SpawnEnemyWithZone((int)idEnemy, typeZone);
    }
}
