/*
 * Pickup that, when collected, plays the xp sound and adds its experience to ResultCollection; the
 * amount starts at 1 and is replaced at first init by the level boss data's rival drop value.
 */
using UnityEngine;

public class ExpItem : AbsItemInGame
{
    private int expValue = 1;

    public override void InitFisrt(int id, ObjectPoolManager poolManage)
    {
        base.InitFisrt(id, poolManage);

        expValue = dataController.UserProfile.levelBossData.expRivalDrop;
    }

    public override void HandleItemCollection()
    {
        AudioAssistant.Shot("xp_collect");
        ResultCollection.Instance.AddXp(expValue);
    }
}
