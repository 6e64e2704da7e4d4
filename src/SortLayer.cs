/*
 * Sets or shifts the sorting layer name and sorting order on every Renderer under this object.
 */
using UnityEngine;

public class SortLayer : MonoBehaviour
{
    #region FIELD
    /// <summary>
    /// The first method called fills this through GetComponentsInChildren and it is never
    /// refreshed, so renderers added later keep their old sorting.
    /// </summary>
    private Renderer[] srIcon;
    #endregion

    #region FUNCTION
    public virtual void ChangeNameLayer(string layer)
    {
        if (srIcon == null)
        {
            srIcon = gameObject.GetComponentsInChildren<Renderer>();
        }
        for (int i = 0; i < srIcon.Length; i++)
        {
            srIcon[i].sortingLayerName = layer;
        }
    }

    public virtual void ChangeOrderLayer(int order)
    {
        if (srIcon == null)
        {
            srIcon = gameObject.GetComponentsInChildren<Renderer>();
        }
        for (int i = 0; i < srIcon.Length; i++)
        {
            srIcon[i].sortingOrder = order;
        }
    }

    /// <summary>
    /// Shifts each renderer from its current order and keeps their spacing: orders 2 and 5 with
    /// step 3 become 5 and 8.
    /// </summary>
    public virtual void IncreaseOrderLayer(int step)
    {
        if (srIcon == null)
        {
            srIcon = gameObject.GetComponentsInChildren<Renderer>();
        }
        for (int i = 0; i < srIcon.Length; i++)
        {
            srIcon[i].sortingOrder += step;
        }
    }

    public virtual void DecreaseOrderLayer(int step)
    {
        if (srIcon == null)
        {
            srIcon = gameObject.GetComponentsInChildren<Renderer>();
        }
        for (int i = 0; i < srIcon.Length; i++)
        {
            srIcon[i].sortingOrder -= step;
        }
    }
    #endregion
}
