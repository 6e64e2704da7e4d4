/*
 * Gun that fires only while the ship's fever1 state is set. Init reads the barrel count from the
 * ship when there is one, then registers the in, out and shoot clips, subscribes to bonus-level
 * events and creates a head and body effect per barrel. When FEVER1 starts, the body effects turn
 * on and the in clip plays after the fever data's delay. When it ends, every effect turns off and
 * the out clip plays after the same delay. Each shot spawns one pooled bullet per barrel at a
 * random angle.
 */
using System;
using UnityEngine;

public class TempestGunBullet : MainGunBulletWave
{
	public override void Init(UnityEngine.Object character, int index)
	{
		base.Init(character, index);
		if (ship!=null)
		{
			m_bulletNum = ship.infoParameterShip.GetNumberBullet(index);
		}
		// Order matters here: m_bulletNum must be read before InitEffect sizes its arrays from it
		// and before the bonus handlers loop over those arrays.
		IniAni();
		InitListenObserver();
		InitEffect();
	}

	public virtual void IniAni()
	{
		anim = base.gameObject.GetComponent<Animation>();
		// Play looks clips up by these names, which match the constants declared below.
		anim.AddClip(aniClipIn, "ANI_CLIP_IN");
		anim.AddClip(aniClipOut, "ANI_CLIP_OUT");
		anim.AddClip(aniShoot, "ANI_CLIP_SHOOT");
	}

	public virtual void InitEffect()
	{
		effectGuns=new GameObject[m_bulletNum];
		fxBodyGun = new GameObject[m_bulletNum];
		for (int i = 0; i < m_bulletNum; i++)
		{
			effectGuns[i] = UnityEngine.Object.Instantiate<GameObject>(this.ship.itemVehicleController.effectVehicle.fxVehicle[IdEffectVehicle.FX_HEAD_GUN_TEMPEST]);
			// The head effect sits at the barrel's shot point and the body effect at that point's
			// parent, both at local origin and hidden until fever.
			effectGuns[i].transform.parent = listPosShot[i];
			effectGuns[i].transform.localPosition = UnityEngine.Vector3.zero;
			effectGuns[i].SetActive(false);
			fxBodyGun[i] = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(this.ship.itemVehicleController.effectVehicle.fxVehicle[IdEffectVehicle.FX_BODY_GUN_TEMPEST]);
			this.fxBodyGun[i].transform.parent = this.listPosShot[i].parent;
			this.fxBodyGun[i].transform.localPosition = UnityEngine.Vector3.zero;
			this.fxBodyGun[i].SetActive(false);
		}

		// Only the first body effect's LightingFiver is initialised, which needs at least one
		// barrel.
		fxBodyGun[0].GetComponent<LightingFiver>().Init(POSITION_FX_LIGHTING_FIVER.RIGHT);
	}

	public virtual void InitListenObserver()
	{
		EventGamePlayManager evenGamePlayManager = this.ship.scenePlayController.evenGamePlayManager;
		// Each call adds another pair of anonymous handlers, and these cannot be removed by
		// reference.
		evenGamePlayManager.OnStartBonusLevel += delegate(IdBonusLevel idBonus)
		{
			if (idBonus!=IdBonusLevel.FEVER1)
			{
				return;
			}
			for (int i = 0; i < m_bulletNum; i++)
			{
				fxBodyGun[i].SetActive(true);
			}
			CoroutineUtil.After(this, DataController.instance.dataFever.timeChangeState, delegate
			{	anim.Play("ANI_CLIP_IN");
			});
		};
		evenGamePlayManager.OnEndBonusLevel += delegate(IdBonusLevel idBonus)
		{
			if (idBonus != IdBonusLevel.FEVER1)
			{
				return;
			}
			for (var i= 0; i < m_bulletNum; i++)
			{
				effectGuns[i].SetActive(false);
				fxBodyGun[i].SetActive(false);
			}
			CoroutineUtil.After(this, DataController.instance.dataFever.timeChangeState, delegate
			{
				anim.Play("ANI_CLIP_OUT");
			});
		};
	}

	public override void SetBullet()
	{
	}

	protected override bool IsAllowShot()
	{
		return ship.stateParameterShip.isFever1;
	}

	public override void ShotCoroutine()
	{
		if (this.m_bulletNum <= 0 || m_bulletSpeed <= 0f)
		{
			return;
		}
		if (this.m_shooting)
		{
			return;
		}
		this.m_shooting = true;
		SetUpBullet();
	}

	public override void SetUpBullet()
	{
		anim.Play("ANI_CLIP_SHOOT");
		for (int i = 0; i < m_bulletNum; i++)
		{
			// A null from the pool ends the shot, and the remaining barrels fire nothing.
			UbhBullet ubhBullet = ScenePlayController.instance.poolManager.SpawnBullet((int)this.idWeapon);
			if (ubhBullet == null)
			{
				FinishedShot();
				break;
			}
			ubhBullet.gameObject.SetActive(true);
			AudioAssistant.Shot("missile_lanuch");
			Vector3 eulerAngles = ubhBullet.transform.eulerAngles;
			// The same angle, between -90 and 90 degrees, is put on the transform's z rotation and
			// passed to ShotBullet with a random enemy's transform.
			float angle = UnityEngine.Random.Range(-90f, 90f);
			eulerAngles.z = angle;
			ubhBullet.transform.eulerAngles = eulerAngles;
			ubhBullet.transform.position = this.listPosShot[i].position;
			if (!effectGuns[i].activeInHierarchy)
			{
				effectGuns[i].SetActive(true);
			}
			Transform randomEnemy = ScenePlayController.instance.GetRandomEnemy();
		    ShotBullet(ubhBullet, this.m_bulletSpeed, angle, true, randomEnemy, 210f, false, 0f, 0f);
			this.FinishedShot();
		}
	}

	public Animation anim;

    public AnimationClip aniClipIn;

    public AnimationClip aniClipOut;

    public AnimationClip aniShoot;

	private const string ANI_CLIP_IN = "ANI_CLIP_IN";

	private const string ANI_CLIP_OUT = "ANI_CLIP_OUT";

	private const string ANI_CLIP_SHOOT = "ANI_CLIP_SHOOT";

	public GameObject[] fxBodyGun;
}
