/*
 * Offer popup with its own NPC sound that, after a finished video, hides itself after 1.5 seconds.
 */
using UnityEngine;
public class UI_VideoRewardOffer3Controller : UI_VideoRewardController
{
    public override void SoundNPC()
    {
        AudioAssistant.Shot("Sound_NPC_03");
    }

    public override System.Collections.IEnumerator DelayToShowPresent()
    {
        yield return CoroutineUtil.WaitForRealSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
