/*
 * Draws a beam between two transforms each frame and passes a growing length to subclasses. The
 * length rises by speed per frame and is capped by the distance, along the object's up direction,
 * to the top of the camera view.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
[RequireComponent(typeof(BoxCollider2D))]
public abstract class BaseLazerBehaviour : MonoBehaviour
{

    public float offsetRange = 1f;
    public float PixelPerUnit = 100f;
    public float speed = 0.5f;

    protected LineRenderer line;
    protected float _cacheRange = 0;
    protected Vector2 _max;

    protected float _currentTip = 0;

    [SerializeField] private Transform tranPos1;
    [SerializeField] private Transform tranPos2;
    protected virtual void Start()
    {
        line = GetComponent<LineRenderer>();
        line.positionCount = 2;

        _max = Camera.main.ViewportToWorldPoint(new Vector2(0.99f, 1f));
        _currentTip = 0;
    }

    protected virtual void Update()
    {
        line.SetPosition(0, tranPos1.position);
        line.SetPosition(1, tranPos2.position);

        _cacheRange = Range();
        UpdateObjectTexture(_cacheRange);

        _currentTip = _cacheRange;

        _currentTip += speed;
    }

    protected virtual float Range()
    {
        // Example: tilted 60 degrees from up, the cosine is 0.5, so a vertical gap of 4 gives a
        // cap of 8.
        return Mathf.Min(
                 (_max.y - transform.position.y) / Mathf.Cos(Mathf.Deg2Rad * Vector3.Angle(Vector3.up, transform.up)),
                 _currentTip
        );
    }

    protected abstract void UpdateObjectTexture(float range);
}
