/// <summary>
/// A pooled explosion: placed by Init, hidden once its particles end.
/// </summary>
public class PS_Enemy : DeactiveParticle
{
}
