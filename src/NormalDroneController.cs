/*
 * Drone that fires its weapon on a timer: Shoot adds the frame time and fires once the total
 * passes distTimeShoot. InitConstant passes the drone to its weapon controller so that the waves
 * are bound to it.
 */
using UnityEngine;

public class NormalDroneController : BaseDroneController
{
    private float tempTimeCount;

    public override void InitConstant(int id, ObjectPoolManager pool)
    {
        base.InitConstant(id, pool);
        weaponController.InitBullet(this);
    }

    public override void UpdateFrame()
    {
        base.UpdateFrame();
    }


    public override void Shoot()
    {
        tempTimeCount += Time.deltaTime;
        if(tempTimeCount > inforParameterDrone.distTimeShoot)
        {
            // Resetting to zero drops any overshoot, so each interval starts fresh.
            tempTimeCount = 0;
            weaponController.Shoot();
        }
    }
}
