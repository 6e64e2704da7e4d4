/// <summary>
/// Status flags for one vehicle, plus a private reference to its controller. Init stores the
/// controller and sets all ten boolean flags, isDie through isFever2, to false, so calling it again
/// returns the vehicle to a cleared state.
/// </summary>
public class StateParameterVehicle
{
    public bool isDie;
    public bool isWin;
    public bool isMagnetting;
    public bool is2xCoin;
    public bool isBoosting;
    public bool isBoostingFreeze;
    public bool isPowerUp;
    public bool isAmoring;
    public bool isFever1;
    public bool isFever2;

    private AbsVehicleController shipController;

    public void Init(AbsVehicleController shipController)
    {
        this.shipController = shipController;
        isDie = false;
        isWin = false;
        isMagnetting = false;
        is2xCoin = false;
        isBoosting = false;
        isBoostingFreeze = false;
        isPowerUp = false;
        isAmoring = false;
        isFever1 = false;
        isFever2 = false;
    }
}
