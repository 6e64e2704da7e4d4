using UnityEngine;

/// <summary>
/// Spins an item (gem, collection item, shield or freeze drone) around its z axis.
/// </summary>
public class RotateItem : MonoBehaviour
{
    public float speedRotate = 180f;

    private Transform mTrans;

    public void Init()
    {
        mTrans = transform;
        mTrans.rotation = Quaternion.identity;
    }

    public void Rotate()
    {
        mTrans.Rotate(0f, 0f, speedRotate * Time.deltaTime);
    }
}
