/// <summary>
/// A missile's straight run down the road: it moves as any forward enemy, under its own state
/// controller.
/// </summary>
public class MissileMoveToForwardState : MoveToForwardState
{
}
