using UnityEngine;

/// <summary>
/// The game's changed Uni Bullet Hell bullet: pooled by ObjectPoolManager, launched by a wave's
/// ShotBullet, moves every frame along its angle (0 is up the road), turns toward its homing target
/// or swings in a wave, hits through triggers and goes back to its pool when disabled.
/// </summary>
public class UbhBullet : UbhMonoBehaviour
{
    private const float LIMIT_X = 8f;
    private const float LIMIT_Y = 12f;

    public float damage;

    protected int id;
    protected ObjectPoolManager poolManager;
    protected float m_speed;
    protected float m_angle;
    protected bool m_homing;
    protected Transform m_homingTarget;
    protected float m_homingAngleSpeed;
    protected bool m_wave;
    protected float m_waveSpeed;
    protected float m_waveRangeSize;
    protected bool m_shooting;
    private float timeShot;

    public virtual void InitFisrt(int id, ObjectPoolManager poolManager)
    {
        this.id = id;
        this.poolManager = poolManager;
    }

    public virtual void Init(Object character)
    {
    }

    public void Shot(Object character, float speed, float angle, bool homing, Transform homingTarget, float homingAngleSpeed,
        bool wave, float waveSpeed, float waveRangeSize)
    {
        Init(character);
        m_speed = speed;
        m_angle = angle;
        m_homing = homing;
        m_homingTarget = homingTarget;
        m_homingAngleSpeed = homingAngleSpeed;
        m_wave = wave;
        m_waveSpeed = waveSpeed;
        m_waveRangeSize = waveRangeSize;
        timeShot = 0f;
        transform.eulerAngles = new Vector3(0f, 0f, angle);
        m_shooting = true;
    }

    protected virtual void Update()
    {
        if (m_shooting)
        {
            UpdateMove();
        }
    }

    public virtual void UpdateMove()
    {
        timeShot += Time.deltaTime;
        if (m_homing && m_homingTarget != null && m_homingTarget.gameObject.activeInHierarchy)
        {
            Vector3 toTarget = m_homingTarget.position - transform.position;
            float angleTarget = Mathf.Atan2(-toTarget.x, toTarget.y) * Mathf.Rad2Deg;
            m_angle = Mathf.MoveTowardsAngle(m_angle, angleTarget, m_homingAngleSpeed * Time.deltaTime);
        }
        float angle = m_wave ? m_angle + Mathf.Sin(timeShot * m_waveSpeed) * m_waveRangeSize : m_angle;
        transform.eulerAngles = new Vector3(0f, 0f, angle);
        transform.position += transform.up * m_speed * Time.deltaTime;

        Vector3 pos = transform.position;
        if (Mathf.Abs(pos.x) > LIMIT_X || Mathf.Abs(pos.y) > LIMIT_Y)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A player bullet hits what is tagged Enemy or Trap.
    /// </summary>
    protected virtual void OnTriggerEnter(Collider other)
    {
        if (!m_shooting || !(other.CompareTag("Enemy") || other.CompareTag("Trap")))
        {
            return;
        }
        IHealth health = other.GetComponent<IHealth>();
        if (health != null)
        {
            health.HP(damage);
        }
        gameObject.SetActive(false);
    }

    public virtual void OnDisable()
    {
        m_shooting = false;
        if (poolManager != null)
        {
            poolManager.dicPoolBullet[id].Store(this);
        }
    }
}
