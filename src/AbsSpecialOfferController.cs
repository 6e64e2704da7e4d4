/*
 * Special offer screen base whose defaults mean no offer: showing is not allowed, pack id and
 * index are 0, the level-based lookups return -1 for none, and the countdown lasts one minute.
 */
using UnityEngine;
using System;

public class AbsSpecialOfferController : AbsExtraScreenController
{
    public IndexExtraUIObject indexUI;
    public virtual bool IsAllowShow()
    {
        return false;
    }

    public virtual void SetCurrentIndex()
    {
    }

    public virtual int GetIdPack()
    {
        return 0;
    }

    public virtual int GetIndexPack()
    {
        return 0;
    }

    public virtual int GetIndexSpecialPackByLevel()
    {
        return -1;
    }

    public virtual int GetIdSpecialPackByLevel()
    {
        return -1;
    }

    public virtual TimeSpan GetTimeSpanCountDown()
    {
        // Hours, minutes, seconds: one minute.
        return new TimeSpan(0, 1, 0);
    }

}
