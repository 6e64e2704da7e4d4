/*
 * Moves the Helios boss to lane 3 at 60% of screen height when it appears, and turns on its
 * attacks once it arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossHeliosMoveState : BossMoveState
{
	public DataBossHelios dataBossHelios;
	private TypeMoveBossHelios typeMove;

	private BossHeliosH boss;
	public override void Init( StateControllerFsm stateController)
	{
		base.Init(stateController);
		boss = enemyController as BossHeliosH;
	}

	public override void InitPosMoveTarget()
	{
		laneTarget = Lane.LANE_3;
		// Only the y of this screen point is kept, because x is replaced by the lane's x on the
		// next line.
		positionTarget = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height * 0.6f));
        positionTarget.x = enemyController.sceneController.laneRacingController.GetPosLane(laneTarget).x;
		isFirstTimeAppear = false;
	}

	public override IEnumerator WaitContinueMove()
	{
		// This version skips the bullet wait and the call to InStart. It rests only when the
		// arrival counter has just been reset to 0.
		if(countNumberPatternOneWay == 0)
		{
			yield return Yielders.Get(pattern.timeTakeARestBetweenPattern);
		}
	}

	public override void InStart()
	{
		base.InStart();
	}

	public override void InTarget()
	{
		base.InTarget();
		boss.isCanRunAttack = true;
	}

	public override void SetIndexPattern(TypePattern typePattern)
	{
		typePatternCurrent = typePattern;
		pattern = dataBossState.listPattern[typePatternCurrent];
	}
}
