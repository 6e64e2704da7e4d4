using UnityEngine;

/// <summary>
/// A boss missile's warning on a lane at the car's row: the warning shows for timeWarning, then
/// the missile strikes the lane (the barricade), hurting the car if it is still in that lane.
/// </summary>
public class WarningMissileBoss : AbsWarningMissile
{
    private const float TIME_STRIKE = 0.5f;
    private const float HALF_LANE_WIDTH = 0.5f;
    private Lane lane;
    private float timeWarning;
    private float damage;
    private DataEnemy dataEnemy;
    private float timeCount;
    private bool isStrike;

    public override void InitFisrt(int id, ObjectPoolManager poolManage)
    {
        base.InitFisrt(id, poolManage);
        warning = new GameObject("warning");
        warning.transform.SetParent(mTrans, false);
        roadBarricade = new GameObject("roadBarricade");
        roadBarricade.transform.SetParent(mTrans, false);
    }

    public void SetUpParameter(Lane lane, float timeWarning, float damage, DataEnemy dataEnemy)
    {
        this.lane = lane;
        this.timeWarning = timeWarning;
        this.damage = damage;
        this.dataEnemy = dataEnemy;
    }

    public void Init(Vector2 posStart)
    {
        base.Init(posStart);
        Init();
        timeCount = 0f;
        isStrike = false;
    }

    public override void Update()
    {
        timeCount += Time.deltaTime;
        if (!isStrike && timeCount >= timeWarning)
        {
            isStrike = true;
            warning.SetActive(false);
            roadBarricade.SetActive(true);
            AudioAssistant.Shot("explode");
            AbsVehicleController ship = scenePlayController.shipController;
            if (Mathf.Abs(ship.transform.position.x - mTrans.position.x) < HALF_LANE_WIDTH)
            {
                ship.HP(damage);
            }
        }
        else if (isStrike && timeCount >= timeWarning + TIME_STRIKE)
        {
            mObj.SetActive(false);
        }
    }
}
