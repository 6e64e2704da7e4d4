/// <summary>
/// The mission badge: shows 1 while a mission is waiting.
/// </summary>
public class JobNotify : BaseNotify
{
    public override void Init(DataController dataController)
    {
        typeShows = new[] { USER_DATA_SIMPLE.IS_ACTIVE_MISSION };
        base.Init(dataController);
    }

    protected override void UpdateAllData()
    {
        if (OnChangeStateNotify != null) OnChangeStateNotify(dataController.UserProfile.dataPlayer.isActiveMission ? 1 : 0);
    }
}
