using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car's muzzle points: each gun wave (by its index) gets eleven slots, 0 to 5 for even bullet
/// counts and 6 to 10 for odd ones, spread 0.25 apart and centred on its gun: the car's nose, or
/// its left and right side for the side guns (waves 1 and 2).
/// </summary>
public class PublicInfoVehicle : MonoBehaviour
{
    private const int NUMBER_POS_BULLET = 11;
    private const float DISTANCE_POS_BULLET = 0.25f;
    private const float DISTANCE_SIDE_GUN = 0.5f;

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
                // Slots 0 to 5 sit in pairs at -+0.125, -+0.375, -+0.625; slot 6 at the centre and 7 to 10
                // in pairs at -+0.25, -+0.5, so the first n slots of either row are centred on the gun.
                float x = i < 6 ? (i / 2 + 0.5f) * DISTANCE_POS_BULLET : (i - 5) / 2 * DISTANCE_POS_BULLET;
                x = (i < 6) == (i % 2 == 0) ? -x : x;
                x += index == 1 ? -DISTANCE_SIDE_GUN : index == 2 ? DISTANCE_SIDE_GUN : 0f;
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
