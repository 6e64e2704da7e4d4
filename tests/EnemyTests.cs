/*
 * Checks ordinary enemies in a run: spawning from blocks, falling, dying to the car's bullets,
 * blasts, crashes, enemy fire, traps and the stop at the boss score. Tests either watch the
 * spawner's enemies through OnEnemyDie, or clear its block list and place single enemies with
 * Spawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    private static ScenePlayController StartRun()
    {
        ScenePlayController scene = TestGame.StartRun();
        GameHost.Run("touch 360 1000");
        return scene;
    }

    private static AbsEnemyController Spawn(ScenePlayController scene, IdEnemy id, float x, float y)
    {
        // Takes a pooled enemy by id, places it, activates it and adds it to the scene's enemy
        // list, from which the crash test expects it to be removed when it dies.
        AbsEnemyController enemy = scene.poolManager.SpawnEnemy((int)id);
        enemy.Init(scene, new Vector3(x, y, 0f));
        enemy.gameObject.SetActive(true);
        scene.listEnemyController.Add(enemy);
        return enemy;
    }

    [Fact]
    public void BlocksSpawnEnemiesThatMoveDownAndDieToTheCarsBulletsForScore()
    {
        ScenePlayController scene = StartRun();
        int kills = 0;
        scene.evenGamePlayManager.OnEnemyDie += (enemy, score) => kills++;
        GameHost.Run("wait 3");
        Assert.NotEmpty(scene.listEnemyController);
        AbsEnemyController first = scene.listEnemyController[0];
        float y = first.transform.position.y;
        GameHost.Run("wait 0.5");
        // Half a second later its y is lower, because enemies move down the road.
        Assert.True(first.transform.position.y < y);
        GameHost.Run("wait 8");
        Assert.True(kills > 0);
        Assert.Contains(Engine.AllObjects(), obj => obj.GetComponent<PS_Enemy>() != null);
        Assert.Contains(Engine.AllObjects(), obj => obj.GetComponent<ScoreEnemy>() != null);
        Assert.True(scene.scoreGame.Score > 0);
        Assert.Contains("Text txtScore \"" + scene.scoreGame.Score + "\"", Engine.Screen());
        TestGame.NoErrors();
    }

    [Fact]
    public void AnExplodingEnemysBlastKillsTheEnemiesBesideIt()
    {
        ScenePlayController scene = StartRun();
        float blast = -1f;
        int besideDown = 0;
        scene.evenGamePlayManager.OnEnemyDie += (enemy, score) =>
        {
            // The car holds the middle lane: its bullets do not reach the lanes beside it.
            besideDown += Time.time - blast < 0.2f && enemy.transform.position.x != 0f ? 1 : 0;
            blast = enemy is ExplosionEnemy ? Time.time : blast;
        };
        GameHost.Run("wait 20");
        Assert.True(blast > 0f);
        Assert.True(besideDown > 0);
        TestGame.NoErrors();
    }

    [Fact]
    public void ACrashHurtsTheCarAndKillsTheEnemy()
    {
        ScenePlayController scene = StartRun();
        InfoParameterVehicle info = scene.shipController.infoParameterShip;
        scene.spawnEnemyController.listBlock.Clear();
        Vector3 car = scene.shipController.transform.position;
        // A stone half a unit ahead of the car crashes into it within 0.2 seconds, costing exactly
        // one crashDamage.
        AbsEnemyController stone = Spawn(scene, IdEnemy.STONE, car.x, car.y + 0.5f);
        GameHost.Run("wait 0.2");
        Assert.Equal(info.hpMax - stone.infoParameter.crashDamage, info.hpCurrent);
        Assert.False(stone.gameObject.activeSelf);
        Assert.DoesNotContain(stone, scene.listEnemyController);
        TestGame.NoErrors();
    }

    [Fact]
    public void AShootingEnemysBulletsHurtTheCar()
    {
        ScenePlayController scene = StartRun();
        InfoParameterVehicle info = scene.shipController.infoParameterShip;
        scene.spawnEnemyController.listBlock.Clear();
        Vector3 car = scene.shipController.transform.position;
        AbsEnemyController shooter = Spawn(scene, IdEnemy.SHOOT, car.x + 2f, 3f);
        // High HP keeps the shooter alive for the whole test.
        shooter.infoParameter.hp = 100000f;
        GameHost.Run("wait 1.5");
        Assert.Contains("bullet_enemy at", Engine.Screen());
        GameHost.Run("wait 1");
        // By 2.5 seconds, exactly one of its bullets has hit the car.
        Assert.Equal(info.hpMax - shooter.infoParameter.damage, info.hpCurrent);
        TestGame.NoErrors();
    }

    [Fact]
    public void AShotTrapStaysDestroyedWithoutItsCollider()
    {
        ScenePlayController scene = StartRun();
        TrapEnemy trap = (TrapEnemy)Spawn(scene, IdEnemy.TRAP1, 0f, 8f);
        // A trap that is shot down stays active, showing trap1_destroy with its box collider off.
        trap.HP(100000f);
        Assert.True(trap.gameObject.activeSelf);
        Assert.Equal("trap1_destroy", trap.srRoadError.sprite.name);
        Assert.False(trap.mBoxs.enabled);
        AbsEnemyController stone = Spawn(scene, IdEnemy.STONE, 0f, 8f);
        // Hitting a stone on the same spot must raise no error beside the wrecked trap.
        stone.HP(1f);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheScoreStopsAtTheBossScoreAndTheBossAppears()
    {
        ScenePlayController scene = StartRun();
        bool bossAppeared = false;
        scene.evenGamePlayManager.OnBossAppear += () => bossAppeared = true;
        // A huge distance caps the score at the level's boss score and fires OnBossAppear.
        scene.evenGamePlayManager.OnDistanceChange(1000000f);
        Assert.Equal(DataController.instance.UserProfile.levelBossData.bossScore, scene.scoreGame.Score);
        Assert.True(bossAppeared);
        Assert.True(scene.spawnEnemyController.HasBoss());
        TestGame.NoErrors();
    }
}
