/*
 * Timed effects are kept as seconds-left counters that UpdateInfoItem lowers; the owner must call
 * it each frame. AddItem sets a counter and the matching flags on the vehicle's
 * stateParameterShip. Expiry clears those flags. Init must run first, since every method reads the
 * vehicle.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car's pickups: a collected item is handled, then its effect is applied by its id (nitro
/// booster, magnet, armour, health pack, a drone in a free slot, a fever level, double score, one
/// more main gun bullet), each effect counting down its duration from the pickup data; then the
/// item is hidden.
/// </summary>
public class ItemVehicleController : MonoBehaviour
{
    /// <summary>
    /// Maps effect ids to their objects; SetEffect skips an id that has no entry.
    /// </summary>
    public EffectVehicle effectVehicle;

    private AbsVehicleController vehicle;
    /// <summary>
    /// Seconds left for each effect; 0 or less means off. A repeat pickup resets the counter to the
    /// full time rather than adding to it.
    /// </summary>
    private float timeBooster;
    private float timeMagnet;
    private float timeAmor;
    private float timeFever;
    private float timeRepBoost;
    private float timePowerUp;

    public void Init(AbsVehicleController vehicle)
    {
        this.vehicle = vehicle;
    }

    /// <summary>
    /// Each counter ticks only while positive, so its expiry branch runs once, in the frame it
    /// crosses zero. Example: timeMagnet 0.01 with deltaTime 0.016 drops to -0.006, the magnet
    /// turns off, and later frames skip it.
    /// </summary>
    public void UpdateInfoItem()
    {
        if (timeBooster > 0f)
        {
            timeBooster -= Time.deltaTime;
            if (timeBooster <= 0f)
            {
                DeactiveBooster();
            }
        }
        if (timeMagnet > 0f)
        {
            timeMagnet -= Time.deltaTime;
            if (timeMagnet <= 0f)
            {
                vehicle.stateParameterShip.isMagnetting = false;
                SetEffect(IdEffectVehicle.FX_MAGNET, false);
            }
        }
        if (timeAmor > 0f)
        {
            timeAmor -= Time.deltaTime;
            if (timeAmor <= 0f)
            {
                vehicle.stateParameterShip.isAmoring = false;
                // All armour is removed when the time is up, not just what is left. The UI is told
                // 0 of 0.
                vehicle.infoParameterShip.amor = 0f;
                vehicle.infoParameterShip.amorMax = 0f;
                vehicle.scenePlayController.evenGamePlayManager.OnPlayerAmorChange(0f, 0f);
                SetEffect(IdEffectVehicle.FX_SHIELD, false);
            }
        }
        if (timeFever > 0f)
        {
            timeFever -= Time.deltaTime;
            if (timeFever <= 0f)
            {
                EndFever();
            }
        }
        if (timeRepBoost > 0f)
        {
            timeRepBoost -= Time.deltaTime;
            if (timeRepBoost <= 0f)
            {
                vehicle.stateParameterShip.is2xCoin = false;
                vehicle.scenePlayController.evenGamePlayManager.OnDeActiveRepBoost();
            }
        }
        if (timePowerUp > 0f)
        {
            timePowerUp -= Time.deltaTime;
            if (timePowerUp <= 0f)
            {
                vehicle.stateParameterShip.isPowerUp = false;
                // Takes back the extra main-gun bullet given on pickup.
                vehicle.infoParameterShip.bulletBonus = 0;
            }
        }
    }

    public void AddItem(int id, AbsItemInGame item)
    {
        // The item's collection is handled before its effect; Die comes after the switch, so an id
        // with no case is still used up.
        item.HandleItemCollection();
        InfoParameterVehicle info = vehicle.infoParameterShip;
        switch ((IdItemInGame)id)
        {
            case IdItemInGame.BOOSTER_NITRO:
                ActiveBooster(info.maxTimeNitro);
                break;
            case IdItemInGame.MAGNET:
                ActiveMagnet(info.maxTimeMagnet);
                break;
            case IdItemInGame.HP:
                // A negative damage heals by healthPack; false keeps the car from dropping an
                // item.
                vehicle.HP(-info.healthPack, false);
                break;
            case IdItemInGame.DRONE:
                SpawnDrone();
                break;
            case IdItemInGame.FEVER:
                StartFever();
                break;
            case IdItemInGame.DOUBLE_COIN:
                // Double coin has no car effect object, only the flag and the scene event.
                timeRepBoost = info.maxTimeRepBoost;
                vehicle.stateParameterShip.is2xCoin = true;
                vehicle.scenePlayController.evenGamePlayManager.OnActiveRepBoost();
                break;
            case IdItemInGame.POWER_UP:
                timePowerUp = info.maxTimePowerUp;
                vehicle.stateParameterShip.isPowerUp = true;
                // Set to 1 rather than added, so a second pickup only restarts the timer.
                info.bulletBonus = 1;
                break;
        }
        item.Die();
    }

    public void ActiveBooster(float duration)
    {
        timeBooster = duration;
        vehicle.stateParameterShip.isBoosting = true;
        SetEffect(IdEffectVehicle.FX_NITRO, true);
    }

    public void DeactiveBooster()
    {
        // Zeroing the counter keeps UpdateInfoItem from calling this again when it is called
        // early.
        timeBooster = 0f;
        vehicle.stateParameterShip.isBoosting = false;
        SetEffect(IdEffectVehicle.FX_NITRO, false);
    }

    /// <summary>
    /// Items already on the road and those dropped later fly to the car until the time is up.
    /// </summary>
    public void ActiveMagnet(float duration)
    {
        timeMagnet = duration;
        vehicle.stateParameterShip.isMagnetting = true;
        List<AbsItemInGame> listItem = vehicle.scenePlayController.listItem;
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].moveLikeMagnet = true;
        }
        SetEffect(IdEffectVehicle.FX_MAGNET, true);
    }

    /// <summary>
    /// Armour of the given amount that absorbs damage first, taken back when the time is up.
    /// </summary>
    public void ActiveAmor(float amor, float duration)
    {
        timeAmor = duration;
        vehicle.stateParameterShip.isAmoring = true;
        vehicle.infoParameterShip.AddAmor(amor);
        SetEffect(IdEffectVehicle.FX_SHIELD, true);
    }

    public bool HaveItemCountDown()
    {
        // Only booster, magnet and fever count; armour, double-coin and power-up counters are not
        // checked.
        return timeBooster > 0f || timeMagnet > 0f || timeFever > 0f;
    }

    /// <summary>
    /// A drone for the first free slot around the car.
    /// </summary>
    private void SpawnDrone()
    {
        ScenePlayController scene = vehicle.scenePlayController;
        // The first slot in list order whose isBeUsing is false.
        DronePositionState slot = scene.listDronePosition.Find(pos => !pos.isBeUsing);
        // With every slot in use or no drone owned, nothing spawns, but the item is still used up.
        if (slot != null && DataController.instance.UserProfile.dataPlayer.listDroneInventory.Count > 0)
        {
            scene.droneSpawnController.RequestSpawnDrone(slot);
        }
    }

    /// <summary>
    /// The fever level the fever spawner picks runs for its pickup's duration.
    /// </summary>
    private void StartFever()
    {
        ScenePlayController scene = vehicle.scenePlayController;
        IdBonusLevel idBonusLevel = scene.feverSpawnController.RequestSpawn();
        vehicle.infoParameterShip.bonusLevelCurrent = idBonusLevel;
        vehicle.stateParameterShip.isFever1 = idBonusLevel == IdBonusLevel.FEVER1;
        vehicle.stateParameterShip.isFever2 = idBonusLevel == IdBonusLevel.FEVER2;
        // Any level other than FEVER1 gets the FEVER2 duration. Example: FEVER2 sets isFever2 and
        // maxTimeFever2 seconds.
        timeFever = idBonusLevel == IdBonusLevel.FEVER1 ? vehicle.infoParameterShip.maxTimeFever1 : vehicle.infoParameterShip.maxTimeFever2;
        scene.evenGamePlayManager.OnStartBonusLevel(idBonusLevel);
    }

    private void EndFever()
    {
        timeFever = 0f;
        // The level saved by StartFever, so the end event names the same level that started.
        IdBonusLevel idBonusLevel = vehicle.infoParameterShip.bonusLevelCurrent;
        vehicle.stateParameterShip.isFever1 = false;
        vehicle.stateParameterShip.isFever2 = false;
        vehicle.scenePlayController.evenGamePlayManager.OnEndBonusLevel(idBonusLevel);
    }

    private void SetEffect(IdEffectVehicle idEffect, bool state)
    {
        if (effectVehicle.fxVehicle.ContainsKey(idEffect))
        {
            effectVehicle.fxVehicle[idEffect].SetActive(state);
        }
    }
}
