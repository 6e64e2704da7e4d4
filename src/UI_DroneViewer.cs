/*
 * Holds the drone slots assigned in the Inspector and applies show, icon and timer changes to the
 * slot at the given index. The index is not range-checked, so callers must stay within
 * droneElements.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_DroneViewer : MonoBehaviour
{
    public DroneElement[] droneElements;
    private UI_DroneController uiDroneController;

    /* Fun */
    public void InitConstant(UI_DroneController uiDroneController)
    {
        this.uiDroneController = uiDroneController;
    }
    public void SetStateDrone(int index, bool state)
    {
        droneElements[index].gameObject.SetActive(state);
    }
    public void SetIcon(int index,Sprite icon)
    {
        droneElements[index].SetIcon(icon);
    }
    public void FillTime(int index,float currentTime, float maxTime)
    {
        droneElements[index].SetFillTime(currentTime,maxTime);
    }
}
