/*
 * Moves an object down at a fixed speed and wraps it back to a start height once it passes a
 * limit, while zoom calls shift its depth. Nothing happens until Init sets isMove.
 */
using UnityEngine;

public class ScrollItem : MonoBehaviour
{
    protected Transform mTrans;
    [SerializeField]
    protected float speed = 0;
    protected bool isMove = false;

    protected Vector3 tempPosition = Vector3.zero;

    private Vector3 v3Limit;
    private Vector3 v3Start;

    protected Vector3 v3PositionStart;

    public virtual void Init(Vector3 v3PosStart, Vector3 v3PosLimit, float howFar)
    {
        isMove = true;
        mTrans = transform;

        tempPosition = mTrans.position;
        v3PositionStart = mTrans.localPosition;


        v3Start = v3PosStart;
        v3Limit = v3PosLimit;
    }
    public virtual void Move()
    {
        if (!isMove)
        {
            return;
        }
        tempPosition.y -= Time.deltaTime * speed;
        mTrans.position = tempPosition;
        CheckScollItem();
    }
	public virtual void ZoomIn(float z)
	{
		if (!isMove)
		{
			return;
		}
		// Only tempPosition changes here; the new depth is applied on the next Move.
		tempPosition.z = v3PositionStart.z + z;		
	}
	public virtual void ZoomOut(float z)
	{
		if (!isMove)
		{
			return;
		}
		tempPosition.z = v3PositionStart.z - z	;		
	}
    public virtual void CheckScollItem()
    {
        if (mTrans.position.y < v3Limit.y)
        {
            // The jump to the start height is written on the next Move, not in this frame.
            tempPosition.y = v3Start.y;
        }
    }
}
