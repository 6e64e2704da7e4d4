/*
 * Boss rocket attack. After a pre-launch animation and a 1.5 s wait, it fires one rocket per lane
 * entry in the wave info, cycling through the boss's gun heads; each rocket starts a delayed
 * warning that places a pooled missile-warning object over a lane. Init reads the boss, ship, lane
 * controller and rocket pattern, and fills the random lane pool. InitOverride must then supply the
 * wave info before Shoot, because the coroutines read infoUbh. Lanes come either from the info
 * list or from RandomLane, and the previously used lane is tracked across rockets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeliosRocketWave : UbhBaseShot
{
    public GameObject[] effectGuns;
    [SerializeField] AnimationClip warning;
    AbsBossController boss;
    PatternWithNumberRocket rocketShoot;
    bool isFollowingPlayer;
    Transform mTransShip;
    LaneRacingController laneRacingController;
    Vector2 tempPosWarning;
    int indexHeadGunCurrent;
    Lane laneSpawnOld;
    InfoHeliosRocketWave infoUbh; 
    private GameObject warningRocket;
    private float timeDelayReality;
    private WarningMissileBoss warningMissileBoss;
    private Lane laneWarning;

    /// <summary>
    /// Filled with the five playable lanes in Init; only RandomLane uses it.
    /// </summary>
    private List<Lane> listLaneRamdomTemp = new List<Lane>(5);
    public override void Init(UnityEngine.Object character, int index)
    {
        base.Init(character, index);
        boss = character as AbsBossController;
        mTransShip = boss.sceneController.shipController.mtrans;
        laneRacingController = boss.sceneController.laneRacingController;
        rocketShoot = (boss.dataBossMove as DataBossHelios).rockShoots;
        // Read once for the boss's pattern at Init time, so later pattern changes do not affect
        // RandomLane.
        isFollowingPlayer = rocketShoot[boss.typePattern].followingPlayer;

         tempPosWarning = Vector2.zero;
         indexHeadGunCurrent = 0;
         // OUT_LEFT is not in the random pool, so the first random pick can be any of the five
         // lanes.
         laneSpawnOld = Lane.OUT_LEFT;


        listLaneRamdomTemp.Add(Lane.LANE_1);
        listLaneRamdomTemp.Add(Lane.LANE_2);
        listLaneRamdomTemp.Add(Lane.LANE_3);
        listLaneRamdomTemp.Add(Lane.LANE_4);
        listLaneRamdomTemp.Add(Lane.LANE_5);

    }

    /// <summary>
    /// khởi tạo wave ở đây
    /// </summary>
    /// <param name="info"></param>
    /// <param name="indexPosGun"></param>
    /// <param name="boss"></param>
    public void InitOverride(InfoHeliosRocketWave info, int  indexPosGun , AbsBossHController boss = null)
    {
        infoUbh = info;
        this.boss = boss;
    }

    public override void Shoot()
    {
        if (!isInit) return;
        StartCoroutine(ShotCoroutine());
        
    }

    private IEnumerator ShotCoroutine()
    {
        m_bulletNum = 2;


        // One rocket per laneWarning entry, even when isRandomLand makes the entries' lane values
        // unused.
        int numberRocket = infoUbh.laneWarning.Count;
        (this.boss as AbsBossHController).RocketHelios_Animation();
        AudioAssistant.Shot("boss2_prelaunch");
        
        yield return Yielders.Get(1.5f);

        for (int i = 0; i < numberRocket; i++)
        {
            // Round-robin over the gun heads, wrapping after totalGun - 1. The field persists
            // between volleys, so starting from 0 with 3 guns the heads go 1, 2, 0, 1 and so on.
            indexHeadGunCurrent = (indexHeadGunCurrent == infoUbh.totalGun - 1) ? 0 : indexHeadGunCurrent + 1;
            (this.boss as AbsBossHController).RocketHelios_Effect(indexHeadGunCurrent);

            AudioAssistant.Shot("boss2_launch");
            // Each warning runs as its own coroutine, so warnings overlap; the loop only waits
            // fireRate between launches.
            StartCoroutine(SpawnWarning(infoUbh.timeDelayWaiting, infoUbh.laneWarning[i]));
            yield return Yielders.Get(infoUbh.fireRate);

        }

        // This runs right after the last launch and does not wait for the warnings to finish.
        boss.aniController.Shoot(1,2,false);

        (this.boss as AbsBossHController).OnSkillInStateAttackDone();
    }

    private IEnumerator SpawnWarning(float timeDelay , Lane _laneWarning)
    {
        // The wait is chosen so the warning ends at timeDelayWaiting. For example, a delay of 2 s
        // with a 0.5 s warning waits 1.5 s, and a warning longer than the delay starts at once.
        timeDelayReality = timeDelay - infoUbh.timeWarning;
        if(timeDelayReality < 0)
        {
            timeDelayReality = 0;
        }

        yield return Yielders.Get(timeDelayReality);

        /// random lane 
        if (!infoUbh.isRandomLand)
        {
            laneWarning = _laneWarning;
            // laneSpawnOld is updated in both branches, so the next random pick avoids the last
            // lane whatever its source.
            laneSpawnOld = laneWarning;
        }
        else
        {
            laneWarning = RandomLane(laneSpawnOld);
            laneSpawnOld = laneWarning;
        }

        warningRocket = boss.sceneController.poolManager.SpawnGameObj((int)PoolingType.WarningMissileBoss);

        // If the pool returns nothing, this rocket's warning is skipped without an error.
        if(warningRocket == null)
        {
            yield break;
        }

        warningMissileBoss = warningRocket.GetComponent<WarningMissileBoss>();

        warningRocket.SetActive(true);

        tempPosWarning.x = laneRacingController.GetPosLane(laneWarning).x;
        // Placed at the lane's x position, half a unit above the ship's yStartShoot.
        tempPosWarning.y = mTransShip.GetComponent<AbsVehicleController>().yStartShoot + 0.5f;

        warningMissileBoss.SetUpParameter(laneWarning, infoUbh.timeWarning, infoUbh.Damage, boss.dataEnemy);

        warningMissileBoss.Init(tempPosWarning);

        AudioAssistant.Shot("missile_warn");
    }

     


    /// <summary>
    /// Ham random lane phai viet ra, khai bao ngay trong class UBH, vi khi viet o ngoai thi class nay co the bi vuotj turn
    /// neu vuot lot, lam cho source ko bik toi willcollection goi
    /// </summary>
    public virtual Lane RandomLane(Lane laneSpawnOld)
    {
        Lane newLane;
        if (isFollowingPlayer)
        {
            // Uses the lane under the ship's current x position, which can repeat the previous
            // lane.
            newLane = (Lane)boss.sceneController.detechWhereCol.DetectWhereLane(boss.sceneController.shipController.mtrans.position.x);
        }
        else
        {
            // Draws again until the lane differs from the previous one. For example, after LANE_3
            // there are four possible results, since Random.Range with ints excludes the upper
            // bound.
            do
            {
                newLane = listLaneRamdomTemp[Random.Range(0, listLaneRamdomTemp.Count)];
            } while (newLane == laneSpawnOld);
        }
        return newLane;
    }
}
