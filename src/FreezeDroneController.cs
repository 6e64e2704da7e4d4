/*
 * Drone that slows the game while alive: on Init it spawns a freeze background effect, applies the
 * freeze effect to every current enemy, flags the ship, and lowers gameSpeedWithFreezeDrone step
 * by step toward speedLimit. Near the end of its life it ramps the speed back toward 1, and Die
 * restores speed 1, removes the effects and hides the background effect.
 */
using UnityEngine;

public class FreezeDroneController : BaseDroneController
{
	private enum SPEED_DIRECTION
	{
		INCREASE,
		DECREASE
	}

	[SerializeField]
	private RotateItem rotateItem;

	private SPEED_DIRECTION speedDirection;
	public const float speedStepUpdate = 0.01f;

	private float speedLimit;

	private float counterToStartIncreaseSpeed;

	private GameObject goFreezeDrone;

	private FxDroneFreeze fxDroneFreeze;

	private float alphaBgFx;

	public override void InitConstant(int id, ObjectPoolManager pool)
	{
		base.InitConstant(id, pool);
		rotateItem.Init();
		speedLimit = DataController.instance.dataInput.speedWithDroneFreeze;
	}

	public override void Init(ScenePlayController scenePlayController, int levelBullet,int index, ShopDataDrone dataDrone)
	{
		base.Init(scenePlayController, levelBullet, index, dataDrone);
		scenePlayController.evenGamePlayManager.OnDroneFreezeChangeSpeed(1.2f);
		speedDirection = SPEED_DIRECTION.DECREASE;

		// The number of 0.01 steps from 1 down to speedLimit, times 0.02; with speedLimit 0.5 that
		// is 0.5 / 0.01 = 50 steps, giving 1.0.
		float timeSpeedRamp = (1.0f - speedLimit) / speedStepUpdate * 0.02f;
		// The lifetime gains one ramp for slowing and one for recovery; a base timeToDie of 5 with
		// a ramp of 1 becomes 7, and speed starts rising once 6 seconds have been counted down.
		inforParameterDrone.timeToDie = inforParameterDrone.timeToDie + (2 * timeSpeedRamp);
		counterToStartIncreaseSpeed = inforParameterDrone.timeToDie - timeSpeedRamp;

		counterToDie = inforParameterDrone.timeToDie;

		goFreezeDrone = scenePlayController.poolManager.SpawnGameObj(16);
		scenePlayController.listObjectController.Add(goFreezeDrone.GetComponent<AbsObjectController>());
		fxDroneFreeze = goFreezeDrone.GetComponent<FxDroneFreeze>();
		fxDroneFreeze.Init(Vector3.zero);
		goFreezeDrone.SetActive(true);

		InitAllEffectEnemy();

		scenePlayController.shipController.stateParameterShip.isBoostingFreeze = true;
		AudioAssistant.Shot("drone_freeze");
	}

	private void InitAllEffectEnemy()
	{
		for (int i = 0; i < scenePlayController.listEnemyController.Count; i++)
		{
			scenePlayController.listEnemyController[i].AddEffectDroneFreeze();
		}
	}

	public override void UpdateFrame()
	{
		base.UpdateFrame();
		rotateItem.Rotate();
		UpdateSpeedGameWithDrone();
	}

	protected void UpdateSpeedGameWithDrone()
	{
		if (speedDirection == SPEED_DIRECTION.DECREASE)
		{
			// Stepping stops once the speed is at or below the limit, so the 0.01 step can leave
			// it just under speedLimit.
			if (scenePlayController.gameSpeedWithFreezeDrone > speedLimit)
			{
				scenePlayController.gameSpeedWithFreezeDrone -= speedStepUpdate;
			}
		}
		else if (speedDirection == SPEED_DIRECTION.INCREASE)
		{
			if (scenePlayController.gameSpeedWithFreezeDrone < 1)
			{
				scenePlayController.gameSpeedWithFreezeDrone += speedStepUpdate;
			}
		}
	}

	protected override void UpdateDestroy()
	{
		base.UpdateDestroy();

		counterToStartIncreaseSpeed -= Time.deltaTime;
		if (counterToStartIncreaseSpeed <= 0)
		{
			speedDirection = SPEED_DIRECTION.INCREASE;
		}
	}

	public override void Die()
	{
		base.Die();

		scenePlayController.shipController.stateParameterShip.isBoostingFreeze = false;
		// Resets the speed directly, whether or not the increase ramp has reached 1.
		scenePlayController.gameSpeedWithFreezeDrone = 1;
		goFreezeDrone.SetActive(false);
		scenePlayController.evenGamePlayManager.OnDroneFreezeChangeSpeed(0.83f);

		for (int i = 0; i < scenePlayController.listEnemyController.Count; i++)
		{
			scenePlayController.listEnemyController[i].RemoveEffectDroneFreeze();
		}
	}
}
