/*
 * Moves a boss between lane points in a fixed cycle, starting after an initial delay with a trip
 * to its first target. Each arrival in InTarget snaps the boss there, stops movement and starts
 * WaitContinueMove. That coroutine waits for the bullet volley and may rest; then InStart picks a
 * different lane and lets Move run again. countNumberPatternOneWay counts arrivals, and after
 * numberPatternPlay of them it resets the rest timer that UpdateState checks. SetIndexPattern must
 * set pattern before UpdateState reaches the rest check, since most steps read it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossMoveState : AbsEnemyState 
{
	public float speed = 2;
	public float delayWhenMovedToTarget = 1;
	public float delayMove;
	protected float tempTimeDelayMove;

	public const float DISTANCE_CAN_MOVE_HORIZONTAL = 1.5f;
	protected float limitedY = -4.5f;

	protected Lane laneTarget;

	private bool canMove = true;
	protected Vector2 positionTarget = Vector2.zero;

	protected float tempTimeDelayWhenMovedToTarget; 	// dùng để đếm thời gian khi Boss đã di chuyển đến được vị trí target.

	protected int countNumberPatternOneWay;
	protected TypePattern typePatternCurrent;
	protected InfoPattern pattern;
	protected DataBossState dataBossState;

	protected bool isFirstTimeAppear;

	public override void Init(StateControllerFsm stateController)
	{
		base.Init(stateController);
		// The boss id is mapped to a config index, which selects this boss's movement data.
		int id = DataConfigInGame.HASH_ID_BOSS_TO_FILE_CONFIG[enemyController.id];
		dataBossState = ScenePlayController.instance.dataResource.listDataBossMove[id];
		
	}

	public override void EndState()
	{
		isStartState = false;
	}

	public virtual void InitPosMoveTarget()
	{
		laneTarget = Lane.LANE_3;
        positionTarget.x = enemyController.sceneController.laneRacingController.GetPosLane(laneTarget).x;
        positionTarget.y = GetPosYFromLane(laneTarget);
		isFirstTimeAppear = false;
	}

	public override void StartState()
	{
		isStartState = true;
		speed = dataBossState.speedAppear;
		// Starting at 100 lets the first approach pass the rest check in UpdateState, as long as
		// the pattern's rest time is at most 100 s.
		tempTimeDelayWhenMovedToTarget = 100f;					// khởi tạo >= thời gian delayTarget.
		delayMove = enemyController.infoParameter.timeDelayMove;
		InitPosMoveTarget();
	}

	public override void UpdateState()
	{
		if(!isStartState)
		{
			return;
		}

		// StartState does not reset tempTimeDelayMove, so the start delay is counted once and not
		// again when the state restarts.
		if(tempTimeDelayMove < delayMove)
		{
			tempTimeDelayMove += Time.deltaTime;
			return;
		}

		// đã hoàn thành 1 lần phun bullet, tiếp failed còn phải delay để đổi lane;
		tempTimeDelayWhenMovedToTarget += Time.deltaTime;
		if(tempTimeDelayWhenMovedToTarget < pattern.timeTakeARestBetweenPattern)
		{
			return;
		}

		
		
		Move();
	}

	public virtual void Move()
	{
		if(!canMove)
		{
			return;
		}

        // Arrival is judged within 0.05 units, and InTarget then snaps the boss exactly onto the
        // target.
        if(Vector3.Distance(enemyController.mTrans.position, positionTarget) < 0.05f)
        {
            InTarget();
        }else
        {
            MoveTo(positionTarget);
        }  
	}

	public virtual IEnumerator WaitContinueMove()
	{
		// Waits for the whole volley: 10 bullets at a fireRate of 0.2 gives 2 s.
		yield return Yielders.Get(pattern.numberBulletInOneWay * pattern.fireRate);
		
		if(countNumberPatternOneWay == 0)
		{
			// delay sau khi đã bắn xong mẫu bạn, delay trước khi đổi lane tiếp theo.
			yield return Yielders.Get(pattern.timeTakeARestBetweenPattern);
		}
		
		InStart();
	}

	public virtual void MoveTo(Vector3 target)
	{
		enemyController.mTrans.position = Vector2.MoveTowards(enemyController.mTrans.position, target, speed * Time.deltaTime);
	}

	public virtual void InTarget()
	{
		// trường hơp này look dc kích hoạt 1 lần duy nhất trong 1 vòng đời.
		if(!isFirstTimeAppear)
		{
			((AbsBossController)enemyController).StartPlay();
			isFirstTimeAppear = true;
		}
		enemyController.mTrans.position = positionTarget;
		// From here on, every lane change uses the pattern's lane-change speed instead of the
		// appearance speed.
		speed = pattern.speedChangeLane;
		canMove = false;

		countNumberPatternOneWay ++;

		// Example: with numberPatternPlay 3, the third arrival resets the counter to 0 and zeroes
		// the rest timer. UpdateState then holds the boss for timeTakeARestBetweenPattern seconds.
		if(countNumberPatternOneWay == pattern.numberPatternPlay)
		{
			tempTimeDelayWhenMovedToTarget = 0;
			countNumberPatternOneWay = 0;
		}

		StartCoroutine(WaitContinueMove());
	}

	/// <summary>
	/// Start moves start state.
	/// </summary>
	public virtual void InStart()
	{
		// Picks a lane other than the current one. The y comes from the pattern's point for that
		// lane and the x from the lane controller.
		laneTarget = RandomLaneTarget(laneTarget);
        positionTarget.y = GetPosYFromLane(laneTarget);
        positionTarget.x = enemyController.sceneController.laneRacingController.GetPosLane(laneTarget).x;
		SetUpAniState(enemyController.mTrans.position, positionTarget);
		canMove = true;
	}

	void SetUpAniState(Vector3 currentPos, Vector3 targetPos)
	{
		// The time uses the lane-change speed. Example: current x 0 and target x 2 give dis -2,
		// below -1.5, so GoRight is chosen; offsets within 1.5 units keep RunMode.
		float time = Vector2.Distance(enemyController.mTrans.position, positionTarget) / pattern.speedChangeLane;
		float dis = currentPos.x - targetPos.x;
		if(dis < -1 * DISTANCE_CAN_MOVE_HORIZONTAL)
		{
			((AbsBossController)enemyController).aniController.GoRight(time);
		}else if(dis > DISTANCE_CAN_MOVE_HORIZONTAL)
		{
			((AbsBossController)enemyController).aniController.GoLeft(time);
		}else
		{
			((AbsBossController)enemyController).aniController.RunMode();
		}
	}

	// Check boss has go out of screen or not;
	void CheckOverZone()
	{
		// Below y -4.5 the state stops and the enemy is deactivated.
		if(enemyController.mTrans.position.y < limitedY)
		{
			isStartState = false;
			enemyController.DisactiveEnemy();
		}
	}

    public virtual void SetIndexPattern(TypePattern typePattern)
    {
		typePatternCurrent = typePattern;
		pattern = dataBossState.listPattern[typePatternCurrent];
	}

	public virtual Lane RandomLaneTarget(Lane laneCurrent)
	{
		// With one point or none there is no other lane to choose, so lane 3 is returned.
		// Otherwise the loop redraws until the lane differs, which needs at least one point on
		// another lane.
		if(pattern.listPointMove.Count <= 1)
		{
			return Lane.LANE_3;
		}
		int index = 0;
		do{
			index = Random.Range(0, pattern.listPointMove.Count);
		}while(pattern.listPointMove[index].lane == laneCurrent);

		return pattern.listPointMove[index].lane;
	}

    public virtual Lane RandomLaneTarget(Lane laneCurrent, List<Lane> laneWantMove)
    {
         // The count check reads the pattern's points, not laneWantMove. The loop then redraws
         // from laneWantMove until it finds a lane other than the current one.
         if(pattern.listPointMove.Count <= 1)
		{
			return Lane.LANE_1;
		}
		int index = 0;
		do
        {
			index = Random.Range(0, laneWantMove.Count);
		}while(laneWantMove[index] == laneCurrent);

		return laneWantMove[index];
    }
    protected float GetPosYFromLane(Lane lane)
    {
        // Returns the y of the first point on that lane, or 0 when the pattern has none.
        for(int i = 0; i < pattern.listPointMove.Count; i ++)
        {
            if(pattern.listPointMove[i].lane == lane)
            {
                return pattern.listPointMove[i].y;
            }
        }
        return 0;
    }
}
