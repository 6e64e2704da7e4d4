/*
 * Moves the DFA boss to lane 3 at 70% of screen height when it appears, and turns on its attacks
 * once it arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDFAMoveState : BossMoveState
{
	private BossDFA boss;
	private TypeMoveBossHelios typeMove;

	public override void Init( StateControllerFsm stateController)
	{
		base.Init(stateController);
		boss = enemyController as BossDFA;
	}

	public override void InitPosMoveTarget()
	{
		laneTarget = Lane.LANE_3;
		// The screen point supplies only the y, because x is replaced by the lane's x on the next
		// line.
		positionTarget = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height * 0.7f));
        positionTarget.x = enemyController.sceneController.laneRacingController.GetPosLane(laneTarget).x;
		isFirstTimeAppear = false;
	}

	/// <summary>
	/// Unlike the base version, this neither waits for the bullet volley nor calls InStart, which
	/// is what sets movement going again in the base flow. It rests only when the arrival counter
	/// has just been reset to 0.
	/// </summary>
	public override IEnumerator WaitContinueMove()
	{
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
