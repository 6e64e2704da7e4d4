/// <summary>
/// The car's guns as shown: the side guns show while the car has them, and all guns hide during a
/// bonus level.
/// </summary>
public class VehicleUI : UnityEngine.MonoBehaviour, IVehicleUI
{
    private AbsVehicleController vehicle;

    public void Init(AbsVehicleController vehicle)
    {
        this.vehicle = vehicle;
        SetStateVehicleGun(true);
    }

    public void SetStateVehicleGun(bool isShow)
    {
        vehicle.sideGunLeft.SetActive(isShow && vehicle.infoParameterShip.IsHasExtraGun);
        vehicle.sideGunRight.SetActive(isShow && vehicle.infoParameterShip.IsHasExtraGun);
    }
}
