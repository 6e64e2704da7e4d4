/*
 * Builds and recycles the scene's pooled objects from code, with one stack per id in each of seven
 * dictionaries. Every Spawn method first asks Take for the id's pool, which creates an empty pool
 * on first use, and pops a stored object. Only when that yields null does it assemble a new
 * GameObject. It adds the component the id maps to in one of the static type tables, wires
 * colliders, sprites, weapons or waves, and runs the one-time init. Pooled objects skip all of
 * this and come back exactly as they were stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the scene's bullets, items, effects and decorations by id. A pool that is empty makes a
/// new object: a GameObject holding the component its id names (blank art), whose InitFisrt runs
/// once. An object goes back to its pool through Store when it is disabled.
/// </summary>
public class ObjectPoolManager : Singleton<ObjectPoolManager>
{
    /// <summary>
    /// A LIFO stack of idle objects for one id, so the most recently stored object is the next one
    /// handed out.
    /// </summary>
    public class Pool<T> where T : class
    {
        private readonly Stack<T> stored = new Stack<T>();

        public void Store(T obj)
        {
            // Contains scans the whole stack, but it keeps a second Store of the same object from
            // pushing it twice, which would let two Get calls return one object to two callers.
            if (!stored.Contains(obj))
            {
                stored.Push(obj);
            }
        }

        /// <summary>
        /// Returns null rather than throwing on an empty stack; each Spawn method treats that null
        /// as the cue to build a new object.
        /// </summary>
        public T Get()
        {
            return stored.Count > 0 ? stored.Pop() : null;
        }
    }

    /// <summary>
    /// Indexed by bullet id. Ids 0, 1 and 3 share ShipBullet but still get separate pools, and
    /// SpawnBullet stores the id in their idWeapon, so each keeps its own weapon identity.
    /// </summary>
    private static readonly Type[] BULLET_TYPES = { typeof(ShipBullet), typeof(ShipBullet), typeof(AoeBullet), typeof(ShipBullet), typeof(TempestBullet), typeof(DroneBullet), typeof(EnemyBullet), typeof(UbhBulletEnemy) };
    /// <summary>
    /// Index of EnemyBullet in BULLET_TYPES; SpawnBullet compares against it to pick the enemy
    /// sprite instead of the boss one.
    /// </summary>
    public const int ID_BULLET_ENEMY = 6;
    /// <summary>
    /// A boss's bullet: it keeps the damage its wave gives it.
    /// </summary>
    public const int ID_BULLET_BOSS = 7;
    /// <summary>
    /// Indexed by the int value of GameObjectType, which is what the enum overload of SpawnGameObj
    /// passes through.
    /// </summary>
    private static readonly Type[] GAME_OBJ_TYPES = { typeof(PS_Enemy), typeof(PS_Enemy), typeof(ScoreEnemy), typeof(PS_Enemy), null, typeof(PS_Enemy), typeof(PS_Enemy),
        null, null, typeof(PS_Enemy), null, null, typeof(PS_Enemy), typeof(PS_Enemy), null, null,
        typeof(FxDroneFreeze), typeof(WarningMissileBoss) };
    /// <summary>
    /// The item kind of each IdItemInGame (fever is the boxed bonus item); the pickups without a class
    /// of their own (double coin, health pack, power up) are plain items whose effect the car applies by id.
    /// </summary>
    private static readonly Type[] ITEM_TYPES = { typeof(CollectionItem), typeof(BoosterNitroItem), typeof(AbsItemInGame), typeof(DroneItem),
        typeof(BonusItem), typeof(GemItem), typeof(AbsItemInGame), typeof(MagnetItem), typeof(BankItem), typeof(BankItem), typeof(AbsItemInGame), typeof(ExpItem) };
    /// <summary>
    /// Looked up with the int id cast to IdDrone; an id missing from this map makes the indexer
    /// throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<IdDrone, Type> DRONE_TYPES = new Dictionary<IdDrone, Type>
    {
        {IdDrone.DRONE_NORMAL, typeof(NormalDroneController)}, {IdDrone.DRONE_HOMING, typeof(HomingDroneController)},
        {IdDrone.DRONE_SHIELD, typeof(ShieldDroneController)}, {IdDrone.DRONE_FREEZE, typeof(FreezeDroneController)},
        {IdDrone.DRONE_NITRO, typeof(NitroDroneController)}
    };
    /// <summary>
    /// TRAP1_1 and TRAP2_2 reuse the TrapEnemy and TrapFireEnemy classes, but pools are keyed by
    /// id, so they never share instances with TRAP1 and TRAP2.
    /// </summary>
    private static readonly Dictionary<IdEnemy, Type> ENEMY_TYPES = new Dictionary<IdEnemy, Type>
    {
        {IdEnemy.NORMAL, typeof(NormalEnemy)}, {IdEnemy.NORMAL_3, typeof(Normal3Enemy)}, {IdEnemy.SHOOT, typeof(ShootEnemy)},
        {IdEnemy.AMBULANCE, typeof(AmbulanceEnemy)}, {IdEnemy.COLLECT_ITEM, typeof(CollectItemEnemy)}, {IdEnemy.EXPLOSION, typeof(ExplosionEnemy)},
        {IdEnemy.STONE, typeof(StoneController)}, {IdEnemy.TRAP1, typeof(TrapEnemy)}, {IdEnemy.TRAP2, typeof(TrapFireEnemy)},
        {IdEnemy.PLANE_FEVER_1, typeof(AbsPlanesController)}, {IdEnemy.BOX_FEVER_2, typeof(BoxFever2Enemy)},
        {IdEnemy.TRAP1_1, typeof(TrapEnemy)}, {IdEnemy.TRAP2_2, typeof(TrapFireEnemy)}
    };
    /// <summary>
    /// Keyed by IndexBoss; SpawnBoss derives the animator, state controller, weapon controller and
    /// drone count from which of these four types it gets.
    /// </summary>
    private static readonly Dictionary<IndexBoss, Type> BOSS_TYPES = new Dictionary<IndexBoss, Type>
    {
        {IndexBoss.BOSS_1, typeof(BossJunkyJeep)}, {IndexBoss.BOSS_2, typeof(BossHelios)}, {IndexBoss.BOSS_3, typeof(BossDFA)}, {IndexBoss.BOSS_4, typeof(BossHeliosH)}
    };
    /// <summary>
    /// Ids 4 and 7 both map to DecorateLeft, and ids 3 and 8 to DecorandomCenter; each still loads
    /// its own "decorate_&lt;id&gt;" sprite and keeps its own pool.
    /// </summary>
    private static readonly Type[] DECORATE_TYPES = { typeof(Bridge), typeof(BridgeZone4), typeof(DecoGhost), typeof(DecorandomCenter), typeof(DecorateLeft),
        typeof(DecorateRight), typeof(Bird), typeof(DecorateLeft), typeof(DecorandomCenter) };

    /// <summary>
    /// Each dictionary maps an id to its pool and starts empty; Take adds a pool the first time an
    /// id is requested.
    /// </summary>
    public Dictionary<int, Pool<UbhBullet>> dicPoolBullet = new Dictionary<int, Pool<UbhBullet>>();
    public Dictionary<int, Pool<AbsItemInGame>> dicPoolItemInGame = new Dictionary<int, Pool<AbsItemInGame>>();
    /// <summary>
    /// Holds bare GameObjects rather than controllers, because SpawnGameObj returns the
    /// controller's gameObject.
    /// </summary>
    public Dictionary<int, Pool<GameObject>> dicPoolGameObj = new Dictionary<int, Pool<GameObject>>();
    public Dictionary<int, Pool<AbsEnemyController>> dicPoolEnemy = new Dictionary<int, Pool<AbsEnemyController>>();
    /// <summary>
    /// Kept apart from dicPoolEnemy although both hold AbsEnemyController, so boss id 0 and enemy
    /// id 0 never share a pool.
    /// </summary>
    public Dictionary<int, Pool<AbsEnemyController>> dicPoolBoss = new Dictionary<int, Pool<AbsEnemyController>>();
    public Dictionary<int, Pool<AbsDecorateController>> dicPoolDecorate = new Dictionary<int, Pool<AbsDecorateController>>();
    public Dictionary<int, Pool<BaseDroneController>> dicPoolDrones = new Dictionary<int, Pool<BaseDroneController>>();

    public UbhBullet SpawnBullet(int id)
    {
        UbhBullet bullet = Take(dicPoolBullet, id);
        // An empty pool with an id outside BULLET_TYPES builds nothing, so the method returns null
        // for that id.
        if (bullet == null && id >= 0 && id < BULLET_TYPES.Length)
        {
            bullet = (UbhBullet)Create(BULLET_TYPES[id], "Bullet" + id);
            // Every new bullet gets a trigger BoxCollider, so hits arrive as trigger events rather
            // than physical collisions.
            bullet.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            if (bullet is AoeBullet)
            {
                bullet.gameObject.AddComponent<SpriteRenderer>().sprite = DataController.instance.dataResource.spriteGuns[IndexGunSet.AOE][IdWeapon.BULLET_AOE];
            }
            if (bullet is UbhBulletEnemy)
            {
                // The sprite name depends only on whether id equals ID_BULLET_ENEMY; any other id
                // that reaches this branch loads "bullet_boss".
                bullet.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(id == ID_BULLET_ENEMY ? "bullet_enemy" : "bullet_boss");
            }
            if (bullet is ShipBullet)
            {
                ((ShipBullet)bullet).idWeapon = (IdWeapon)id;
            }
            // Runs after the collider, sprite and idWeapon are in place, so the one-time init sees
            // the finished object. A pooled bullet skips it, and SpawnBullet does not activate the
            // bullet, since Create leaves it inactive.
            bullet.InitFisrt(id, this);
        }
        return bullet;
    }

    /// <summary>
    /// An item as its prefab holds it: a sprite, a trigger collider tagged Item, and its item kind.
    /// </summary>
    public AbsItemInGame SpawnItem(int id)
    {
        AbsItemInGame item = Take(dicPoolItemInGame, id);
        if (item == null)
        {
            // The name uses the enum member name, and the sprite path lowercases the same name,
            // e.g. "item_" followed by the lowercased IdItemInGame name.
            GameObject obj = new GameObject("Item" + (IdItemInGame)id);
            // Deactivated before components are added, so Unity defers their Awake until the
            // caller first activates the item, after InitFisrt has run.
            obj.SetActive(false);
            obj.transform.SetParent(transform, false);
            obj.tag = "Item";
            obj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("item_" + ((IdItemInGame)id).ToString().ToLower());
            obj.AddComponent<BoxCollider>().isTrigger = true;
            // ITEM_TYPES is indexed directly by id, so the id must be a valid IdItemInGame
            // position.
            item = (AbsItemInGame)obj.AddComponent(ITEM_TYPES[id]);
            item.InitFisrt(id, this);
        }
        return item;
    }

    /// <summary>
    /// A drone as its prefab holds it, handed out active: the normal and homing drones carry a weapon
    /// with one wave of drone bullets.
    /// </summary>
    public BaseDroneController SpawnDrone(int id)
    {
        // Unlike the other Spawn methods, this one builds the drone while its GameObject is
        // active, and it activates every drone it returns, pooled or new.
        BaseDroneController drone = Take(dicPoolDrones, id);
        if (drone == null)
        {
            GameObject obj = new GameObject("Drone" + (IdDrone)id);
            obj.transform.SetParent(transform, false);
            obj.AddComponent<SpriteRenderer>();
            obj.AddComponent<RotateItem>();
            obj.AddComponent<PublicInforDrone>();
            drone = (BaseDroneController)obj.AddComponent(DRONE_TYPES[(IdDrone)id]);
            // Only these two drone kinds get a weapon controller with a single wave firing
            // BULLET_DRONE. Shield, freeze and nitro drones leave weaponController unset here.
            if (drone is NormalDroneController)
            {
                NormalDroneWeaponController weapon = new GameObject("weaponController").AddComponent<NormalDroneWeaponController>();
                weapon.transform.SetParent(obj.transform, false);
                NormalDroneBulletWave wave = new GameObject("wave").AddComponent<NormalDroneBulletWave>();
                wave.transform.SetParent(weapon.transform, false);
                wave.effectGuns = new[] { new GameObject("effectGun0"), new GameObject("effectGun1") };
                wave.idWeapon = IdWeapon.BULLET_DRONE;
                weapon.listWave = new List<UbhBaseShot> { wave };
                drone.weaponController = weapon;
            }
            else if (drone is HomingDroneController)
            {
                HomingDroneWeaponController weapon = new GameObject("weaponController").AddComponent<HomingDroneWeaponController>();
                weapon.transform.SetParent(obj.transform, false);
                HomingDroneBulletWave wave = new GameObject("wave").AddComponent<HomingDroneBulletWave>();
                wave.transform.SetParent(weapon.transform, false);
                wave.idWeapon = IdWeapon.BULLET_DRONE;
                weapon.listWave = new List<UbhBaseShot> { wave };
                drone.weaponController = weapon;
            }
            // One-time setup, only on creation; a pooled drone is returned with whatever state it
            // was stored in.
            drone.InitConstant(id, this);
        }
        drone.gameObject.SetActive(true);
        return drone;
    }

    public GameObject SpawnGameObj(int id)
    {
        // The pool stores GameObjects, so a pooled object skips the controller cast and init
        // entirely.
        GameObject obj = Take(dicPoolGameObj, id);
        if (obj == null)
        {
            AbsObjectController controller = (AbsObjectController)Create(GAME_OBJ_TYPES[id], "GameObj" + id);
            if (controller is PS_Enemy)
            {
                // Particle explosions get their ParticleSystem before InitFisrt, so their init can
                // find it.
                controller.gameObject.AddComponent<ParticleSystem>();
            }
            controller.InitFisrt(id, this);
            obj = controller.gameObject;
        }
        return obj;
    }

    /// <summary>
    /// Convenience overload; the enum value doubles as the GAME_OBJ_TYPES index and the pool key.
    /// </summary>
    public GameObject SpawnGameObj(GameObjectType type)
    {
        return SpawnGameObj((int)type);
    }

    /// <summary>
    /// An enemy as its prefab holds it: its kind's component on a trigger box tagged Enemy (Trap for
    /// road traps), with a gun wave for the shooters.
    /// </summary>
    public AbsEnemyController SpawnEnemy(int id)
    {
        AbsEnemyController enemy = Take(dicPoolEnemy, id);
        if (enemy == null)
        {
            GameObject obj = new GameObject("Enemy" + (IdEnemy)id);
            obj.SetActive(false);
            obj.transform.SetParent(transform, false);
            // The four trap ids are tagged "Trap" and all other enemies "Enemy", so collision code
            // can tell road traps from cars by tag.
            obj.tag = id == (int)IdEnemy.TRAP1 || id == (int)IdEnemy.TRAP1_1 || id == (int)IdEnemy.TRAP2 || id == (int)IdEnemy.TRAP2_2 ? "Trap" : "Enemy";
            obj.AddComponent<BoxCollider>().isTrigger = true;
            enemy = (AbsEnemyController)obj.AddComponent(ENEMY_TYPES[(IdEnemy)id]);
            if (enemy is ShootEnemy)
            {
                BulletEnemyWave wave = new GameObject("bulletEnemyWave").AddComponent<BulletEnemyWave>();
                // The gun wave sits under the enemy's mTransGun, and canUpdateAngleGun lets the
                // enemy aim that transform.
                wave.transform.SetParent(enemy.mTransGun, false);
                ((ShootEnemy)enemy).bulletEnemyWaves = new[] { wave };
                enemy.canUpdateAngleGun = true;
            }
            else if (enemy is ExplosionEnemy)
            {
                ((ExplosionEnemy)enemy).radiusExplosion = 2f;
                ((ExplosionEnemy)enemy).radiusExploStep = 0.25f;
            }
            else if (enemy is BoxFever2Enemy)
            {
                ((BoxFever2Enemy)enemy).scaleBoxMin = 0.8f;
                ((BoxFever2Enemy)enemy).scaleBoxMax = 1.2f;
            }
            else if (enemy is AbsPlanesController)
            {
                ((AbsPlanesController)enemy).speedRotate = 90f;
            }
            // Init runs with only the id. The sprite is set afterwards, so it is not overwritten
            // by anything InitFisrt assigns.
            enemy.InitFisrt(id);
            if (!(enemy is TrapEnemy))
            {
                // The body sprite its prefab holds; a trap's look is its road sprite (TrapEnemy.Init).
                enemy.publicInfoEnemy.SetSprite(Resources.Load<Sprite>("enemy_" + ((IdEnemy)id).ToString().ToLower()));
            }
        }
        return enemy;
    }

    /// <summary>
    /// A boss as its prefab holds it: a trigger box tagged Enemy with its avatar, skeleton and
    /// animator, state controller and weapons (BossH: one weapon per gun slot), its drones and
    /// their lightning; the prefab's own values come from Resources "01 BossData/&lt;class&gt;".
    /// </summary>
    public AbsEnemyController SpawnBoss(int id)
    {
        // A pooled boss is returned unchanged; everything below runs once per boss instance.
        AbsEnemyController boss = Take(dicPoolBoss, id);
        if (boss != null)
        {
            return boss;
        }
        Type type = BOSS_TYPES[(IndexBoss)id];
        // Covers both Helios variants. They share the Helios animator and are the only bosses
        // given the two drones below.
        bool isHelios = type == typeof(BossHelios) || type == typeof(BossHeliosH);
        GameObject obj = new GameObject(type.Name);
        obj.SetActive(false);
        obj.transform.SetParent(transform, false);
        obj.tag = "Enemy";
        obj.AddComponent<BoxCollider>().isTrigger = true;
        obj.AddComponent<AvatarEnemy>();
        // BossDFA gets its own animator, both Helios bosses share one, and BossJunkyJeep falls to
        // the plain AniController.
        AniController ani = (AniController)obj.AddComponent(type == typeof(BossDFA) ? typeof(BossDFAAniController) : isHelios ? typeof(BossHeliosAniController) : typeof(AniController));
        // Three empty Spine animation references fill the animator's shoot slots.
        ani.shoot = new[] { ScriptableObject.CreateInstance<Spine.Unity.AnimationReferenceAsset>(), ScriptableObject.CreateInstance<Spine.Unity.AnimationReferenceAsset>(), ScriptableObject.CreateInstance<Spine.Unity.AnimationReferenceAsset>() };
        // BossHelios gets no dedicated class in this chain and falls through to
        // StateBossController.
        obj.AddComponent(type == typeof(BossJunkyJeep) ? typeof(StateBossJunkyJeppController) : type == typeof(BossHeliosH) ? typeof(StateBossHelios) : type == typeof(BossDFA) ? typeof(StateBossDFA) : typeof(StateBossController));
        // The `as` cast works for both choices because HeliosWeaponController is assigned to a
        // BossWeaponController variable.
        BossWeaponController weapon = new GameObject("weaponController").AddComponent(type == typeof(BossHelios) ? typeof(HeliosWeaponController) : typeof(BossWeaponController)) as BossWeaponController;
        weapon.transform.SetParent(obj.transform, false);
        weapon.listWave = new List<UbhBaseShot>();
        if (type == typeof(BossJunkyJeep))
        {
            // Only BossJunkyJeep gets a wave on its main weapon here; the H bosses add theirs in
            // the slot loop below.
            weapon.listWave.Add(CreateBossWave(typeof(BulletEnemyWave), weapon.transform));
        }
        // Zero length for the non-Helios bosses, so the loop body never runs for them.
        GameObject[] drones = new GameObject[isHelios ? 2 : 0];
        for (int i = 0; i < drones.Length; i++)
        {
            drones[i] = new GameObject("drone" + i);
            drones[i].transform.SetParent(obj.transform, false);
            DroneBossWave droneWave = (DroneBossWave)CreateBossWave(typeof(DroneBossWave), drones[i].transform);
            // Drone waves fire the boss bullet id 7, which keeps the damage its wave gives it.
            droneWave.idWeapon = (IdWeapon)ID_BULLET_BOSS;
            droneWave.rotate = 180f;
            drones[i].AddComponent<DroneBoss>();
        }
        // The boss component is added only after its animator, state controller, weapon and drones
        // exist on the object.
        AbsBossController bossController = (AbsBossController)obj.AddComponent(type);
        boss = bossController;
        boss.weaponController = weapon;
        // fxShield is read right after AddComponent, so the new boss must already hold that object
        // by then. Its trigger collider and Enemy tag make shield hits count as enemy hits.
        bossController.mColliderShield = bossController.fxShield.AddComponent<BoxCollider>();
        bossController.mColliderShield.isTrigger = true;
        bossController.fxShield.tag = "Enemy";
        if (boss is BossHelios)
        {
            ((BossHelios)boss).droneLeft = drones[0];
            ((BossHelios)boss).droneRight = drones[1];
            // The animation event of the boss's looping clip: the drones fire each time it comes round.
            ani.skeletonAnimation.AnimationState.Complete += entry => { if (!boss.stateParameter.isDie) ((BossHelios)boss).ShootNormalBullet(); };
        }
        else if (boss is BossHeliosH)
        {
            ((BossHeliosH)boss).droneLeft = drones[0];
            ((BossHeliosH)boss).droneRight = drones[1];
            ((BossHeliosH)boss).effectGuns = new[] { new GameObject("effectGun0"), new GameObject("effectGun1") };
        }
        else if (boss is BossDFA)
        {
            RocketDFAFake rocketFake = new GameObject("rocketFake").AddComponent<RocketDFAFake>();
            rocketFake.transform.SetParent(obj.transform, false);
            // rocketsFake is a non-public field of BossDFA, so it is set through reflection with a
            // one-element list.
            typeof(BossDFA).GetField("rocketsFake", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(boss, new List<RocketDFAFake> { rocketFake });
        }
        // JsonUtility.FromJsonOverwrite only replaces fields named in the JSON, so anything wired
        // above that the JSON does not mention survives. When the asset is missing, the boss keeps
        // its component defaults.
        TextAsset prefab = Resources.Load<TextAsset>(StringHelper.BOSS_DATA_PATH + type.Name);
        if (prefab != null)
        {
            JsonUtility.FromJsonOverwrite(prefab.text, boss);
        }
        AbsBossHController bossH = boss as AbsBossHController;
        if (bossH != null)
        {
            bossH.lstSlotAttack = new List<SlotAttack>();
            // BossDFA lists six slots, three of them null; any other AbsBossHController gets two
            // HeliosRocketWave slots.
            Type[] slots = type == typeof(BossDFA) ? new[] { typeof(DFAWaveMachineGun), null, null, null, typeof(DFAWaveMachineGun), typeof(DFAWaveRockets) } : new[] { typeof(HeliosRocketWave), typeof(HeliosRocketWave) };
            for (int i = 0; i < slots.Length; i++)
            {
                // A null slot still gets its own empty weapon and SlotAttack, so lstSlotAttack
                // keeps one entry per slot position, six for BossDFA.
                BossWeaponController slot = new GameObject("slotAttack" + i).AddComponent<BossWeaponController>();
                slot.transform.SetParent(obj.transform, false);
                slot.listWave = new List<UbhBaseShot>();
                if (slots[i] != null)
                {
                    weapon.listWave.Add(CreateBossWave(slots[i], slot.transform));
                }
                bossH.lstSlotAttack.Add(new SlotAttack { weapon = slot });
            }
        }
        // Runs last, after JSON values and attack slots are in place.
        boss.InitFisrt(id);
        return boss;
    }

    private UbhBaseShot CreateBossWave(Type type, Transform parent)
    {
        // The GameObject is named after the wave type. With worldPositionStays false the wave
        // keeps a zero local offset under its parent.
        UbhBaseShot wave = (UbhBaseShot)new GameObject(type.Name).AddComponent(type);
        wave.transform.SetParent(parent, false);
        return wave;
    }

    /// <summary>
    /// The zone's look of a trap is its sprite (TrapEnemy.Init), so every zone shares the pool.
    /// </summary>
    public AbsEnemyController SpawnEnemyWithZone(int id, TypeZone typeZone)
    {
        return SpawnEnemy(id);
    }

    public AbsDecorateController SpawnDecorate(int id, TypeZone typeZone)
    {
        // typeZone takes no part in building or pooling; the pool is keyed by id alone.
        AbsDecorateController decorate = Take(dicPoolDecorate, id);
        if (decorate == null)
        {
            decorate = (AbsDecorateController)Create(DECORATE_TYPES[id], "Decorate" + id);
            decorate.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("decorate_" + id);
            // DecorateLeft spawns at the left edge and DecorateRight at the right edge; every
            // other class, e.g. Bird at id 6, uses MID.
            decorate.edgeSpawn = decorate is DecorateLeft ? EDGE_SPAWN.EDGE_LEFT : decorate is DecorateRight ? EDGE_SPAWN.EDGE_RIGHT : EDGE_SPAWN.MID;
            decorate.InitFisrt(id, this);
        }
        return decorate;
    }

    private T Take<T>(Dictionary<int, Pool<T>> pools, int id) where T : class
    {
        // Lazily adds the id's pool, so the first request for any id always gets null from Get and
        // triggers creation.
        if (!pools.ContainsKey(id))
        {
            pools.Add(id, new Pool<T>());
        }
        return pools[id].Get();
    }

    private Component Create(Type type, string name)
    {
        GameObject obj = new GameObject(name);
        // Inactive before AddComponent, so the component's Awake waits until the caller activates
        // the object. With worldPositionStays false it sits at the manager's local origin.
        obj.SetActive(false);
        obj.transform.SetParent(transform, false);
        return obj.AddComponent(type);
    }
}
