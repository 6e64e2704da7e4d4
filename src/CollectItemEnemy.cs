/*
 * An enemy variant that, on init, shows the current mission's item as its sprite and, when asked
 * to spawn, drops a configured number of base items at one position.
 */
using UnityEngine;

public class CollectItemEnemy : AbsEnemyController
{

    public override void Init(ScenePlayController sceneController, Vector3 posStart)
    {
       base.Init(sceneController, posStart);

        var dataController = DataController.instance;
        int indexMissionPlayer = dataController.UserProfile.dataPlayer.currentIndexMission;
        ShopDataMission missionPlayer = dataController.dataInput.listDataMissions[indexMissionPlayer];
        // The mission's itemMission enum value is used as an index into the car sprite list, so
        // that list must have an entry at that value.
        publicInfoEnemy.SetSprite(DataController.instance.dataResource.listCarMisssions[(int)missionPlayer.itemMission]);
    }

    public override void SpawnItem(Vector3 posSpawn)
    {
        // With numberItemSpawn of 3, this makes three BASE_ITEM calls at the same position, each
        // passing this enemy as the spawner; zero or less spawns nothing.
        for (int i = 0; i < infoParameter.numberItemSpawn; i++)
        {
            sceneController.itemController.SpawnItem(IdItemInGame.BASE_ITEM, posSpawn, this);
        }
    }
}
