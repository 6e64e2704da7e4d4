/*
 * Fills the upgrade-done panel with the tier label shown one-based (level 0 reads "LV.1"), the
 * reward, the cooldown in hours and that tier's pig skin.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;


public class PiggyUpgradeDoneView : MonoBehaviour
{
    public SkeletonGraphic skeletonAnimation_NewPig;
    public NameSkinPiggy[] skinsPig;
    public Text level_Txt;
    public Text valueReward_Txt;
    public Text coolDown_Txt;
    public void Show(int levelPig, float valueReward, float coolDown)
    {
        level_Txt.text = "LV." + (levelPig + 1).ToString();
        valueReward_Txt.text = valueReward.ToString();
        coolDown_Txt.text = coolDown.ToString() + " HR";

        skeletonAnimation_NewPig.initialSkinName = skinsPig[levelPig].skinName;
        skeletonAnimation_NewPig.Initialize(true);
        skeletonAnimation_NewPig.Skeleton.SetSkin(skinsPig[levelPig].skinName);
    }
}
