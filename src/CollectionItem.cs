/*
 * A rotating pickup tied to the player's current mission. On init it shows that mission's icon and
 * caches the amount needed. Each move step also rotates it. Collecting it plays a sound and, while
 * below the cap, adds one to mission progress and reports the new total.
 */
using UnityEngine;

[RequireComponent(typeof(RotateItem))]
public class CollectionItem : AbsItemInGame
{
   RotateItem rotateItem;
    public IndexMission itemCollection;
    int maxMissionCollection;
    public override void Init(Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        base.Init(posStart, enemySpawnThis);
        rotateItem = gameObject.GetComponent<RotateItem>();
        rotateItem.Init();
        SetUpSprite();
        // The cap is read once here, and HandleItemCollection compares against this cached value.
        maxMissionCollection = dataController.GetAmountNeededMissionCollection();
    }

    public override void Move()
    {
        base.Move();
        rotateItem.Rotate();
    }

    public void SetUpSprite()
    {
        int indexMissionPlayer = dataController.UserProfile.dataPlayer.currentIndexMission;
        ShopDataMission missionPlayer = dataController.dataInput.listDataMissions[indexMissionPlayer];
        mSprite.sprite = dataController.dataResource.listIconMissions[(int)missionPlayer.itemMission];
    }
    public override void HandleItemCollection()
    {
        AudioAssistant.Shot("xp_collect");
        // Progress counts only while the total stays within the cap. With a cap of 5 and 5 already
        // collected, the sound still plays but nothing is added or reported.
        if (dataController.UserProfile.dataPlayer.currentMissionAmountCollection + 1 <= maxMissionCollection)
        {
            ResultCollection.Instance.AddItemCollect(1);
            dataController.UserProfile.UpdateCurrentMissionAmount(1);
            scenePlayController.evenGamePlayManager.OnMissionCollection.Invoke(dataController.UserProfile.dataPlayer.currentMissionAmountCollection);
        }
    }
}
