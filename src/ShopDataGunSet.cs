/*
 * Gun set shop asset, made from the editor menu; adds nothing to AbsItemShop.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataGunSet", fileName = "GunSet_1.asset")]
public class ShopDataGunSet : AbsItemShop
{
}
