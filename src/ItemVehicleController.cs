using UnityEngine;

/// <summary>
/// The car's pickups: a collected item is handled and hidden; the nitro booster makes the car
/// immune for its duration. The other pickup effects join with the pickups.
/// </summary>
public class ItemVehicleController : MonoBehaviour
{
    private AbsVehicleController vehicle;
    private float timeBooster;

    public void Init(AbsVehicleController vehicle)
    {
        this.vehicle = vehicle;
    }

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
    }

    public void AddItem(int id, AbsItemInGame item)
    {
        item.HandleItemCollection();
        item.Die();
    }

    public void ActiveBooster(float duration)
    {
        timeBooster = duration;
        vehicle.stateParameterShip.isBoosting = true;
    }

    public void DeactiveBooster()
    {
        timeBooster = 0f;
        vehicle.stateParameterShip.isBoosting = false;
    }

    public bool HaveItemCountDown()
    {
        return timeBooster > 0f;
    }
}
