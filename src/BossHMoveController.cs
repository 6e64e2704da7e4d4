/*
 * Moves an H-type boss in one of two modes: a fixed loop chosen in the boss's attack info, or
 * per-state orders given through ActiveMoveInState. In either mode the path is a straight move to
 * a lane point or a path around an ellipse. UpdateMove must be called every frame and does nothing
 * until boss.isCanRunAttack is true. Both modes share speedMove, posDestination and the ellipse
 * fields, so whichever set them last decides the motion.
 */
using UnityEngine;
using CnControls;
using UnityEngine.Events;

public class BossHMoveController : MonoBehaviour 
{
	private InfoMoveInState infoMove;
	private AbsBossHController boss;
	private float speedMove;

	private bool isMoveLoop;

    private TypeMoveBossH typeMoveLoop;

    #region Move point
	private Vector3 posDestination;
    private int currentIndexMoveToPoint;
    #endregion

    #region Move elip

    private Vector3 centerElip;
    private Vector3 posAxisHorizontal_X_Right;
    private Vector3 posAxisHorizontal_X_Left;
    private float axisHorizontal = 1;
    private float axisVertical = 1;
    private float alpha;

    #endregion
    public void Init(AbsBossHController boss)
	{
		this.boss = boss;
		// Loop
		isMoveLoop = boss.infoAttack.isMoveLoop;
		// The loop setup is handed to Helper.StartAction together with a check that returns
		// boss.isCanRunAttack.
		if(isMoveLoop)
		{
			StartCoroutine(Helper.StartAction( () =>{
				typeMoveLoop = boss.infoAttack.typeMoveLoop;
                switch(typeMoveLoop)
                {
                    case TypeMoveBossH.MoveToPoint:
                    // InitMoveToPoint reads infoMove, which only ActiveMoveInState assigns; until
                    // then the loop has no point to go to.
                    if (infoMove != null)
                    {
                        InitMoveToPoint();
                    }
                    break;

                    case TypeMoveBossH.MoveElip:
                    // Ellipse loops take their speed from moveEllipse. Point loops keep the
                    // speedMove set by ActiveMoveInState.
                    speedMove = boss.infoAttack.moveEllipse.speed;
                    InitElip();
                    break;
                }
			},() =>
			{
				return boss.isCanRunAttack;
			}));
		}
	}

	// Move in state
	public void ActiveMoveInState(InfoMoveInState infoMove)
	{
        this.infoMove = infoMove;
        currentIndexMoveToPoint = 0;
        // speedMove is read before InitMoveToPoint runs, because SetUpAniState divides by it.
        speedMove = infoMove.speedMove;
        switch(this.infoMove.typeMove)
        {
            case TypeMoveBossH.MoveToPoint:
            InitMoveToPoint();
            break;

            case TypeMoveBossH.MoveElip:
            InitElip();
            break;
        }
	}

	public void UpdateMove()
	{
		if(!boss.isCanRunAttack)
		{
			return;
		}

		if (isMoveLoop)
		{
			UpdateMoveLoop();
		}
		else
		{
			UpdateMoveInState();
		}
	}

    #region Move in state 
    void UpdateMoveInState()
    {
        if (infoMove != null)
        {
            switch(infoMove.typeMove)
            {
                case TypeMoveBossH.MoveToPoint:
                MoveToPointHandle();
                break;

                case TypeMoveBossH.MoveElip:
                UpdateMoveElip();
                break;
            }
        }
    }
    #endregion

    #region  Move in loop
    void UpdateMoveLoop()
    {
        switch(typeMoveLoop)
        {
             case TypeMoveBossH.MoveToPoint:
            MoveToPointHandle();
            break;

            case TypeMoveBossH.MoveElip:
            UpdateMoveElip();
            break;
        }
    }
	void SetUpAniState(Vector3 currentPos, Vector3 targetPos)
	{
		// Vector2.Distance ignores z. Example: a distance of 3 at speedMove 1.5 gives 2 s for the
		// walk animation. Equal x values pick RunMode, and speedMove must be nonzero for a finite
		// time.
		float distance = Vector2.Distance(currentPos, targetPos);
		float time = distance / speedMove;
		if(currentPos.x < targetPos.x)
		{
			boss.aniController.GoRight(time);
		}else if(currentPos.x > targetPos.x)
		{
			boss.aniController.GoLeft(time);
		}else
		{
			boss.aniController.RunMode();
		}
	}
    #endregion

    #region Move point
	void InitMoveToPoint()
	{
		// The destination's y comes from the move data and its x from the lane's position, so the
		// boss ends on the lane's x.
		posDestination.y = infoMove.moveToPoint.posMove.y;
		posDestination.x = boss.sceneController.laneRacingController.GetPosLane(infoMove.moveToPoint.posMove.lane).x;

		SetUpAniState(this.transform.position, posDestination);
	}

	void MoveToPointHandle()
	{
		// MoveTowards steps speedMove units per second and stops exactly on posDestination without
		// overshooting.
		transform.position = Vector3.MoveTowards(transform.position, posDestination, speedMove * Time.deltaTime);
	}
    #endregion

    #region elip
    public virtual void InitElip()
    {
        // The centre keeps the current x. Its y is the point Helper.GetPointDistanceFromObject
        // gives for half the vertical axis downward from the boss.
        centerElip = new Vector3(transform.position.x, Helper.GetPointDistanceFromObject(axisVertical * 0.5f, Vector2.down, transform.position).y);

        posAxisHorizontal_X_Left = Helper.GetPointDistanceFromObject(axisHorizontal* 0.5f, Vector2.left, centerElip);
        posAxisHorizontal_X_Right = Helper.GetPointDistanceFromObject(axisHorizontal* 0.5f, Vector2.right, centerElip);
        alpha = Mathf.PI/2; // alpha = PI/2 => alpha = bien "t" trong he toan chung me, no dai dien cho goc dau tien 
    }

    private void UpdateMoveElip()
    {
        // With alpha starting at PI/2, cos is 0 and sin is 1, so the first position is straight
        // above the centre by half the vertical axis. With the default axis of 1, that is half a
        // unit up.
        float x = centerElip.x + axisHorizontal * 0.5f * Mathf.Cos(alpha);
        float y = centerElip.y + axisVertical * 0.5f * Mathf.Sin(alpha);

        // z is forced to 0. alpha then grows by speedMove radians per second, so one lap takes
        // 2π/speedMove seconds, about 6.3 s at speed 1.
        this.gameObject.transform.position = new Vector3(x, y, 0);
        // update alpha
        alpha += speedMove * Time.deltaTime;

    }
    #endregion
}
