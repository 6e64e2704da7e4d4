/*
 * A shop item asset, created from the DataShop/DataItemInGame menu.
 */
using Sirenix.OdinInspector;
using UnityEngine;
[CreateAssetMenu(menuName = "DataShop/DataItemInGame", fileName = "Item.asset")]
public class ItemInGameData : AbsItemShop
{
   

}
