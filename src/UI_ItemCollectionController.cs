/*
 * Shows progress toward the current collection mission as an icon and a count. InitConstant
 * decides once whether the panel is visible. Only when both a mission and a target amount exist
 * does it link the viewer, load the target and the saved progress, show the mission item's icon
 * and subscribe to collection events. Each event then rewrites the count and shows the tick when
 * the target is reached.
 */
using UnityEngine;
using System.Text;

public class UI_ItemCollectionController : AbsSceneGamePlayController, IListenObserver
{
    UI_ItemCollectionViewer itemCollectionViewer;

    StringBuilder sbItemCollection;

    private int maxMissionCollection;
    private int currentMissionCollection; 
    public override void InitConstant()
    {
        base.InitConstant();
        // Both checks treat -1 as "no mission". When either one hits, the viewer is never fetched
        // and no event is subscribed, so the other methods must not be called.
        if (CheckCanShow())
        {
            SetActivePanel(true);
            itemCollectionViewer = GetComponent<UI_ItemCollectionViewer>();
            itemCollectionViewer.InitConstant(this);

            sbItemCollection = new StringBuilder();
            maxMissionCollection = dataController.GetAmountNeededMissionCollection();
            currentMissionCollection = dataController.UserProfile.dataPlayer.currentMissionAmountCollection;
            int currentIndexMission = dataController.UserProfile.dataPlayer.currentIndexMission;
            ShopDataMission currentMissionData = dataController.dataInput.listDataMissions[currentIndexMission];
            // The icon list is indexed by the mission item's enum value.
            Sprite currentSprite = dataController.dataResource.listIconMissions[(int)currentMissionData.itemMission];
            SetIcon(currentSprite);
            SetTextItemCollect(currentMissionCollection, maxMissionCollection);
            InitListenObserver();
        }
        else
        {
            SetActivePanel(false);
        }    

    }

    private bool CheckCanShow()
    {
        return dataController.UserProfile.dataPlayer.currentIndexMission != -1 && !IsOutOfMission();
    }

    private bool IsOutOfMission()
    {
        return dataController.GetAmountNeededMissionCollection() == -1;
    }

    public void InitListenObserver()
    {
        scenePlayController.evenGamePlayManager.OnMissionCollection += OnMissionCollection;
    }

    public void SetIcon(Sprite icon)
    {
        itemCollectionViewer.SetIcon(icon);
    }
    public void SetStateComplete(bool state)
    {
        itemCollectionViewer.StateComplete(state);
    }
    public void SetTextItemCollect(int amountCollect, int maxCollection)
    {
        // Clears and reuses the single builder; for example, a value of 3 and a target of 10 give
        // the text 3/10.
        sbItemCollection.Remove(0, sbItemCollection.Length);
        sbItemCollection.AppendFormat("{0}/{1}", amountCollect, maxCollection);
        itemCollectionViewer.SetTextItemCollect(sbItemCollection.ToString());
    }

    private void OnMissionCollection(int value)
    {
        SetTextItemCollect(value, maxMissionCollection);
        // The check is exact equality, so a value that jumps past the target shows no tick, and
        // nothing here hides the tick again.
        if (value == maxMissionCollection)
        {
            SetStateComplete(true);
        }
    }
}
