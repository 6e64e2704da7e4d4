/*
 * A pooled particle effect that deactivates its own GameObject once its ParticleSystem has
 * finished playing.
 */
using System;
using UnityEngine;
using Object = System.Object;

public class DeactiveParticle : AbsObjectController
{
    protected ParticleSystem ps;

    public override void Init(Vector3 posStart)
    {
        base.Init(posStart);
        ps = GetComponent<ParticleSystem>();
    }

    public override void UpdateFrame()
    {
        // If Init never found a ParticleSystem, ps is null and the object is never deactivated
        // here.
        if (ps && !ps.IsAlive())
        {
            gameObject.SetActive(false);
            return;
        }
    }
}
