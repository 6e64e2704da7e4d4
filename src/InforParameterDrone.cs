/// <summary>
/// A drone's stats for its level, from its shop data: damage per bullet, seconds between shots and
/// seconds of life.
/// </summary>
public class InforParameterDrone
{
    public int levelMainGun;
    public float damage;
    public float distTimeShoot;
    public float timeToDie;

    private BaseDroneController drone;

    public void Init(BaseDroneController drone, int level, ShopDataDrone dataDrone)
    {
        this.drone = drone;
        levelMainGun = level;
        int index = UnityEngine.Mathf.Clamp(level - 1, 0, dataDrone.damage.Length - 1);
        damage = dataDrone.damage[index];
        distTimeShoot = dataDrone.distTimeShoot;
        timeToDie = dataDrone.timeToDie;
    }
}
