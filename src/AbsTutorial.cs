/*
 * Tutorial screen base that steps through talk lines. InitConstant resets to the first line and
 * shows it. Each ShowTalk call passes the current index to the OnTalkToIndex hook and then
 * advances it.
 */
using UnityEngine;

public class AbsTutorial : AbsExtraScreenController
{
    [SerializeField]
    protected string[] listTalk;
    protected int indexTalk;

    public override void InitConstant()
    {
        base.InitConstant();
        indexTalk = 0;
        ShowTalk();
    }

    protected virtual void ShowTalk()
    {
        OnTalkToIndex(indexTalk);
        indexTalk++;
    }
    protected virtual void OnTalkToIndex(int index)
    {

    }

}
