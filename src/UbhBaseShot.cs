using UnityEngine;

/// <summary>
/// The game's changed Uni Bullet Hell shot base: a wave is set up once by its weapon with
/// Init(owner, index), then fires with Shoot. ShotBullet launches one pooled bullet; FinishedShot
/// lets the next wave fire.
/// </summary>
public abstract class UbhBaseShot : UbhMonoBehaviour
{
    public int m_bulletNum = 1;
    public float m_bulletSpeed = 2f;
    protected float m_angle;
    protected bool m_shooting;

    [HideInInspector] public bool isInit;
    [HideInInspector] public int index;
    [HideInInspector] public IdWeapon idWeapon;

    protected Object character;

    public virtual void Init(Object character, int index)
    {
        this.character = character;
        this.index = index;
        isInit = true;
    }

    public virtual void Shoot()
    {
    }

    protected void ShotBullet(UbhBullet bullet, float speed, float angle, bool isHomingSomething = false, Transform homingTarget = null,
        float homingAngleSpeed = 0f, bool isReverseShoot = false, float waveSpeed = 0f, float waveRangeSize = 0f)
    {
        if (bullet == null)
        {
            return;
        }
        bullet.Shot(character, speed, angle, isHomingSomething, homingTarget, homingAngleSpeed, isReverseShoot, waveSpeed, waveRangeSize);
    }

    protected void FinishedShot()
    {
        m_shooting = false;
    }
}
