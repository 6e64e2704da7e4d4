/*
 * A pooled bullet with a trail and optional homing. On disable the trail time is set to zero.
 * After Init, a coroutine restores it to mTime 0.05 seconds later. While homing, it retargets the
 * nearest enemy once its target goes inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DroneBullet : UbhBullet
{
    [SerializeField] private TrailRenderer mTrail;
    protected float mTime = 0.22f;
    public ScenePlayController sceneController { set; get; }

    public override void OnDisable()
    {
        // The trail may be unassigned, so it is checked before use.
        if (mTrail != null) mTrail.time = 0;
        base.OnDisable();
    }

    IEnumerator ResetTrails()
    {
        yield return Yielders.Get(0.05f);
        mTrail.time = mTime;
    }

    public override void Init(UnityEngine.Object character)
    {
        base.Init(character);
        if (mTrail != null) StartCoroutine(ResetTrails());
    }
    public override void UpdateMove()
    {
        base.UpdateMove();
        ChangeHoming();
    }

    private void ChangeHoming()
    {
        if (!m_homing) return;
        if (m_homingTarget == null) return;
        // A target that is still active is kept, so the search only runs after the target is gone.
        if (m_homingTarget.gameObject.activeSelf) return;
        m_homingTarget = ScenePlayController.instance.GetNearestEnemy(this.transform);
    }
}
