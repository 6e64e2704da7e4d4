/*
 * Offer popup that keeps the base reward behaviour and only plays its own NPC sound.
 */
using UnityEngine;

public class UI_VideoRewardOffer1Controller : UI_VideoRewardController
{
    public override void InitConstant()
    {
        base.InitConstant();
    }

    public override void SoundNPC()
    {
        AudioAssistant.Shot("Sound_NPC_04");
    }
}
