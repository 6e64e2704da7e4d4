/*
 * Measures how long a vehicle spends in each of three lanes. It compares the vehicle's collider
 * half-width against two road dividers. Detect adds the frame time to one lane each call.
 * UpdateDataJob then reports whole seconds per lane to the job events and clears the totals. Init
 * must run before either method.
 */
using UnityEngine;

public class DetectWhereLane : MonoBehaviour
{
    Transform mTrans;
    AbsVehicleController vehicleController;

    float[] listPositionLane;
    float widthVehicle;

    float timeMidLane;
    float timeRightLane;
    float timeLeftLane;


    public void Init(AbsVehicleController vehicleController)
    {
        this.vehicleController = vehicleController;
        mTrans = vehicleController.mtrans;
        // Stores half the collider width, so edges are found by adding it to or subtracting it
        // from the centre.
        widthVehicle = GetComponent<BoxCollider>().bounds.size.x / 2;

        listPositionLane = new float[2];
        listPositionLane[0] = vehicleController.scenePlayController.listDetectLaneRoad[0].position.x;
        listPositionLane[1] = vehicleController.scenePlayController.listDetectLaneRoad[1].position.x;
    }

    public void Detect()
    {
        // The middle lane counts only when the whole body lies between the dividers. With dividers
        // at -1 and 1 and half-width 0.5, x 0 counts as middle, while x -0.7 has its left edge at
        // -1.2 and counts as left. An edge lying exactly on a divider counts for no lane.
        if (mTrans.position.x - widthVehicle > listPositionLane[0] && mTrans.position.x + widthVehicle < listPositionLane[1])
        {
            // Adds Time.deltaTime, so the totals are correct only when this is called once per
            // frame.
            timeMidLane += Time.deltaTime;
        }
        else if(mTrans.position.x - widthVehicle < listPositionLane[0])
        {
            timeLeftLane += Time.deltaTime;
        }
        else if(mTrans.position.x + widthVehicle > listPositionLane[1])
        {
            timeRightLane += Time.deltaTime;
        }
    }

    public void UpdateDataJob()
    {
        // Casting to int truncates, so 2.9 seconds is reported as 2. The reset below then drops
        // the leftover fraction.
        vehicleController.scenePlayController.evenGamePlayManager.UpdateJobDataWithQuantity.Invoke((int)JobIngameType.Job215, (int)timeLeftLane);
        vehicleController.scenePlayController.evenGamePlayManager.UpdateJobDataWithQuantity.Invoke((int)JobIngameType.Job221, (int)timeRightLane);
        vehicleController.scenePlayController.evenGamePlayManager.UpdateJobDataWithQuantity.Invoke((int)JobIngameType.Job209, (int)timeMidLane);
        timeMidLane = 0;
        timeRightLane = 0;
        timeLeftLane = 0;
    }
}
