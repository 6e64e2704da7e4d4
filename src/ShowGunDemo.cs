using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's gun preview: a demo car of the shown model fires the chosen gun set on its own
/// (the advance gun at its top level) until the preview is closed.
/// </summary>
public class ShowGunDemo : MonoBehaviour
{
    [SerializeField] private AbsVehicleDemoController vehicleDemo;
    [SerializeField] private Button btnExit;

    private GarageController controller;

    public void InitConstant(GarageController controller)
    {
        this.controller = controller;
        btnExit.onClick.AddListener(OnClickExit);
        gameObject.SetActive(false);
    }

    public void Init(int idVehicle, int indexGun)
    {
        vehicleDemo.InitConstant(idVehicle);
        vehicleDemo.idGunDemo = (IndexGunSet)indexGun;
        vehicleDemo.Init();
    }

    public void OnClickExit()
    {
        gameObject.SetActive(false);
    }
}
