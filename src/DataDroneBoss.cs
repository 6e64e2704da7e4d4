/// <summary>
/// What a boss's drone fires: damage, seconds between shots, shots per burst.
/// </summary>
public class DataDroneBoss
{
    public float damage;
    public float firerate;
    public int numberBullet;
}
