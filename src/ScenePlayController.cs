/*
 * Builds and runs the gameplay scene. Awake creates in code the parts the scene needs: side and
 * lane markers, background renderers, decoration spawn points, the vehicle with its weapons, drone
 * slots and HUD panel groups. Start loads the boss data, resets the run's results, swaps in a
 * tutorial profile when needed, hooks up events, then initialises every part in a fixed order.
 * Update does nothing until Start has set isInit. After that, each frame it recomputes gameSpeed
 * from the distance travelled and ticks each part and each object list.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The gameplay scene's root. It builds what the scene holds (the selected car, the road's side and
/// lane markers, the decoration spawner), initialises every part once in the order they need each
/// other, then ticks them every frame: the road speed, the car, the background, the decorations,
/// enemies, items and pooled effects.
/// </summary>
public class ScenePlayController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other classes reach the scene's parts through it, as the DFA rockets do
    /// with poolManager.
    /// </summary>
    public static ScenePlayController instance;

    /// <summary>
    /// With half width 2.5 the road spans x from -2.5 to 2.5: five lanes, each one unit wide. With
    /// 0.8 the middle lane's markers sit at x -0.8 and 0.8.
    /// </summary>
    private const float ROAD_HALF_WIDTH = 2.5f;
    private const float LANE_HALF_WIDTH = 0.8f;

    [HideInInspector] public AbsVehicleController shipController;
    public PlayerInput playerInput;
    public EventGamePlayManager evenGamePlayManager;
    public ObjectPoolManager poolManager;
    public StepMoveEnemyManager stepMoveEnemyManager;
    public Camera cameraFollow;
    [HideInInspector] public CameraController cameraController;
    public BackgroundManager backgroundManager;
    public UIScenePlayView uiScenePlayManager;
    public ItemController itemController;
    public DetechWhereCol detechWhereCol;
    public SpawnDecorateController spawnDecorateController;
    public SpawnEnemyController spawnEnemyController;
    public ScoreGame scoreGame;
    public UI_PanelPlayContinue panelPlayContinue;
    public GameOverController gameOverController;
    public StageCompletedController stageCompletedController;
    public HoldToStartController holdToStartController;
    public FadeScreenController fadeScreenController;
    public DataResourceInGame dataResource;
    public DroneSpawnController droneSpawnController;
    public FeverSpawnController feverSpawnController;
    public UI_DroneController uiDroneController;
    public UI_ItemCollectionController uiItemCollectionController;
    public UI_EnemyController uiEnemyController;
    public UI_BossController uiBossController;
    public LaneRacingController laneRacingController;
    [SerializeField] private MusicController musicController;
    public UI_JobController uiJobController;

    public TypeControl typeControlShip = TypeControl.SWIPE;
    /// <summary>
    /// Overwritten every frame in Update and capped at gameSpeedMax.
    /// </summary>
    public float gameSpeed = 1f;
    public float gameSpeedWithFreezeDrone = 1f;

    /// <summary>
    /// Update walks these lists from the end, so an object that removes itself during its
    /// UpdateFrame does not cause the next one to be skipped.
    /// </summary>
    public List<AbsItemInGame> listItem = new List<AbsItemInGame>();
    public List<AbsEnemyController> listEnemyController = new List<AbsEnemyController>();
    public List<AbsObjectController> listObjectController = new List<AbsObjectController>();
    public List<AbsDecorateController> listDecorate = new List<AbsDecorateController>();
    public List<BaseDroneController> listDroneController = new List<BaseDroneController>();
    /// <summary>
    /// The drone slots beside the car, one per HUD drone element.
    /// </summary>
    public List<DronePositionState> listDronePosition = new List<DronePositionState>();
    /// <summary>
    /// Left, right, top and bottom limits of the car.
    /// </summary>
    public List<DetectPositionSide> listDetectSideMap = new List<DetectPositionSide>();
    /// <summary>
    /// The left and right lines of the middle lane.
    /// </summary>
    public List<Transform> listDetectLaneRoad = new List<Transform>();

    /// <summary>
    /// Stays false until the last step of Start, so Update never ticks parts that are not yet
    /// initialised.
    /// </summary>
    private bool isInit;

    private void Awake()
    {
        // Set first, so anything built later in Awake can already reach the controller.
        instance = this;
        // The tag makes Unity's Camera.main return this camera.
        cameraFollow.tag = "MainCamera";
        // At z -10 the camera sits in front of the scene's objects, which are placed at z 0.
        cameraFollow.transform.position = new Vector3(0f, 0f, -10f);
        cameraController = cameraFollow.gameObject.AddComponent<CameraController>();
        fadeScreenController.gameObject.AddComponent<FadeScreenViewer>();
        stageCompletedController.gameObject.AddComponent<StageCompletedViewer>();
        stageCompletedController.transform.Find("starCounter/starObject").gameObject.SetActive(false);
        // The order Left, Right, Top, Bottom fixes the list indices; index 0, the Left detector,
        // is reused as the first lane boundary further down.
        foreach (TypeSide typeSide in new[] { TypeSide.Left, TypeSide.Right, TypeSide.Top, TypeSide.Bottom })
        {
            DetectPositionSide side = CreatePart<DetectPositionSide>("detectSide" + typeSide, Vector3.zero);
            // Sets the serialized typeSide field from the enum's int value by overwriting the
            // component from JSON.
            JsonUtility.FromJsonOverwrite("{\"typeSide\":" + (int)typeSide + "}", side);
            // Needs a child named zoneMove to exist once the component is added; otherwise Find
            // returns null and this line throws.
            side.transform.Find("zoneMove").position = new Vector3(ROAD_HALF_WIDTH, 0f, 0f);
            listDetectSideMap.Add(side);
        }
        // The middle lane's left and right markers, at x -0.8 and 0.8.
        listDetectLaneRoad.Add(CreatePart<Transform>("laneLeft", new Vector3(-LANE_HALF_WIDTH, 0f, 0f)));
        listDetectLaneRoad.Add(CreatePart<Transform>("laneRight", new Vector3(LANE_HALF_WIDTH, 0f, 0f)));
        // The road's left side and the lines between its five lanes, a unit wide each.
        detechWhereCol.mTranLands = new Transform[5];
        detechWhereCol.mTranLands[0] = listDetectSideMap[0].transform;
        for (int i = 1; i < detechWhereCol.mTranLands.Length; i++)
        {
            detechWhereCol.mTranLands[i] = CreatePart<Transform>("laneLine" + i, new Vector3(i - ROAD_HALF_WIDTH, 0f, 0f));
        }
        BuildBackground();
        BuildSpawnDecorate();
        // The ship must be created before BuildDrones, which parents the drone slots to
        // shipController.transform.
        shipController = CreateShip();
        BuildDrones();
        GroupPanel(uiEnemyController.gameObject.AddComponent<UI_EnemyViewer>());
        // The boss panel starts fully transparent through its group's alpha.
        GroupPanel(uiBossController.gameObject.AddComponent<UI_BossViewer>()).alpha = 0f;
    }

    private void Start()
    {
        DataController dataController = DataController.instance;
        // The boss data is loaded before the tutorial swap, so it follows the real profile's
        // levelBoss.
        LoadLevelBossData();
        ResultCollection.Instance.ResetData();
        // The tutorial's first run plays with a made-up profile: a maxed car, every drone and pickup.
        if (MainMenuTutorialManager.IsFirstTimeTutorial && MainMenuTutorialManager.TutorialProcess == 1)
        {
            // Only the in-memory profile is replaced. Everything later in Start, including
            // idVehicleSelect, reads this made-up data.
            dataController.UserProfile.dataPlayer = new DataPlayer();
            dataController.UserProfile.dataPlayer.LoadFakeDataTutorial(dataController.dataInput);
        }
        // The run's job progress goes to the profile.
        evenGamePlayManager.UpdateJobData += dataController.UserProfile.UpdateQuantityJob;
        // Counts one job step per unit of quantity: a quantity of 3 makes three UpdateQuantityJob
        // calls, and 0 or a negative value makes none.
        evenGamePlayManager.UpdateJobDataWithQuantity += (idJob, quantity) =>
        {
            for (int i = 0; i < quantity; i++)
            {
                dataController.UserProfile.UpdateQuantityJob(idJob);
            }
        };
        // Parts are initialised in this order. The side detectors come before detechWhereCol, and
        // the HUD before the background and the ship.
        cameraController.Init(this);
        for (int i = 0; i < listDetectSideMap.Count; i++)
        {
            listDetectSideMap[i].Init();
        }
        detechWhereCol.Init(this);
        stepMoveEnemyManager.Init(this);
        playerInput.Init(this);
        uiScenePlayManager.InitConstant(this);
        backgroundManager.Init(this);
        // InitConstant picks the selected car's data before Init links the car to the scene.
        shipController.InitConstant(dataController.UserProfile.dataPlayer.idVehicleSelect);
        shipController.Init(this);
        itemController.Init(this);
        spawnDecorateController.Init(this);
        spawnEnemyController.Init(this);
        scoreGame.Init(this, uiScenePlayManager);
        gameOverController.InitConstant();
        stageCompletedController.InitConstant();
        droneSpawnController.Init(this);
        feverSpawnController.Init(this);
        uiDroneController.InitConstant();
        uiItemCollectionController.InitConstant();
        uiEnemyController.InitConstant();
        uiBossController.InitConstant();
        // The track list and the boss-fight track must be set before musicController.Init.
        musicController.listMusicPlay = new List<string> { StringHelper.SOUND_IN_GAME01, StringHelper.SOUND_IN_GAME02, StringHelper.SOUND_IN_GAME03 };
        musicController.stringMusicBossFight = StringHelper.SOUND_BOSS_FIGHT;
        musicController.Init();
        // Boss music starts when the boss appears and ends on a win.
        evenGamePlayManager.OnBossAppear += musicController.StartBossFight;
        evenGamePlayManager.OnWin += musicController.EndBossFight;
        holdToStartController.InitConstant();
        uiJobController.InitConstant();
        fadeScreenController.InitConstant();
        // Set last, so the first Update that ticks anything finds every part initialised.
        isInit = true;
    }

    private void Update()
    {
        if (!isInit)
        {
            return;
        }
        musicController.UpdateFrame();
        DataInputController dataInput = DataController.instance.dataInput;
        // The speed grows with distance up to a cap. For example, a distance of 500 with a growth
        // of 0.001 gives 1 + 0.5 = 1.5, and that is lowered to gameSpeedMax if the maximum is
        // smaller.
        gameSpeed = Mathf.Min(1f + backgroundManager.GetDistance() * dataInput.gameSpeedGrowPerDistance, dataInput.gameSpeedMax);
        // The managers tick first, then the object lists, each list walked from its last element
        // down.
        stepMoveEnemyManager.UpdateFrame();
        shipController.UpdateFrame();
        backgroundManager.UpdateFrame();
        spawnDecorateController.UpdateFrame();
        spawnEnemyController.UpdateFrame();
        for (int i = listDecorate.Count - 1; i >= 0; i--)
        {
            listDecorate[i].UpdateFrame();
        }
        for (int i = listEnemyController.Count - 1; i >= 0; i--)
        {
            listEnemyController[i].UpdateFrame();
        }
        for (int i = listItem.Count - 1; i >= 0; i--)
        {
            listItem[i].UpdateFrame();
        }
        for (int i = listDroneController.Count - 1; i >= 0; i--)
        {
            listDroneController[i].UpdateFrame();
        }
        for (int i = listObjectController.Count - 1; i >= 0; i--)
        {
            listObjectController[i].UpdateFrame();
        }
    }

    public Transform GetRandomEnemy()
    {
        // Returns null when there are no enemies. Otherwise Utils.GetRandom picks one enemy from
        // the list, and its transform is returned.
        if (listEnemyController.Count == 0)
        {
            return null;
        }
        return Utils.GetRandom(listEnemyController).transform;
    }

    public Transform GetRandomEnemyWithBoss()
    {
        // Does the same as GetRandomEnemy and treats a boss no differently.
        return GetRandomEnemy();
    }

    public Transform GetNearestEnemy(Transform from)
    {
        // Returns null when the list is empty or no enemy is active in the hierarchy. On a tie the
        // earlier enemy is kept, because the test is strict.
        Transform nearest = null;
        float minDistance = float.MaxValue;
        for (int i = 0; i < listEnemyController.Count; i++)
        {
            float distance = Vector3.Distance(from.position, listEnemyController[i].transform.position);
            if (listEnemyController[i].gameObject.activeInHierarchy && distance < minDistance)
            {
                minDistance = distance;
                nearest = listEnemyController[i].transform;
            }
        }
        return nearest;
    }

    public float DistanceFromCamToBg()
    {
        // Only the depth along z counts here, as an absolute value.
        return Mathf.Abs(backgroundManager.scrollBackgroundMain.transform.position.z - cameraFollow.transform.position.z);
    }

    /// <summary>
    /// Two drone slots behind the car's sides, and the HUD's drone elements and mission counter.
    /// </summary>
    private void BuildDrones()
    {
        UI_DroneViewer droneViewer = uiDroneController.gameObject.AddComponent<UI_DroneViewer>();
        // One HUD element per possible drone, ItemController.NUMBER_DRONE_MAX in all.
        droneViewer.droneElements = new DroneElement[ItemController.NUMBER_DRONE_MAX];
        for (int i = 0; i < ItemController.NUMBER_DRONE_MAX; i++)
        {
            Transform slot = new GameObject("droneSlot" + i).transform;
            slot.SetParent(shipController.transform, false);
            // Slot 0 sits at x -0.9 and every other slot at x 0.9, all 0.3 below the car's origin.
            slot.localPosition = new Vector3(i == 0 ? -0.9f : 0.9f, -0.3f, 0f);
            // The slot's index matches the index of its HUD element in droneElements.
            listDronePosition.Add(new DronePositionState { index = i, transf = slot });
            DroneElement element = new GameObject("droneElement" + i).AddComponent<DroneElement>();
            element.transform.SetParent(droneViewer.transform, false);
            element.gameObject.SetActive(false);
            droneViewer.droneElements[i] = element;
        }
        // As the prefab holds it: the mission tick has its art and stays hidden until the target is reached.
        UnityEngine.UI.Image tick = uiItemCollectionController.gameObject.AddComponent<UI_ItemCollectionViewer>().transform.Find("tickItemCompleted").GetComponent<UnityEngine.UI.Image>();
        tick.sprite = Resources.Load<Sprite>("tick_item_completed");
        tick.enabled = false;
    }

    /// <summary>
    /// The level's boss and zone, from its saved level's data (the defaults where it has none).
    /// </summary>
    private void LoadLevelBossData()
    {
        UserProfileController userProfile = DataController.instance.UserProfile;
        // The file name is the path followed by the profile's levelBoss. When Resources.Load finds
        // no file it returns null, and the current levelBossData is kept.
        TextAsset text = Resources.Load<TextAsset>(StringHelper.LEVEL_BOSS_PATH + userProfile.dataPlayer.levelBoss);
        if (text != null)
        {
            userProfile.levelBossData = JsonUtility.FromJson<LevelBossData>(text.text);
        }
    }

    /// <summary>
    /// A HUD panel fades as a whole: its parts sit under its CanvasGroup.
    /// </summary>
    private CanvasGroup GroupPanel(MonoBehaviour viewer)
    {
        // GetComponentInChildren also looks at the viewer's own object. If no CanvasGroup is
        // found, group is null and the loop below throws.
        CanvasGroup group = viewer.GetComponentInChildren<CanvasGroup>();
        // The loop runs backwards because moving a child to a new parent removes it from this
        // child list, which shifts the indices after it.
        for (int i = viewer.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = viewer.transform.GetChild(i);
            if (child != group.transform)
            {
                child.SetParent(group.transform, false);
            }
        }
        return group;
    }

    private T CreatePart<T>(string name, Vector3 position) where T : Component
    {
        GameObject part = new GameObject(name);
        part.transform.SetParent(transform, false);
        // The parent is set first, so the position given is in world space no matter where the
        // controller is.
        part.transform.position = position;
        // Every GameObject already has a Transform, so for T = Transform the existing one is
        // returned; any other type is added.
        return part.GetComponent<T>() ?? part.AddComponent<T>();
    }

    /// <summary>
    /// The road texture on the main background and, on top, the extra layer it copies.
    /// </summary>
    private void BuildBackground()
    {
        MainBackground main = backgroundManager.scrollBackgroundMain;
        main.gameObject.AddComponent<MeshRenderer>();
        GameObject top = main.go_MainBgTop;
        // The top layer stays inactive until something turns it on.
        top.SetActive(false);
        top.AddComponent<MeshRenderer>();
        top.AddComponent<ExtraBackgroundTopManager>().mainBgTop = new ScrollBackground[] { top.AddComponent<ExtraBackgroudTop>() };
    }

    /// <summary>
    /// Decorations come in above the screen, at the road's left and right edges or its middle.
    /// </summary>
    private void BuildSpawnDecorate()
    {
        SpawnDecorate spawnDecorate = spawnDecorateController.gameObject.AddComponent<SpawnDecorate>();
        // All three spawn points sit at y 9: the road's left edge, its right edge and its middle.
        spawnDecorate.transform.Find("edgeLeft").position = new Vector3(-ROAD_HALF_WIDTH, 9f, 0f);
        spawnDecorate.transform.Find("edgeRight").position = new Vector3(ROAD_HALF_WIDTH, 9f, 0f);
        spawnDecorate.transform.Find("mid").position = new Vector3(0f, 9f, 0f);
        spawnDecorateController.lsSpawnDeco = new List<ISpawnDecorate> { spawnDecorate };
    }

    /// <summary>
    /// The selected car as its prefab holds it: body, collider, skeleton, pickups, lane timer, gun
    /// look, and its two weapons (main and side gun waves, the advance gun wave).
    /// </summary>
    private AbsVehicleController CreateShip()
    {
        GameObject ship = new GameObject("Vehicle");
        ship.tag = "Player";
        ship.transform.SetParent(transform, false);
        // A trigger collider; the Rigidbody added next is what lets Unity report trigger contacts
        // for this car.
        ship.AddComponent<BoxCollider>().isTrigger = true;
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<SkeletonAnimation>();
        ship.AddComponent<AbsVehicleAni>();
        ship.AddComponent<PublicInfoVehicle>();
        ship.AddComponent<ItemVehicleController>();
        ship.AddComponent<DetectWhereLane>();
        ship.AddComponent<VehicleUI>();
        AbsVehicleController vehicle = ship.AddComponent<AbsVehicleController>();
        vehicle.dragonFever2Controller.gameObject.SetActive(false);

        GunWeaponController gun = new GameObject("weaponController").AddComponent<GunWeaponController>();
        gun.transform.SetParent(ship.transform, false);
        // Waves 1 and 2 are the side guns; wave 3 holds fever 1's two missile pods.
        TempestGunBullet tempest = CreateWave<TempestGunBullet>(gun.transform);
        tempest.gameObject.AddComponent<Animation>();
        tempest.idWeapon = IdWeapon.BULLET_TEMPEST;
        tempest.m_bulletSpeed = 8f;
        // The list order gives the wave indices 0 to 3. PublicInfoVehicle moves the muzzles of
        // waves 1 and 2 to the sides, and tempest is wave 3.
        gun.listWave = new List<UbhBaseShot> { CreateWave<MainGunBulletWave>(gun.transform), CreateWave<MainGunBulletWave>(gun.transform), CreateWave<MainGunBulletWave>(gun.transform), tempest };
        vehicle.weaponController = gun;

        AdvanceWeaponController advance = new GameObject("weaponAdvanceController").AddComponent<AdvanceWeaponController>();
        advance.transform.SetParent(ship.transform, false);
        // The advance controller has one wave.
        advance.listWave = new List<UbhBaseShot> { CreateWave<MainGunAdvanceWave>(advance.transform) };
        vehicle.weaponAdvanceController = advance;
        return vehicle;
    }

    public static T CreateWave<T>(Transform parent) where T : MainGunBulletWave
    {
        // The object is named after the wave's type. effectGuns starts as an empty array rather
        // than null.
        T wave = new GameObject(typeof(T).Name).AddComponent<T>();
        wave.transform.SetParent(parent, false);
        wave.effectGuns = new GameObject[0];
        return wave;
    }
}
