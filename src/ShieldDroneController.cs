/*
 * A drone that spins a RotateItem each frame. When enabled, it calls ActiveAmor on the player ship
 * with 200 and the drone's timeToDie.
 */
using UnityEngine;

public class ShieldDroneController : BaseDroneController
{
    [SerializeField]
    private RotateItem rotateItem;

	public override void InitConstant(int id, ObjectPoolManager pool) { 
		base.InitConstant(id, pool);
        rotateItem.Init();
    }
    
    public override void UpdateFrame() { 
		base.UpdateFrame();
        rotateItem.Rotate();
    }

    protected override void OnDroneEnable() { 
		base.OnDroneEnable();
        ScenePlayController.instance.shipController.itemVehicleController.ActiveAmor(200f, inforParameterDrone.timeToDie);
    }

    protected override void OnDroneDisable() { 
		base.OnDroneDisable();
    }
}
