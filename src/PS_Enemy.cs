using UnityEngine;

/// <summary>
/// A pooled explosion: placed by Init, which plays its particles; hidden once they end.
/// </summary>
public class PS_Enemy : DeactiveParticle
{
    public void Init(Vector3 posStart, DataEnemy dataEnemy)
    {
        Init(posStart);
        if (ps)
        {
            ps.Play();
        }
    }
}
