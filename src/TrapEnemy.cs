/*
 * Road trap enemy. On Init it enables its collider, sets its sprite for the boss zone, shows its
 * effect, and caches the ship transform, the camera's orthographic size and half the ship width.
 * While job 211 can still be updated, each state update checks whether the trap has come down to
 * that size as a world y value inside the ship's horizontal band, and reports job 211 at most once
 * per Init. Dying spawns a trap explosion. Under fever2 the trap is deactivated; otherwise it
 * stays as a destroyed sprite with its collider off.
 */
using UnityEngine;

public class TrapEnemy : AbsEnemyController
{
	public override void InitFisrt(int id)
	{
		base.InitFisrt(id);
		this.levelBoss = this.userProfile.dataPlayer.levelBoss;
        this.typeZone = DataController.instance.UserProfile.levelBossData.typeZone;
	}

	public override void Init(ScenePlayController sceneController, Vector3 posStart)
	{
		base.Init(sceneController, posStart);
		StateTrap(true);
		if (this.dataResource.spriteTrapNormal.ContainsKey((IdEnemy)this.id))
		{
			// Only ids found in spriteTrapNormal get a sprite, picked by the zone cast to int.
			this.srRoadError.sprite = dataResource.spriteTrapNormal[(IdEnemy)id].spriteVehicle[(int)typeZone];
		}
		if (this.fxTrap != null)
		{
			this.fxTrap.SetActive(true);
		}
		this.isAvoidTrapSuccess = false;
        this.mTransShip = this.sceneController.shipController.transform;
        this.positionCheck = this.sceneController.cameraFollow.orthographicSize;
        this.sizeBoxVehicle = this.sceneController.shipController.GetWidth() / 2f;
	}

	public override void UpdateState()
	{
		base.UpdateState();
	    if (this.userProfile.CanUpdateQuantilyJob(211))
	    {
	        this.CheckHaveCar();
	    }
	}

	public virtual void CheckHaveCar()
	{
		if (this.isAvoidTrapSuccess == false)
		{
			if (this.mTrans.position.y <= this.positionCheck)
			{
				// The band is half the ship width plus 0.5 on each side. A ship at x = 0 and width
				// 2 accepts trap x strictly between -1.5 and 1.5.
				if (this.mTrans.position.x > this.mTransShip.position.x - this.sizeBoxVehicle - OFFSET_AVOID_TRAP_SUCCESS && this.mTrans.position.x < this.mTransShip.position.x + this.sizeBoxVehicle + OFFSET_AVOID_TRAP_SUCCESS)
				{
					this.isAvoidTrapSuccess = true;
				    this.sceneController.evenGamePlayManager.UpdateJobData(211);
				}
			}
		}
	}

	public override void Die(bool canSpawnItem)
	{
		this.ExplodeEnemy(this.srRoadError.transform.position);
		if (sceneController.shipController.stateParameterShip.isFever2)
		{
			this.DisactiveEnemy();
		}
		else
		{
			StateTrap(false);
			// Ids 7 and 29 get the first destroyed sprite, and every other id gets the second.
			if (this.id == 7 || id==29)
			{
				this.srRoadError.sprite = this.dataResource.spriteTrap1Destroy;
			}
			else
			{
				this.srRoadError.sprite = this.dataResource.spriteTrap2Destroy;
			}
			if (this.fxTrap != null)
			{
				this.fxTrap.SetActive(false);
			}
		}
	}

	public override void ExplodeEnemy(Vector3 v3Position)
	{
		GameObject gameObject = this.sceneController.poolManager.SpawnGameObj((int)EffectObjectScene.EXPLOSION_TRAP);
		this.sceneController.listObjectController.Add(gameObject.GetComponent<AbsObjectController>());
		gameObject.GetComponent<PS_Enemy>().Init(v3Position, this.dataEnemy);
		gameObject.SetActive(true);
		AudioAssistant.Shot("explode");
	}

	public void StateTrap(bool state)
	{
		this.mBoxs.enabled = state;
	}

	public override void UpdateJob()
	{
	}

    private const float OFFSET_AVOID_TRAP_SUCCESS = 0.5f;

    public SpriteRenderer srRoadError;

    public GameObject fxTrap;

    private int levelBoss;

    private TypeZone typeZone;

    private Transform mTransShip;

    private float positionCheck;

    private float sizeBoxVehicle;

    private bool isAvoidTrapSuccess;
}
