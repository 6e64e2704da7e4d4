using UnityEngine;

/// <summary>
/// The crew badge: how many drone boxes the gold opens, up to the last number sprite.
/// </summary>
public class CrewNotify : BaseNotify
{
    /// <summary>
    /// The gold one box costs (the crew tutorial tops the gold up to it).
    /// </summary>
    private const int PRICE_BOX = 50;

    public override void Init(DataController dataController)
    {
        typeShows = new[] { USER_DATA_SIMPLE.GOLD_CASH };
        base.Init(dataController);
    }

    protected override void UpdateAllData()
    {
        int number = Mathf.Min(dataController.UserProfile.dataPlayer.goldCash / PRICE_BOX,
            dataController.dataResource.listSpriteNumberNofitication.Length - 1);
        if (OnChangeStateNotify != null) OnChangeStateNotify(number);
    }
}
