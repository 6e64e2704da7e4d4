using UnityEngine;

/// <summary>
/// The lab badge: how many owned pick-ups the coins can upgrade, up to the last number sprite.
/// </summary>
public class LabNotify : BaseNotify
{
    public override void Init(DataController dataController)
    {
        typeShows = new[] { USER_DATA_SIMPLE.COIN };
        base.Init(dataController);
    }

    protected override void UpdateAllData()
    {
        DataPlayer dataPlayer = dataController.UserProfile.dataPlayer;
        int number = 0;
        foreach (PickupInventory pickUp in dataPlayer.listPickUpInventory)
        {
            int[] prices = dataController.dataInput.listDataPickUp.Find(data => data.id == pickUp.id).quanityCoinUpgrade;
            if (pickUp.level < prices.Length && prices[pickUp.level] <= dataPlayer.coin) number++;
        }
        number = Mathf.Min(number, dataController.dataResource.listSpriteNumberNofitication.Length - 1);
        if (OnChangeStateNotify != null) OnChangeStateNotify(number);
    }
}
