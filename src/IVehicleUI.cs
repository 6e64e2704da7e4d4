/// <summary>
/// Bound to one vehicle by Init; SetStateVehicleGun shows or hides its gun display.
/// </summary>
public interface IVehicleUI
{
    void Init(AbsVehicleController vehicle);

    void SetStateVehicleGun(bool isShow);
}
