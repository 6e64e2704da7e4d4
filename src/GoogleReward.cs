/*
 * Static rewarded-video entry points. IsReady returns false and the other methods do nothing, so a
 * caller that checks IsReady first will not call ShowVideo.
 */
using UnityEngine;


public class  GoogleReward
{
    public static void Init()
    {

    }

    public static bool IsReady()
    {
        return false;
    }

    public static void LoadVideo()
    {

    }

    public static void ShowVideo(RewardCallBack handleVideo)
{

}
}
