/*
 * Asset of in-game prefabs for ships, enemies, bosses, weapons, items, drones and other objects.
 * It also holds zone-keyed decoration, light and background-effect collections, enemy, boss and
 * boss-movement data, and trap data in an EnemyWithZoneDictionary, all serialized through Odin's
 * SerializedScriptableObject.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "DataInGame", menuName = "Data/DataResourceInGame", order = 2)]
public class DataResourceInGame : SerializedScriptableObject
{
    [Header("Ship")] public GameObject[] listObjShip;

    [Header("Enemy")] public GameObject[] listObjEnemy;

    public GameObject[] listObjEnemyBoss;

    [Header("Weapon")] public GameObject[] listObjWeapon;

    [Header("Item")] public GameObject[] listObjItemInGame;

    [Header("Drone")] public GameObject[] listObjDrone;

    [Header("Other")] public GameObject[] listObjInGame;

    /// <summary>
    /// Decorations, lights and background effects share the ZoneWithDecorateDictionary type.
    /// </summary>
    [Header("Decorate")] public ZoneWithDecorateDictionary lisDecorates;
    public ZoneWithDecorateDictionary listLights;

    [Header("FX Background")] 
    public ZoneWithDecorateDictionary listFxBg;

    [Header("Data Enemy And Boss")] public DataEnemy[] listDataEnemies;

    public DataEnemy[] listDataBoss;

    public DataBossState[] listDataBossMove;

    [Header("Trap")] public EnemyWithZoneDictionary trapMapWithZone;
}
