using System.Collections.Generic;

/// <summary>
/// A block of the level design (Resources "02 BlockData/Block" + TypeBlock): the enemies it places
/// above the screen, each on a lane at a height, and the road length it takes before the next block.
/// </summary>
[System.Serializable]
public class DataBlock
{
    [System.Serializable]
    public class EnemyInBlock
    {
        public IdEnemy idEnemy;
        public PositionMove position;
    }

    public float length;
    public List<EnemyInBlock> listEnemy;
}
