using UnityEngine;

/// <summary>
/// A collection mission: the item its cars drop and how many to collect at each mission level.
/// </summary>
[CreateAssetMenu(menuName = "DataShop/DataMission", fileName = "Mission_1.asset")]
public class ShopDataMission : AbsItemShop
{
    public IndexMission itemMission;
    public int[] amountCollection;
}
