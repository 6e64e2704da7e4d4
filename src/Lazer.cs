using UnityEngine;

/// <summary>
/// The FEVER2 dragon's beam: it grows from the dragon's mouth up to the top of the screen and burns
/// every enemy it covers, damagePerSecond each second, until the fever ends.
/// </summary>
public class Lazer : BaseLazerBehaviour
{
    public float damagePerSecond = 50f;
    public float widthBeam = 0.8f;

    private BoxCollider2D boxBeam;
    private bool isFiring;

    public void InitFirst()
    {
        boxBeam = GetComponent<BoxCollider2D>();
        boxBeam.isTrigger = true;
        isFiring = false;
        gameObject.SetActive(false);
    }

    public void Init()
    {
        _currentTip = 0;
        isFiring = true;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Burns the enemies inside the beam: within half its width of its x, between its start and tip.
    /// </summary>
    public void UpdateFrame()
    {
        if (!isFiring)
        {
            return;
        }
        var listEnemy = ScenePlayController.instance.listEnemyController;
        for (int i = listEnemy.Count - 1; i >= 0; i--)
        {
            Vector3 posEnemy = listEnemy[i].transform.position;
            if (Mathf.Abs(posEnemy.x - transform.position.x) < widthBeam * 0.5f &&
                posEnemy.y > transform.position.y && posEnemy.y < transform.position.y + _cacheRange)
            {
                listEnemy[i].HP(damagePerSecond * Time.deltaTime, true);
            }
        }
    }

    public void EndFrame()
    {
        isFiring = false;
        gameObject.SetActive(false);
    }

    protected override void UpdateObjectTexture(float range)
    {
        line.SetPosition(1, transform.position + transform.up * range);
        boxBeam.size = new Vector2(widthBeam, range);
        boxBeam.offset = new Vector2(0f, range * 0.5f);
    }
}
