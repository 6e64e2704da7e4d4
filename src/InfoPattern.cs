using System.Collections.Generic;

/// <summary>
/// One boss pattern: the lane points it hops between, how fast, how many hops before a rest, and
/// the bullets it fires at each point.
/// </summary>
[System.Serializable]
public class InfoPattern
{
    public float timeTakeARestBetweenPattern;
    public int numberBulletInOneWay;
    public float fireRate;
    public float speedChangeLane;
    public int numberPatternPlay;
    public float damage;
    public List<PositionMove> listPointMove;
}
