/*
 * Drone shop asset, made from the editor menu: damage, distTimeShoot, timeToDie.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataDrone", fileName = "Drone_1.asset")]
public class ShopDataDrone : AbsItemShop
{
    public float[] damage;
    public float distTimeShoot;
    public float timeToDie;
}
