/// <summary>
/// The state an enemy would enter the road with; no enemy of the game gives it a body yet.
/// </summary>
public abstract class IntroEnemyState : AbsEnemyState
{
}
