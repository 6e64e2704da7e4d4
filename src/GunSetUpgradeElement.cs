/*
 * Customize-tab element for gun sets. Choosing selects the set, while upgrading buys it and then
 * selects it, each after the base handling runs.
 */
using UnityEngine;

public class GunSetUpgradeElement :BaseCustomizeTabElement
{
    protected override void OnClickChoose()
    {
        base.OnClickChoose();
        controller.ChooseGunSet(index);
    }
    
    protected override void OnClickUpgrade()
    {
        base.OnClickUpgrade();
        controller.BuyGunSet(index);
        controller.ChooseGunSet(index);
    }
}
