/*
 * Caches per-frame movement amounts keyed by a base speed, so callers that share a speed can read
 * one precomputed value. Callers register speeds through the AddKey methods. Each UpdateFrame then
 * rewrites every registered entry from Time.deltaTime and the scene's game speed, and recomputes
 * the road step. Init must run first: it creates the tables, reads the road speed from
 * DataController, stores the scene controller and sets the isInit flag that UpdateFrame checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class StepMoveEnemyManager : MonoBehaviour
{
    public Dictionary<float, float> speedMove;
    public Dictionary<float, float> speedGrow;
    public Dictionary<float, float> speedGrowFastShow;
    public Dictionary<float, float> speedGrowFastDie;
    /// <summary>
    /// These key lists mirror the dictionaries' keys. The update loops walk them by index and write
    /// values back without enumerating the dictionary they are changing.
    /// </summary>
    private List<float> listKeyMove;
    private List<float> listKeyGrow;

    public Dictionary<float, float> speedItem;
    private List<float> listSpeedItem;
    public float stepRoadSpeed;
    private float roadSpeed;
    private bool isInit;
    public ScenePlayController scenePlayController;

    public virtual void Init(ScenePlayController scenePlayController)
    {
        InitSpeedEnemy();
        InitSpeedItem();

        InitRoadSpeed();

        this.scenePlayController = scenePlayController;
        isInit = true;
    }

    protected virtual void InitSpeedEnemy()
    {
        speedMove = new Dictionary<float, float>(10);
        speedGrow = new Dictionary<float, float>(10);
        speedGrowFastShow = new Dictionary<float, float>(10);
        speedGrowFastDie = new Dictionary<float, float>(10);
        listKeyMove = new List<float>(10);
        listKeyGrow = new List<float>(10);
    }

    protected virtual void InitSpeedItem()
    {
        speedItem = new Dictionary<float, float>(6);
        listSpeedItem = new List<float>(5);
    }

    protected virtual void InitRoadSpeed()
    {
        roadSpeed = DataController.instance.dataInput.speedRoad;
    }

    public void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }

        UpdateSpeedMove();
        UpdateSpeedGrow();
        UpdateSpeedItem();
        UpdateSpeedRoad();
    }

    public void UpdateSpeedMove()
    {
        for (int i = 0; i < listKeyMove.Count; i++)
        {
            // A key of 5 with deltaTime 0.02 stores 0.1, which is the distance for this frame.
            speedMove[listKeyMove[i]] = listKeyMove[i] * Time.deltaTime;
        }
    }

    public void UpdateSpeedGrow()
    {
        for (int i = 0; i < listKeyGrow.Count; i++)
        {
            // With gameSpeed 1.5 and key 0.4, this gives 1 + 0.5 × 0.4 = 1.2, then 2.4 for fast
            // show and 3.6 for fast die. At gameSpeed 1, speedGrow is 1 for every key.
            speedGrow[listKeyGrow[i]] =
                1 + (scenePlayController.gameSpeed - 1) * listKeyGrow[i];
            speedGrowFastShow[listKeyGrow[i]] = 2 * speedGrow[listKeyGrow[i]];
            speedGrowFastDie[listKeyGrow[i]] = 3 * speedGrow[listKeyGrow[i]];
        }
    }

    public void UpdateSpeedItem()
    {
        for (int i = 0; i < listSpeedItem.Count; i++)
        {
            speedItem[listSpeedItem[i]] = Time.deltaTime * listSpeedItem[i];
        }
    }

    public void UpdateSpeedRoad()
    {
        // Both speed factors multiply the step, so if either one is 0 the road step is 0.
        stepRoadSpeed = roadSpeed * Time.deltaTime * scenePlayController.gameSpeed * scenePlayController.gameSpeedWithFreezeDrone;
    }

    public void AddKeySpeedMove(float key)
    {
        // A speed that is already registered is ignored. Until the next UpdateFrame, a new entry
        // holds the key itself rather than a per-frame value.
        if (!speedMove.ContainsKey(key))
        {
            speedMove.Add(key, key);
            listKeyMove.Add(key);
        }
    }

    public void AddKeySpeedGrowMove(float key)
    {
        if (!speedGrow.ContainsKey(key))
        {
            speedGrow.Add(key, key);
            speedGrowFastShow.Add(key, key);
            speedGrowFastDie.Add(key, key);
            listKeyGrow.Add(key);
        }
    }

    public void AddKeySpeedItem(float key)
    {
        if (!speedItem.ContainsKey(key))
        {
            speedItem.Add(key, key);
            listSpeedItem.Add(key);
        }
    }
}
