using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car's muzzle points: each gun wave (by its index) gets eleven slots, 0 to 5 for even bullet
/// counts and 6 to 10 centred for odd ones, spread 0.25 apart across the car's nose.
/// </summary>
public class PublicInfoVehicle : MonoBehaviour
{
    private const int NUMBER_POS_BULLET = 11;
    private const float DISTANCE_POS_BULLET = 0.25f;

    private AbsVehicleController vehicle;
    private int droneNumber;
    private readonly Dictionary<int, List<Transform>> dicPosBullet = new Dictionary<int, List<Transform>>();

    public void Init(AbsVehicleController vehicle)
    {
        this.vehicle = vehicle;
        // The garage's demo car runs without a scene, and so without drones.
        if (vehicle.scenePlayController == null) return;
        vehicle.scenePlayController.evenGamePlayManager.OnDroneSpawn += (idDrone, slot) => droneNumber++;
        vehicle.scenePlayController.evenGamePlayManager.OnDroneEnd += (idDrone, slot) => droneNumber--;
    }

    public List<Transform> GetListPosBullet(int index)
    {
        if (!dicPosBullet.ContainsKey(index))
        {
            List<Transform> listPos = new List<Transform>();
            for (int i = 0; i < NUMBER_POS_BULLET; i++)
            {
                // Slots 0 to 5 sit at -0.625 .. 0.625, slots 6 to 10 at -0.5 .. 0.5.
                float x = i < 6 ? (i - 2.5f) * DISTANCE_POS_BULLET : (i - 8) * DISTANCE_POS_BULLET;
                Transform pos = new GameObject("posBullet" + index + "_" + i).transform;
                pos.SetParent(transform, false);
                pos.localPosition = new Vector3(x, 0.8f, 0f);
                listPos.Add(pos);
            }
            dicPosBullet.Add(index, listPos);
        }
        return dicPosBullet[index];
    }

    public int GetDroneNumber()
    {
        return droneNumber;
    }
}
