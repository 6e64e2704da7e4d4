/*
 * Decides which pickup appears when an enemy drops an item. Init must run first: it shares
 * listItem with the scene and builds the per-id distance limits. SpawnItem sends money straight to
 * spawning. Other ids go through CanSpawn, and MONEY is spawned in their place when they are
 * refused. Spawn takes an item from the pool, adds it to the shared list and records the spawn
 * distance for the limited ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public ScenePlayController scenePlayController;
    public DataInputController dataInput;
    public DataController dataController;
    
    /// <summary>
    /// The same list object as scenePlayController.listItem, so the items Spawn adds there are
    /// counted by GetNumberItemCurrent.
    /// </summary>
    List<AbsItemInGame> listItem;

    ItemVehicleController itemVehicleController;

    /// <summary>
    /// Per-id distance and count limits from pickup data. Ids without an entry have no distance
    /// limit.
    /// </summary>
    Dictionary<IdItemInGame, SpawnedItem> dicNumberItemSpawn;

    public const int NUMBER_DRONE_MAX = 2;
    public const float GAME_SPEED_MIN_SPAWN_ITEM_FEVER_2 = 1.6f;

    public void Init(ScenePlayController scenePlayController)
    {


        this.scenePlayController = scenePlayController;
        dataController = DataController.instance;
        dataInput = dataController.dataInput;
        listItem = scenePlayController.listItem;
        itemVehicleController = scenePlayController.shipController.itemVehicleController;
        int idShip = dataController.UserProfile.dataPlayer.idVehicleSelect;
        int indexShip = DataConfig.HASH_ID_VEHICLE[idShip];

        InitItemLimit();

    }

    public void InitItemLimit()
    {
        dicNumberItemSpawn = new Dictionary<IdItemInGame, SpawnedItem>( new IdItemEnumComparer());

        // Each of the six entries pairs an in-game id with its pickup config, found through
        // HASH_ID_PICK_UP. A key missing from that table throws here.
        dicNumberItemSpawn[IdItemInGame.DOUBLE_COIN] = new SpawnedItem( dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[100]].distanceAndMaxItem);

        dicNumberItemSpawn[IdItemInGame.BOOSTER_NITRO] = new SpawnedItem(dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[101]].distanceAndMaxItem);

        dicNumberItemSpawn[IdItemInGame.FEVER] = new SpawnedItem( dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[102]].distanceAndMaxItem);

        dicNumberItemSpawn[IdItemInGame.MAGNET] = new SpawnedItem(dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[103]].distanceAndMaxItem);

        dicNumberItemSpawn[IdItemInGame.HP] = new SpawnedItem(dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[104]].distanceAndMaxItem);

        dicNumberItemSpawn[IdItemInGame.POWER_UP] = new SpawnedItem(dataInput.listDataPickUp[DataConfig.HASH_ID_PICK_UP[105]].distanceAndMaxItem);



    }

    /// <summary>
    /// A refused item is swapped for plain MONEY, so this call always spawns something.
    /// </summary>
    public void SpawnItem(IdItemInGame id, Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        if (id == IdItemInGame.MONEY || id == IdItemInGame.MORE_MONEY)
        {
            SpawnMoney(id, posStart, enemySpawnThis);
            return;
        }
        if (CanSpawn(id))
        {
            Spawn(id, posStart, enemySpawnThis);
        }
        else
        {
            SpawnMoney(IdItemInGame.MONEY, posStart, enemySpawnThis);
        }
    }

    void SpawnMoney(IdItemInGame id, Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        // With the fixed 100, numBox is 1 and numRemaind is 0, so exactly one item spawns and the
        // roll below never succeeds.
        float numberMoneySpawn = 100;
        int numBox = (int)numberMoneySpawn / 100;
        float numRemaind = numberMoneySpawn % 100;
        for (int i = 0; i < numBox; i++)
        {
            Spawn(id, posStart, enemySpawnThis);
        }
        // The integer range 0..99 makes roll < numRemaind true with probability numRemaind/100.
        int roll = Random.Range(0, 100);
        if (roll < numRemaind)
        {
            Spawn(id, posStart, enemySpawnThis);
        }
    }


    public virtual bool CanSpawn(IdItemInGame idItem)
    {
        if (idItem == IdItemInGame.MONEY || idItem == IdItemInGame.MORE_MONEY ||
            idItem == IdItemInGame.XP || idItem == IdItemInGame.GEM || idItem == IdItemInGame.NONE)
        {
            return true;
        }
        // Example: one active drone plus one drone pickup on the field gives 2 >= 2, so the drone
        // is refused. An empty drone inventory also refuses it.
        if(idItem == IdItemInGame.DRONE)
        {
            int numberDroneCurrnt = scenePlayController.shipController.publicInfo.GetDroneNumber();
            if (dataController.UserProfile.dataPlayer.listDroneInventory.Count == 0 || numberDroneCurrnt == NUMBER_DRONE_MAX ||
                numberDroneCurrnt + GetNumberItemCurrent((int)IdItemInGame.DRONE) >= NUMBER_DRONE_MAX)
            {
                return false;
            }
            return true;
        }
        if(idItem == IdItemInGame.FEVER)
        {
            // Fever needs pickup 102 unlocked, or avatar 106 unlocked with gameSpeed at least 1.6.
            // With 102 locked, 106 unlocked and speed 1.5, it is refused. An allowed fever still
            // has to pass the general check below.
            if(!dataController.UserProfile.IsThisPickUpUnlocked(102) && (!dataController.UserProfile.IsThisAvatarUnlocked(106)
                ||scenePlayController.gameSpeed < GAME_SPEED_MIN_SPAWN_ITEM_FEVER_2))
            {
                return false;
            }
        }

        // The general rule: no item of this id already on the field, no vehicle countdown item,
        // and the id's distance limit allows it.
        if (GetNumberItemCurrent((int)idItem) <= 0 && !itemVehicleController.HaveItemCountDown() &&
            (!dicNumberItemSpawn.ContainsKey(idItem) || dicNumberItemSpawn[idItem].CanSpawnItem(scenePlayController.backgroundManager.GetDistance())))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Skips CanSpawn, so direct callers bypass every limit, but the spawn still counts toward this
    /// id's distance limit.
    /// </summary>
    public AbsItemInGame Spawn(IdItemInGame id, Vector3 posStart, AbsEnemyController enemySpawnThis)
    {
        AbsItemInGame item = scenePlayController.poolManager.SpawnItem((int)id);
        scenePlayController.listItem.Add(item);
        item.Init(posStart, enemySpawnThis);
        if (dicNumberItemSpawn.ContainsKey(id))
        {
            dicNumberItemSpawn[id].UpdateItemSpawned(scenePlayController.backgroundManager.GetDistance(), 1);
        }

        return item;
    }

    public void DeleteAll()
    {
        // Walks backward so the loop stays valid if Die removes the item from listItem.
        for (int i = listItem.Count - 1; i >= 0; i--)
        {
            listItem[i].Die();
        }

    }

    public bool ItemCanActiveWhenPlayRival(IdItemInGame item)
    {

        // Only these five ids are blocked during rival play; every other id is allowed.
        return item != IdItemInGame.FEVER && item != IdItemInGame.BOOSTER_NITRO && item != IdItemInGame.DRONE && item != IdItemInGame.MAGNET && item != IdItemInGame.POWER_UP;
    }

    public int GetNumberItemCurrent(int id)
    {
        int count = 0;
        for (int i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].id == id)
            {
                count++;
            }
        }
        return count;
    }






}
