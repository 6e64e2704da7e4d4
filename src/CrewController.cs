/*
 * The crew tab's controller. A box spends gold, unlocks the next drone the player lacks and
 * refreshes the gold shown.
 */
using UnityEngine;

/// <summary>
/// The crew tab: a box costs PRICE_BOX gold and unlocks the first drone not owned yet.
/// </summary>
public class CrewController : AbsMainMenuController
{
    public const int PRICE_BOX = 50;
    private CrewView crewView;

    public override void InitConstant()
    {
        base.InitConstant();
        crewView = GetComponent<CrewView>();
        crewView.InitConstant(this);
        InitState();
    }

    public override void InitState()
    {
        base.InitState();
        crewView.SetGold(dataController.UserProfile.dataPlayer.goldCash);
    }

    public void OnClickOpenBox()
    {
        UserProfileController profile = dataController.UserProfile;
        // Gold exactly equal to PRICE_BOX is enough.
        if (profile.dataPlayer.goldCash < PRICE_BOX)
        {
            return;
        }
        profile.UpdateGoldCash(-PRICE_BOX);
        // Takes the first drone in listDataDrone order that is not unlocked. When every drone is
        // owned, Find returns null and no drone is unlocked.
        ShopDataDrone drone = dataController.dataInput.listDataDrone.Find(item => !profile.IsThisDroneUnlocked(item.id));
        if (drone != null)
        {
            profile.UnlockNewDrone(drone.id);
        }
        InitState();
    }
}
