/*
 * Spawns enemy planes during fever bonus levels and gives each one a movement spline in turn. Init
 * subscribes to the bonus-level start, which reloads the fever data and picks the spline list for
 * that fever kind. Each kind builds its spline copies on first use and reuses them afterwards.
 * Spawn takes an enemy for the current bonus level from the pool and hands out the splines
 * round-robin.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaneSpanwer : AbsSpawnEnemy
{
    protected static PlaneSpanwer instance;

    public static PlaneSpanwer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlaneSpanwer();
            }
            return instance;
        }
    }

    public DataResourceFever dataTempestLevel;


    public List<Spline> listLineMove;

    private List<Spline> listLineMoveFever1;
    private List<Spline> listLineMoveFever2;

    int indexLineSpawn;
    public override void Init(ScenePlayController scenePlayController)
    {
        base.Init(scenePlayController);

        // Clearing the cached lists makes the next bonus start build new spline copies for this
        // play session.
        listLineMoveFever1 = null;
        listLineMoveFever2 = null;

        scenePlayController.evenGamePlayManager.OnStartBonusLevel += (idBonusLevel) => {
            // The fever data is re-read on every bonus start before the splines are chosen.
            dataTempestLevel = DataController.instance.dataFever;
            InitSpline();
        };
    }
    public virtual void InitSpline()
    {
        // Each bonus level starts handing out splines from the first one.
        indexLineSpawn = 0;
        IdBonusLevel idBonusLevel = scenePlayController.shipController.infoParameterShip.bonusLevelCurrent;

        if (idBonusLevel == IdBonusLevel.FEVER1)
        {
            if (listLineMoveFever1 == null)
            {
                listLineMoveFever1 = new List<Spline>(dataTempestLevel.waveAppearConcurrency);
                // Copies the first waveAppearConcurrency templates, so listLineMoveEnemyPlane must
                // hold at least that many.
                for (int i = 0; i < dataTempestLevel.waveAppearConcurrency; i++)
                {
                    Spline line = GameObject.Instantiate(dataTempestLevel.listLineMoveEnemyPlane[i]);
                    listLineMoveFever1.Add(line);
                }
            }
            listLineMove = listLineMoveFever1;
        }
        else if(idBonusLevel == IdBonusLevel.FEVER2)
        {
            if (listLineMoveFever2 == null)
            {
                listLineMoveFever2 = new List<Spline>(dataTempestLevel.waveAppearConcurrency);
                for (int i = 0; i < dataTempestLevel.waveAppearConcurrency; i++)
                {
                    Spline line = GameObject.Instantiate(dataTempestLevel.listLineMoveEnemyPlane[i]);
                    listLineMoveFever2.Add(line);
                }
            }
            // For any other bonus id listLineMove keeps whatever list it held before.
            listLineMove = listLineMoveFever2;
        }
    }

    
    public override AbsEnemyController Spawn()
    {

        IdBonusLevel idBonusLevel = scenePlayController.shipController.infoParameterShip.bonusLevelCurrent;
        // The enemy type comes from the current bonus level through the conversion table.
        int idEnemy = (int)DataConfigInGame.CONVER_ID_BONUS_LEVEL_TO_ID_ENEMY[idBonusLevel];

        AbsEnemyController e = scenePlayController.poolManager.SpawnEnemy(idEnemy);

        // With 3 splines, successive spawns get splines 0, 1, 2, 0, 1 and so on.
        e.lineMove = listLineMove[indexLineSpawn++];
        if (indexLineSpawn == listLineMove.Count)
        {
            indexLineSpawn = 0;
        }
        return e;

    }
    
}
