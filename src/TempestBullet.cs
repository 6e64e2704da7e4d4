/*
 * Bullet whose trail is cleared when disabled and restored 0.05 seconds after Init, so a reused
 * pooled bullet does not streak from its old spot. Damage is set to 1 on Init. After each move
 * step, a homing bullet whose target has gone inactive retargets to the nearest enemy.
 */
using System.Collections;
using UnityEngine;

public class TempestBullet : UbhBullet
{
	[SerializeField]
	private TrailRenderer mTrail;

	protected float mTime = 0.22f;

	public ScenePlayController sceneController
	{
		get;set;
	}

	public override void OnDisable()
	{
		if (mTrail != null)
		{
			mTrail.time = 0f;
		}
		base.OnDisable();
	}

	private IEnumerator ResetTrails()
	{
		yield return Yielders.Get(0.05f);
		mTrail.time = mTime;
		yield break;
	}

	public override void Init(UnityEngine.Object character)
	{
		base.Init(character);
		damage = 1f;
		if (mTrail != null)
		{
			StartCoroutine(ResetTrails());
		}

	}

	public override void UpdateMove()
	{
		base.UpdateMove();
		ChangeHoming();
	}

	private void ChangeHoming()
	{
		if (!m_homing)
		{
			return;
		}
		if (m_homingTarget == null)
		{
			return;
		}
		if (m_homingTarget.gameObject.activeSelf)
		{
			return;
		}
		m_homingTarget = ScenePlayController.instance.GetNearestEnemy(transform);
	}
}
