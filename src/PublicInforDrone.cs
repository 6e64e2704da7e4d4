using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A drone's muzzle points: 0 to 3 in a row across its nose, 4 to 6 centred with 4 in the middle.
/// </summary>
public class PublicInforDrone : MonoBehaviour
{
    private const int NUMBER_POINT_ATTACK = 7;
    private const float DISTANCE_POINT_ATTACK = 0.2f;

    public List<Transform> listTransPointAttack;

    private BaseDroneController drone;

    public void Init(BaseDroneController drone)
    {
        this.drone = drone;
    }

    /// <summary>
    /// The points are there before the weapon's waves read them in InitConstant.
    /// </summary>
    private void Awake()
    {
        listTransPointAttack = new List<Transform>();
        for (int i = 0; i < NUMBER_POINT_ATTACK; i++)
        {
            float x = i < 4 ? (i - 1.5f) * DISTANCE_POINT_ATTACK : (i == 4 ? 0f : (i == 5 ? -1f : 1f) * DISTANCE_POINT_ATTACK);
            Transform point = new GameObject("pointAttack" + i).transform;
            point.SetParent(transform, false);
            point.localPosition = new Vector3(x, 0.3f, 0f);
            listTransPointAttack.Add(point);
        }
    }
}
