/*
 * A shop avatar asset that adds one isBaseAvatar flag, true by default.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataAvatar", fileName = "Avatar_1.asset")]
public class ShopDataAvatar : AbsItemShop {
    public bool isBaseAvatar = true;
}
