/*
 * Mirrors drone lifetimes in the gameplay HUD. InitConstant links the viewer and subscribes to the
 * gameplay manager's drone events, and each event is forwarded to the viewer by slot index: a
 * spawn shows the slot and sets its icon, an update refills its timer, and an end hides it.
 */
using DG.Tweening;
using UnityEngine;

public class UI_DroneController : AbsSceneGamePlayController, IListenObserver
{
    private UI_DroneViewer droneViewer;

    /* Func */
    public override void InitConstant()
    {
        base.InitConstant();

        droneViewer = GetComponent<UI_DroneViewer>();
        droneViewer.InitConstant(this);

        InitListenObserver();
    }
    public void InitListenObserver()
    {
        scenePlayController.evenGamePlayManager.OnDroneSpawn += OnDroneSpawn;
        scenePlayController.evenGamePlayManager.OnDroneUpdate += OnDroneUpdate;
        scenePlayController.evenGamePlayManager.OnDroneEnd += OnDroneEnd;
    }
    public void OnDroneSpawn(IdDrone idDrone, int index)
    {
        droneViewer.SetStateDrone(index, true);
        Sprite iconDrone = GetIconDrone(idDrone);
        droneViewer.SetIcon(index,iconDrone);
    }
    public void OnDroneUpdate(IdDrone idDrone, int index, float currentTime, float maxTime)
    {
        droneViewer.FillTime(index,currentTime,maxTime);
    }
    public void OnDroneEnd(IdDrone idDrone, int index)
    {
        droneViewer.SetStateDrone(index, false);
    }
    public Sprite GetIconDrone(IdDrone idDrone)
    {
        // The drone enum value is first mapped through DataConfig.HASH_ID_DRONE to get the index
        // into listDroneBigSize.
        return DataController.instance.dataResource.listDroneBigSize[DataConfig.HASH_ID_DRONE[(int)idDrone]];
    }
}
