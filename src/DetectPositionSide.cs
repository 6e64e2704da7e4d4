/*
 * When Init is called, snaps this object to one edge of the play area, chosen by typeSide, and
 * changes only that edge's axis.
 */
using UnityEngine;

public class DetectPositionSide : MonoBehaviour {

    [SerializeField] TypeSide typeSide;
    [SerializeField] Vector3 offset;
    [SerializeField] Transform zoneMove;

    Vector3 pos;

	public void Init ()
    {
        SetPosition();
    }
	
    void SetPosition()
    {
        pos = transform.position;

        switch (typeSide)
        {
            case TypeSide.Left:
                // Mirrors the zone's x to the left side: zone x 4 with offset 1 gives -5.
                pos.x = -zoneMove.position.x - offset.x;
                break;

            case TypeSide.Right:
                pos.x = zoneMove.position.x + offset.x;
                break;

            case TypeSide.Top:
                // orthographicSize is half the visible height, so this is the top of the view when
                // the camera is centred at y 0.
                pos.y = Camera.main.orthographicSize + offset.y;
                break;

            case TypeSide.Bottom:
                pos.y = -Camera.main.orthographicSize - offset.y;
                break;
            default:
                break;
        }

        transform.position = pos;
    }
}
