using UnityEngine;

/// <summary>
/// A collection mission: the item its cars drop, how many to collect at each mission level, and
/// the NPC who gives it with its lines.
/// </summary>
[CreateAssetMenu(menuName = "DataShop/DataMission", fileName = "Mission_1.asset")]
public class ShopDataMission : AbsItemShop
{
    public IndexMission itemMission;
    public int[] amountCollection;
    public string[] chatList;
    public NPCShowMission npcShow;
}
