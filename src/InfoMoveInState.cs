/*
 * A state's move: speed and kind; the inspector shows only the data that kind uses.
 */
using Sirenix.OdinInspector;

public class InfoMoveInState
{
	public float speedMove;

	public TypeMoveBossH typeMove;

	[ShowIf("typeMove", TypeMoveBossH.MoveToPoint, true)]
	public MoveToPoint moveToPoint;

	[ShowIf("typeMove", TypeMoveBossH.MoveElip, true)]
	public MoveEllipse moveEllipse;
}
