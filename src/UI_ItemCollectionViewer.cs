/*
 * Displays the mission item icon, the progress text and a completion tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemCollectionViewer : MonoBehaviour
{
    [SerializeField] Text txtItemCollect;
    [SerializeField] Image iItemCollect,tickItemCompleted;


    UI_ItemCollectionController itemCollectionController;

    public void InitConstant(UI_ItemCollectionController itemCollectionController)
    {
        this.itemCollectionController = itemCollectionController;
    }

    public void SetTextItemCollect(string amountCollect)
    {
        txtItemCollect.text = amountCollect;
    }
    public void SetIcon(Sprite icon)
    {
        iItemCollect.sprite = icon;
        // SetNativeSize sizes the image to the sprite's pixel dimensions before the fixed 0.6
        // scale, so every icon appears at 60% of its native size.
        iItemCollect.SetNativeSize();
        iItemCollect.transform.localScale = Vector3.one * 0.6f;
    }

    public void StateComplete(bool state)
    {
        tickItemCompleted.enabled = state;
    }
}
