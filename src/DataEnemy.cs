using System.Collections.Generic;

/// <summary>
/// An enemy's stats as InfoParameterEnemy reads them; HP grows with the distance run
/// (distanceAndHP) up to hpMultiMax.
/// </summary>
[System.Serializable]
public class DataEnemy
{
    public float damage;
    public float hpBase;
    public float crashDamage;
    public float scoreForVehicle;
    public float speedBullet;
    public float speedMove;
    public float speedMoveGrowFollowGameSpeed;
    public float timeDelayMove;
    public bool fastDie;
    public float offsetDie;
    public Dictionary<IdItemInGame, float> itemSpawn;
    public int numberItemSpawn;
    public Dictionary<int, float> distanceAndHP;
    public float hpMultiMax;
}
