using UnityEngine;

/// <summary>
/// An enemy's bullet: it hits the player's car (tagged Player) instead of enemies.
/// </summary>
public class UbhBulletEnemy : UbhBullet
{
    protected override void OnTriggerEnter(Collider other)
    {
        if (!m_shooting || !other.CompareTag("Player"))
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
}
