/*
 * Init loads the block designs, reads the boss score and sets up the trap, plane and boss
 * spawners, then subscribes to score and bonus-level events. Each UpdateFrame call spawns either a
 * timed plane during a bonus level, or a random block once the road distance passes
 * distanceNextBlock. hasBoss is set once by OnScoreChange, and from then on no more blocks are
 * spawned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the run's enemies: block after block of the level design as the road runs (traps
/// through Trap1Spawner/Trap2Spawner in the level's zone), bonus-level planes on their paths
/// through PlaneSpanwer, and no more blocks once the score reaches the boss score, when it raises
/// OnBossAppear.
/// </summary>
public class SpawnEnemyController : MonoBehaviour
{
    /// <summary>
    /// Added to the camera's orthographicSize to get an enemy's spawn height.
    /// </summary>
    private const float Y_SPAWN_ABOVE_CAMERA = 1f;
    /// <summary>
    /// The first block spawns once the road distance reaches 5.
    /// </summary>
    private const float DISTANCE_FIRST_BLOCK = 5f;

    [HideInInspector] public ScenePlayController scenePlayController;
    public List<DataBlock> listBlock = new List<DataBlock>();

    private TypeZone typeZone;
    private int scoreBoss;
    private bool hasBoss;
    private bool isBonusLevel;
    /// <summary>
    /// Road distance at which the next block may spawn; each block moves it on by its length.
    /// </summary>
    private float distanceNextBlock;
    /// <summary>
    /// Seconds since the last plane; reset when a bonus level starts and after each plane.
    /// </summary>
    private float timeSpawnPlane;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
        DataController dataController = DataController.instance;
        typeZone = dataController.UserProfile.levelBossData.typeZone;
        distanceNextBlock = DISTANCE_FIRST_BLOCK;
        scoreBoss = PlayerPrefManager.GetScoreBoss(dataController.UserProfile.dataPlayer.levelBoss);
        // On -1 the level data's bossScore is used instead.
        if (scoreBoss == -1)
        {
            scoreBoss = dataController.UserProfile.levelBossData.bossScore;
        }
        // One JSON file per TypeBlock value is tried; values without a file are skipped, so
        // listBlock can stay empty and UpdateFrame then spawns no blocks.
        foreach (TypeBlock typeBlock in Enum.GetValues(typeof(TypeBlock)))
        {
            TextAsset text = Resources.Load<TextAsset>(StringHelper.LEVEL_DESIGN_BLOCK_PATH + typeBlock);
            if (text != null)
            {
                listBlock.Add(JsonUtility.FromJson<DataBlock>(text.text));
            }
        }
        Trap1Spawner.Instance.Init(scenePlayController);
        Trap2Spawner.Instance.Init(scenePlayController);
        PlaneSpanwer.Instance.Init(scenePlayController);
        BossSpawner.Instance.Init(scenePlayController);
        BuildLineMove(dataController.dataFever);

        EventGamePlayManager events = scenePlayController.evenGamePlayManager;
        events.OnScoreChange += OnScoreChange;
        // The timer reset means the first plane comes deltaTimeSpawnEnemy seconds after a bonus
        // level starts.
        events.OnStartBonusLevel += idBonusLevel => { isBonusLevel = true; timeSpawnPlane = 0f; };
        events.OnEndBonusLevel += idBonusLevel => isBonusLevel = false;
    }

    public bool HasBoss()
    {
        return hasBoss;
    }

    public void UpdateFrame()
    {
        if (scenePlayController.shipController.stateParameterShip.isDie)
        {
            return;
        }
        if (isBonusLevel)
        {
            UpdateBonusLevel();
            return;
        }
        float distance = scenePlayController.backgroundManager.GetDistance();
        // In a bonus level this check is never reached, because the early return above comes
        // first.
        if (hasBoss || listBlock.Count == 0 || distance < distanceNextBlock)
        {
            return;
        }
        // Every loaded block has the same chance of being picked.
        DataBlock block = listBlock[UnityEngine.Random.Range(0, listBlock.Count)];
        bool hasMission = DataController.instance.UserProfile.dataPlayer.currentIndexMission >= 0;
        for (int i = 0; i < block.listEnemy.Count; i++)
        {
            // The collect-item enemy carries the running mission's item: none without a mission.
            if (hasMission || block.listEnemy[i].idEnemy != IdEnemy.COLLECT_ITEM)
            {
                SpawnEnemy(block.listEnemy[i]);
            }
        }
        // Measured from the current distance: at 12.3 with a block of length 10, the next block
        // comes at 22.3.
        distanceNextBlock = distance + block.length;
    }

    private void SpawnEnemy(DataBlock.EnemyInBlock info)
    {
        AbsEnemyController enemy;
        // Traps come from their own spawners; every other enemy comes from the pool matching the
        // level's zone.
        if (info.idEnemy == IdEnemy.TRAP1 || info.idEnemy == IdEnemy.TRAP1_1)
        {
            enemy = Trap1Spawner.Instance.Spawn();
        }
        else if (info.idEnemy == IdEnemy.TRAP2 || info.idEnemy == IdEnemy.TRAP2_2)
        {
            enemy = Trap2Spawner.Instance.Spawn();
        }
        else
        {
            enemy = scenePlayController.poolManager.SpawnEnemyWithZone((int)info.idEnemy, typeZone);
        }
        // With orthographic size 5 and a block offset of 2, y = 5 + 1 + 2 = 8.
        float y = scenePlayController.cameraFollow.orthographicSize + Y_SPAWN_ABOVE_CAMERA + info.position.y;
        Activate(enemy, new Vector3(GetPosLane(info.position.lane), y, 0f));
    }

    /// <summary>
    /// The middle of the lane (LaneRacingController).
    /// </summary>
    public float GetPosLane(Lane lane)
    {
        return scenePlayController.laneRacingController.GetPosLane(lane).x;
    }

    private void UpdateBonusLevel()
    {
        DataResourceFever dataFever = DataController.instance.dataFever;
        timeSpawnPlane += Time.deltaTime;
        if (timeSpawnPlane < dataFever.deltaTimeSpawnEnemy)
        {
            return;
        }
        // The timer restarts at 0 rather than keeping the overshoot, so planes come at least
        // deltaTimeSpawnEnemy seconds apart.
        timeSpawnPlane = 0f;
        AbsEnemyController enemy = PlaneSpanwer.Instance.Spawn();
        // Each plane starts at the beginning of its own path (spline position 0).
        Activate(enemy, enemy.lineMove.GetPositionOnSpline(0f, null));
    }

    private void Activate(AbsEnemyController enemy, Vector3 position)
    {
        // Init runs before the enemy is shown; the scene's enemy list then holds it.
        enemy.Init(scenePlayController, position);
        enemy.gameObject.SetActive(true);
        scenePlayController.listEnemyController.Add(enemy);
    }

    private void OnScoreChange(int score)
    {
        // hasBoss limits this to one boss. With a boss score of 500, a score of 480 does nothing,
        // 510 spawns the boss, and later scores are ignored.
        if (hasBoss || score < scoreBoss)
        {
            return;
        }
        hasBoss = true;
        float y = scenePlayController.cameraFollow.orthographicSize + Y_SPAWN_ABOVE_CAMERA;
        Activate(BossSpawner.Instance.Spawn(), new Vector3(GetPosLane(Lane.LANE_3), y, 0f));
        if (scenePlayController.evenGamePlayManager.OnBossAppear != null)
        {
            scenePlayController.evenGamePlayManager.OnBossAppear();
        }
    }

    /// <summary>
    /// The planes' paths as the fever data's prefabs hold them: from above the screen down to the
    /// middle of the road and back out above it, clear of the car's row, one per concurrent wave.
    /// </summary>
    private void BuildLineMove(DataResourceFever dataFever)
    {
        // The paths are kept on the shared fever data, so they are built once and reused by later
        // Init calls.
        if (dataFever.listLineMoveEnemyPlane != null)
        {
            return;
        }
        dataFever.listLineMoveEnemyPlane = new List<Spline>();
        for (int i = 0; i < dataFever.waveAppearConcurrency; i++)
        {
            Spline line = new GameObject("lineMoveEnemyPlane" + i).AddComponent<Spline>();
            line.transform.SetParent(transform, false);
            // Even paths enter at x = -2 and leave at x = 2; odd ones mirror this, e.g. path 1
            // runs (2,8) to (0,1) to (-2,8).
            float side = i % 2 == 0 ? -1f : 1f;
            foreach (Vector3 node in new[] { new Vector3(side * 2f, 8f, 0f), new Vector3(0f, 1f, 0f), new Vector3(-side * 2f, 8f, 0f) })
            {
                GameObject point = new GameObject("node");
                point.transform.SetParent(line.transform, false);
                // Set after parenting, so the nodes land at these world coordinates wherever this
                // object is.
                point.transform.position = node;
            }
            dataFever.listLineMoveEnemyPlane.Add(line);
        }
    }
}
