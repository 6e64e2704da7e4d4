/*
 * Tuning asset for the tempest phase: enemies per way, the time to switch from the normal state,
 * items dropped per kill, spawn spacing, concurrent waves, and the splines enemy planes follow.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataTempest", menuName = "Data/DataTempest", order = 5)]
public class DataResourceFever : ScriptableObject
{
    public int numberEnemyInOneWay;

    [Header("Time change from normal to tempesst")]
    public float timeChangeState;

    [Header("Number Item spawn when enemy die")]
    public int numberItemSpawn;

    public float deltaTimeSpawnEnemy;
    public int waveAppearConcurrency;

    [Header("Line move enemy")]
    public List<Spline> listLineMoveEnemyPlane;
}
