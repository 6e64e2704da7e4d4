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
    public class Pool<T> where T : class
    {
        private readonly Stack<T> stored = new Stack<T>();

        public void Store(T obj)
        {
            if (!stored.Contains(obj))
            {
                stored.Push(obj);
            }
        }

        public T Get()
        {
            return stored.Count > 0 ? stored.Pop() : null;
        }
    }

    private static readonly Type[] BULLET_TYPES = { typeof(ShipBullet), typeof(ShipBullet), typeof(AoeBullet), typeof(ShipBullet), typeof(TempestBullet) };
    private static readonly Type[] GAME_OBJ_TYPES = { typeof(PS_Enemy) };
    private static readonly Type[] DECORATE_TYPES = { typeof(Bridge), typeof(BridgeZone4), typeof(DecoGhost), typeof(DecorandomCenter), typeof(DecorateLeft),
        typeof(DecorateRight), typeof(Bird), typeof(DecorateLeft), typeof(DecorandomCenter) };

    public Dictionary<int, Pool<UbhBullet>> dicPoolBullet = new Dictionary<int, Pool<UbhBullet>>();
    public Dictionary<int, Pool<AbsItemInGame>> dicPoolItemInGame = new Dictionary<int, Pool<AbsItemInGame>>();
    public Dictionary<int, Pool<GameObject>> dicPoolGameObj = new Dictionary<int, Pool<GameObject>>();
    public Dictionary<int, Pool<AbsDecorateController>> dicPoolDecorate = new Dictionary<int, Pool<AbsDecorateController>>();

    public UbhBullet SpawnBullet(int id)
    {
        UbhBullet bullet = Take(dicPoolBullet, id);
        if (bullet == null && id >= 0 && id < BULLET_TYPES.Length)
        {
            bullet = (UbhBullet)Create(BULLET_TYPES[id], "Bullet" + id);
            bullet.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            if (bullet is ShipBullet)
            {
                ((ShipBullet)bullet).idWeapon = (IdWeapon)id;
            }
            bullet.InitFisrt(id, this);
        }
        return bullet;
    }

    /// <summary>
    /// Items join with the pickups; until then no item kind is known and this answers null.
    /// </summary>
    public AbsItemInGame SpawnItem(int id)
    {
        return Take(dicPoolItemInGame, id);
    }

    public GameObject SpawnGameObj(int id)
    {
        GameObject obj = Take(dicPoolGameObj, id);
        if (obj == null)
        {
            AbsObjectController controller = (AbsObjectController)Create(GAME_OBJ_TYPES[id], "GameObj" + id);
            controller.InitFisrt(id, this);
            obj = controller.gameObject;
        }
        return obj;
    }

    public AbsDecorateController SpawnDecorate(int id, TypeZone typeZone)
    {
        AbsDecorateController decorate = Take(dicPoolDecorate, id);
        if (decorate == null)
        {
            decorate = (AbsDecorateController)Create(DECORATE_TYPES[id], "Decorate" + id);
            decorate.InitFisrt(id, this);
        }
        return decorate;
    }

    private T Take<T>(Dictionary<int, Pool<T>> pools, int id) where T : class
    {
        if (!pools.ContainsKey(id))
        {
            pools.Add(id, new Pool<T>());
        }
        return pools[id].Get();
    }

    private Component Create(Type type, string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        obj.transform.SetParent(transform, false);
        return obj.AddComponent(type);
    }
}
