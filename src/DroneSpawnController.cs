/*
 * Spawns drones into position slots using an algorithm chosen at Init. The tutorial's first step
 * uses SpawnDroneAlgorithm2, and all other cases use SpawnDroneAlgorithm1, so Init must come
 * before any spawn request. Each spawned drone comes from the pool, follows its slot transform,
 * and is added to scenePlayController.listDroneController. It is then set up with the player's
 * stored level and its config entry. The same list drives repositioning and bulk destruction.
 */
using UnityEngine;

public class DroneSpawnController : MonoBehaviour
{
    [HideInInspector]
    public ScenePlayController scenePlayController;
    private ISpawnDroneAlgorithm spawnDroneAlgorithm;

    public void Init(ScenePlayController scenePlayController)
    {
        this.scenePlayController = scenePlayController;

        SetUpSpawnAlgorithm();
    }

    public void RequestSpawnDrone(DronePositionState posSpawn)
    {
        SpawnDrone(posSpawn);
    }

    void SpawnDrone(DronePositionState posStart)
    {
        int idDrone = (int)spawnDroneAlgorithm.SpawnDrone();

        // A zoom result is swapped for freeze whenever a freeze drone is already in the list.
        if(idDrone  == (int)IdDrone.DRONE_ZOOM && HaveDrone(IdDrone.DRONE_FREEZE))
        {
            idDrone = (int)IdDrone.DRONE_FREEZE;
        }
        var drone = scenePlayController.poolManager.SpawnDrone(idDrone);
        // HASH_ID_DRONE maps the drone id to its index in listDataDrone.
        int indexDrone = DataConfig.HASH_ID_DRONE[idDrone];

        drone.SetParentPos(posStart);
        // The drone is added to the list before its Init runs, so HaveDrone already sees it during
        // Init.
        scenePlayController.listDroneController.Add(drone);
        DroneInventory dataInventoryDrone = DataController.instance.UserProfile.GetDataDrone(idDrone);
        drone.Init(scenePlayController, dataInventoryDrone.level, posStart.index, DataController.instance.dataInput.listDataDrone[indexDrone]);
    }

    private bool HaveDrone(IdDrone idDrone)
    {
        var list = scenePlayController.listDroneController;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == (int)idDrone) return true;
        }
        return false;
    }


    public void ResetPositionDrone()
    {
        for (int i = 0; i < scenePlayController.listDroneController.Count; i++)
        {
            // Each drone's position index is reassigned from its current place in the list.
            scenePlayController.listDroneController[i].ResetPosition(i);
        }
    }

    public void DestroyAllDrone()
    {
        for (int i = 0; i < scenePlayController.listDroneController.Count; i++)
        {
            scenePlayController.listDroneController[i].ForceDestroy();
        }
    }
    public void SetUpSpawnAlgorithm()
    {
        if (MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            spawnDroneAlgorithm = new SpawnDroneAlgorithm2();
        }
        else
        {
             spawnDroneAlgorithm = new SpawnDroneAlgorithm1();
        }
        spawnDroneAlgorithm.Init(this);
    }
}
