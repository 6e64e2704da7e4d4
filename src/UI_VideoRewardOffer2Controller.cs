/*
 * Offer popup whose gem reward follows ResultCollection.numberClickContinues, the revive counter
 * raised by the revive panel, while other rewards use the base level formula. After a finished
 * video it hides itself after 1.5 seconds instead of reporting to EventGlobalManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_VideoRewardOffer2Controller : UI_VideoRewardController
{
    /// <summary>
    /// Gem amount per revive count, indexed by numberClickContinues and clamped to the last entry;
    /// with {5, 10, 20}, a count of 1 gives 10 and a count of 7 gives 20. The array must not be
    /// empty when the data offers diamonds.
    /// </summary>
    public int[] GEM_REWARD_FOLLOW_NUMBER_CLICK;
    public override void SoundNPC()
    {
        AudioAssistant.Shot("Sound_NPC_01");

    }

    public override System.Collections.IEnumerator DelayToShowPresent()
    {
        yield return CoroutineUtil.WaitForRealSeconds(1.5f);
        gameObject.SetActive(false);
    }
    public override void SetUpReward()
    {
        int currentUserLeyel = dataController.UserProfile.dataPlayer.level;
        int numberClickContinues = ResultCollection.Instance.numberClickContinues;
        valueRewards = new int[numberElement];
        int index = 0;
        foreach (var item in data.reward)
        {
            int reward;
            if (item.Key == TypeGift.DIAMOND)
            {
                if (numberClickContinues >= GEM_REWARD_FOLLOW_NUMBER_CLICK.Length)
                {
                    reward = GEM_REWARD_FOLLOW_NUMBER_CLICK[GEM_REWARD_FOLLOW_NUMBER_CLICK.Length - 1];
                }
                else
                {
                    reward = GEM_REWARD_FOLLOW_NUMBER_CLICK[numberClickContinues];
                }
            }
            else
            {
                reward = (int)(item.Value * data.GetFactorReward(item.Key, currentUserLeyel));
            }
            valueRewards[index] = reward;
            videoRewardView.SetIcon(index, dataController.dataResource.listIconReward[(int)item.Key]);
            videoRewardView.SetValue(index, valueRewards[index]);
            index++;
        }
        videoRewardView.SetDecription(data.adDescription);
    }
}
