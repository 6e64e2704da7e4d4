/*
 * Splits the drone's level into a rank and a step, five levels per rank. Level 12 gives rank 2,
 * step 2.
 */
using LitJson;

public class DroneInventory : AbsItemInventory
{
    public int level;
    public int rankMax;

    public int GetCurrentRank => level / 5;
    public int GetCurrentLevelAtRank => level % 5;
}
