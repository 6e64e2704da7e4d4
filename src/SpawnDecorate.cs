/*
 * Spawns pooled decorations over time: UpdateFrame, called from outside each frame, adds up
 * elapsed time and spawns one decoration each time that total passes a random delay. Bonus-level
 * events pause spawning, and FEVER2 also hides existing decorations. Spawning resumes with the
 * timer reset when the bonus ends. Init must run before UpdateFrame.
 */
using System;
using UnityEngine;

public class SpawnDecorate : MonoBehaviour, ISpawnDecorate
{
    #region FIELD
    private ScenePlayController scenePlayController;

    private ObjectPoolManager poolManager;

    private TypeZone typeZone;

    [SerializeField]
    private Transform edgeLeft;

    [SerializeField]
    private Transform edgeRight;

    [SerializeField]
    private Transform mid;

    private bool canSpawn;

    [SerializeField]
    private int timeDelayMinDecorater = 5;

    [SerializeField]
    private int timeDelayMaxDecorater = 8;

    private int i_TimeDelay;

    private float f_TempTimeCount;
    #endregion

    #region FUNCTION
    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;
        poolManager = scenePlayController.poolManager;
        typeZone = DataController.instance.UserProfile.levelBossData.typeZone;
        // The integer Range excludes its maximum, so the default delay is 5, 6 or 7 seconds.
        i_TimeDelay = UnityEngine.Random.Range(timeDelayMinDecorater, timeDelayMaxDecorater);
        canSpawn = true;
        AddListener();
    }

    public void AddListener()
    {
        scenePlayController.evenGamePlayManager.OnStartBonusLevel += StartBonusLevel;
        scenePlayController.evenGamePlayManager.OnEndBonusLevel += EndBonusLevel;
    }

    public void UpdateFrame()
    {
        if (!canSpawn)
        {
            return;
        }
        f_TempTimeCount += Time.deltaTime;
        // The timer resets to 0 and drops any overshoot, even when Spawn is skipped because of a
        // trap or the id 8 rule.
        if (f_TempTimeCount > i_TimeDelay)
        {
            Spawn();
            i_TimeDelay = UnityEngine.Random.Range(timeDelayMinDecorater, timeDelayMaxDecorater);
            f_TempTimeCount = 0f;
        }
    }

    private void StartBonusLevel(IdBonusLevel idBonusLevel)
    {
        canSpawn = false;
        if (idBonusLevel == IdBonusLevel.FEVER2)
        {
            DeleteDecorate();
        }
    }

    private void EndBonusLevel(IdBonusLevel idBonusLevel)
    {
        canSpawn = true;
        // Only the counter is reset, so after a bonus the next spawn waits the full delay that was
        // already rolled.
        f_TempTimeCount = 0f;
    }

    public void Spawn()
    {
        Vector3 posSpawn = Vector3.zero;
        // No decoration spawns while any tracked enemy has the Trap tag.
        if (CheckHaveTrap())
        {
            return;
        }
        // Ids run from 0 to 8. Id 8 is dropped while either fever state is on or a POWER_UP item
        // is held.
        int idDecorate = UnityEngine.Random.Range(0, 9);
        if (idDecorate == 8)
        {
            if (scenePlayController.shipController.stateParameterShip.isFever1
                || scenePlayController.shipController.stateParameterShip.isFever2
                || scenePlayController.itemController.GetNumberItemCurrent((int)IdItemInGame.POWER_UP) > 0)
            {
                return;
            }
        }
        AbsDecorateController decorate = poolManager.SpawnDecorate(idDecorate, typeZone);
        // The pooled decoration picks its own edge; any other edge value leaves posSpawn at the
        // origin.
        switch (decorate.edgeSpawn)
        {
            case EDGE_SPAWN.EDGE_LEFT:
                posSpawn = edgeLeft.position;
                break;
            case EDGE_SPAWN.EDGE_RIGHT:
                posSpawn = edgeRight.position;
                break;
            case EDGE_SPAWN.MID:
                posSpawn = mid.position;
                break;
        }
        decorate.Init(scenePlayController, posSpawn);
        scenePlayController.listDecorate.Add(decorate);
        decorate.gameObject.SetActive(true);
    }

    private bool CheckHaveTrap()
    {
        for (int i = 0; i < scenePlayController.listEnemyController.Count; i++)
        {
            if (scenePlayController.listEnemyController[i].gameObject.CompareTag("Trap"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decorations are only deactivated and stay in listDecorate.
    /// </summary>
    public void DeleteDecorate()
    {
        for (int i = 0; i < scenePlayController.listDecorate.Count; i++)
        {
            scenePlayController.listDecorate[i].gameObject.SetActive(false);
        }
    }
    #endregion
}
