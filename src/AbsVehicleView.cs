/*
 * Animates the car's look by scaling it to a target size and by moving it between sorting layers
 * in steps. Init must run first to cache the transform and the SortLayer on the same object. Each
 * public method starts a coroutine on this component, so the effect plays out over several frames
 * and stops if the object is deactivated.
 */
using System.Collections;
using UnityEngine;

public class AbsVehicleView : MonoBehaviour
{
    #region VARIABLES
    private AbsVehicleController vehicleController;

    private Transform mTrans;

    private SortLayer sortLayer;
    #endregion

    #region METHOD OVERRIDE
    public void Init(AbsVehicleController vehicleController)
    {
        this.vehicleController = vehicleController;
        mTrans = transform;
        sortLayer = gameObject.GetComponent<SortLayer>();
    }

    public virtual void ZoomVehicle(Vector3 zoomTo, float duration)
    {
        StartCoroutine(I_ZoomVehicle(zoomTo, duration));
    }

    public virtual IEnumerator I_ZoomVehicle(Vector3 zoomTo, float duration)
    {
        Vector3 scaleStart = mTrans.localScale;
        // Growing waits 0.7 seconds before it starts, while shrinking (or an equal size) starts at
        // once.
        bool isZoomIn = mTrans.localScale.x >= zoomTo.x;
        if (!isZoomIn)
            yield return Yielders.Get(0.7f);

        float timeStart = Time.time;
        while (Time.time - timeStart < duration)
        {
            // Scale moves linearly with elapsed time. For example, going from 1 to 0.5 over 1
            // second gives 0.8 at 0.4 seconds.
            if (isZoomIn)
                mTrans.localScale = scaleStart - (Time.time - timeStart) / duration * (scaleStart - zoomTo);
            else
                mTrans.localScale = scaleStart + (Time.time - timeStart) / duration * (zoomTo - scaleStart);
            yield return null;
        }
    }

    public virtual void IncreaseOrderLayer(string layer, float duration)
    {
        StartCoroutine(I_IncreaseOrderLayer(layer, duration));
    }

    public virtual IEnumerator I_IncreaseOrderLayer(string layer, float duration)
    {
        // The layer name is switched first, then the order rises by 10 ten times, once every
        // duration/10 seconds. For example, a duration of 1 gives +100 over 1 second, followed by
        // one more second of waiting.
        sortLayer.ChangeNameLayer(layer);
        int stepOrder = 10;
        int orderMax = 100;
        float timeDelayChangeOrder = stepOrder * duration / orderMax;
        for (int i = 0; i < orderMax; i += stepOrder)
        {
            sortLayer.IncreaseOrderLayer(stepOrder);
            yield return Yielders.Get(timeDelayChangeOrder);
        }
        yield return Yielders.Get(duration);
    }

    public virtual void DecreaseOrderLayer(string layer, float duration)
    {
        StartCoroutine(I_DecreaseOrderLayer(layer, duration));
    }

    public virtual IEnumerator I_DecreaseOrderLayer(string layer, float duration)
    {
        // The order falls by 10 ten times, matching the increase, and the layer name is switched
        // only after the last step.
        int stepOrder = 10;
        int orderMax = 100;
        float timeDelayChangeOrder = stepOrder * duration / orderMax;
        for (int i = orderMax; i > 0; i -= stepOrder)
        {
            sortLayer.DecreaseOrderLayer(stepOrder);
            yield return Yielders.Get(timeDelayChangeOrder);
        }
        sortLayer.ChangeNameLayer(layer);
    }
    #endregion
}
