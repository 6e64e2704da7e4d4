using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's gun preview: a demo car of the shown model fires the chosen gun set on its own
/// (the advance gun at its top level, homing on fixed targets) until the preview is closed.
/// </summary>
public class ShowGunDemo : MonoBehaviour
{
    [SerializeField] private Button btnExit;

    private AbsVehicleDemoController vehicleDemo;
    private GarageController controller;

    public void InitConstant(GarageController controller)
    {
        this.controller = controller;
        btnExit.onClick.AddListener(OnClickExit);
        vehicleDemo = CreateVehicleDemo();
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

    /// <summary>
    /// The demo car as its prefab holds it: body, gun look, the main and side gun waves and the
    /// advance gun wave aiming at three targets above the car.
    /// </summary>
    private AbsVehicleDemoController CreateVehicleDemo()
    {
        GameObject ship = new GameObject("vehicleDemo");
        ship.transform.SetParent(transform, false);
        ship.AddComponent<PublicInfoVehicle>();
        ship.AddComponent<VehicleUI>();
        AbsVehicleDemoController vehicle = ship.AddComponent<AbsVehicleDemoController>();
        vehicle.dragonFever2Controller.gameObject.SetActive(false);

        GunWeaponController gun = new GameObject("weaponController").AddComponent<GunWeaponController>();
        gun.transform.SetParent(ship.transform, false);
        gun.listWave = new List<UbhBaseShot> { ScenePlayController.CreateWave<MainGunBulletWave>(gun.transform), ScenePlayController.CreateWave<MainGunBulletWave>(gun.transform) };
        vehicle.weaponController = gun;

        AdvanceWeaponController advance = new GameObject("weaponAdvanceController").AddComponent<AdvanceWeaponController>();
        advance.transform.SetParent(ship.transform, false);
        MainGunAdvanceDemo advanceWave = ScenePlayController.CreateWave<MainGunAdvanceDemo>(advance.transform);
        advanceWave.targets = new Transform[3];
        for (int i = 0; i < advanceWave.targets.Length; i++)
        {
            advanceWave.targets[i] = new GameObject("target" + i).transform;
            advanceWave.targets[i].SetParent(transform, false);
            advanceWave.targets[i].localPosition = new Vector3(i - 1, 5f, 0f);
        }
        advance.listWave = new List<UbhBaseShot> { advanceWave };
        vehicle.weaponAdvanceController = advance;
        return vehicle;
    }
}
