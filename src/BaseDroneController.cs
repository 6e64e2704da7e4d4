/*
 * Runs the life of a pooled drone. InitConstant caches components and the pool, and Init, run at
 * each spawn, loads parameters and starts the death timer. UpdateFrame does nothing until Init has
 * run; after that it follows the slot given by SetParentPos, shoots and counts down. When time
 * runs out, Die deactivates the object, whose OnDisable hands it back to its pool, and frees the
 * slot. Spawn, per-frame and end events go to the scene's game-play manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseDroneController : MonoBehaviour
{
    public int id;
    public int indexDrone;    
    public InforParameterDrone inforParameterDrone;

    public PublicInforDrone publicInfor;   

    public AbsWeaponController weaponController;

    protected ObjectPoolManager poolManager;
    public Transform transf { get; set; }
    public GameObject gameObj { get; set; }

    public ScenePlayController scenePlayController;

    protected float counterToDie;

    DronePositionState positionSlot;
    protected bool isInit = false, isInitConstant = false;

    const float speedFolowwer = 16;

    public virtual void InitConstant(int id, ObjectPoolManager pool)
    {
        this.id = id;
        isInitConstant = true;
        transf = transform;
        poolManager = pool;
        gameObj = gameObject;
        publicInfor = gameObj.GetComponent<PublicInforDrone>();

        inforParameterDrone = new InforParameterDrone();
    }


    public virtual void Init(ScenePlayController scenePlayController, int levelBullet, int index, ShopDataDrone dataDrone)
    {
        this.scenePlayController = scenePlayController;
        indexDrone = index;

        inforParameterDrone.Init(this,levelBullet, dataDrone);
        inforParameterDrone.levelMainGun = levelBullet;
        publicInfor.Init(this);

        // Read after inforParameterDrone.Init so the timer starts from this spawn's timeToDie.
        counterToDie = inforParameterDrone.timeToDie;

        OnDroneEnable();
        PlaySound();
        scenePlayController.evenGamePlayManager.OnDroneSpawn?.Invoke((IdDrone)id, indexDrone);
        isInit = true;
    }

    public virtual void PlaySound()
    {

    }

    protected virtual void OnDroneEnable()
    {

    }

    protected virtual void OnDroneDisable()
    {

    }

    public virtual void Shoot()
    {

    }

    public void SetParentPos(DronePositionState slot)
    {
        positionSlot = slot;
        slot.isBeUsing = true;
        slot.typeDrone = (IdDrone)id;
        transf.localPosition = Vector3.zero;
    }

    protected virtual void MoveToPlayer()
    {
        if (positionSlot == null)
        {
            return;
        }
        // Moves a fixed fraction of the remaining gap each frame: at 60 frames per second 16/60 is
        // about 0.27, so the drone eases in rather than snapping.
        transf.position = Vector3.Lerp(transf.position, positionSlot.transf.position, speedFolowwer * Time.deltaTime);
    }

    public virtual void UpdateFrame()
    {
        if (!isInit)
        {
            return;
        }
        MoveToPlayer();
        Shoot();
        UpdateDestroy();
        // Still raised on the frame Die ran, with counterToDie at zero or below.
        scenePlayController.evenGamePlayManager.OnDroneUpdate?.Invoke((IdDrone)id, indexDrone, counterToDie, inforParameterDrone.timeToDie);
    }

    protected virtual void UpdateDestroy()
    {
        counterToDie -= Time.deltaTime;
        if (counterToDie <= 0)
        {
            Die();
        }
    }

    public void ForceDestroy()
    {
        // Death happens on the next UpdateFrame, and only if the drone is initialized.
        counterToDie = 0;
    }

    /// <summary>
    /// SetParentPos must have run first, because positionSlot is used here without a check.
    /// </summary>
    public virtual void Die()
    {
        OnDroneDisable();
        ScenePlayController.instance.listDroneController.Remove(this);
        transf.SetParent(null, false);
        // Deactivating fires OnDisable while isInit is still true, which stores the drone in its
        // pool; clearing isInit before this line would skip the pooling.
        gameObj.SetActive(false);
        positionSlot.isBeUsing = false;
        scenePlayController.evenGamePlayManager.OnDroneEnd?.Invoke((IdDrone)id, indexDrone);
        isInit = false;
    }

    public virtual void ResetPosition(int index)
    {

    }

    private void OnDisable()
    {
        // Skips pooling for drones never initialized or already stored by Die, so a drone is not
        // stored twice.
        if (!isInit)
        {
            return;
        }

        poolManager.dicPoolDrones[id].Store(this);
    }

    public virtual void OnTriggerEnter2D(Collider2D collision)
    {
    
    }

    public virtual void OnColliderEnemy(Collider2D collision)
    {
     
    }
}
