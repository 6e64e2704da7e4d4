/// <summary>
/// Offer popup that grants the same amounts as the base class but shows each one as a random range
/// containing it, such as 9-112 for 100, and hides itself 1.5 seconds after a finished video.
/// </summary>
public class UI_VideoRewardOffer4Controller : UI_VideoRewardController
{
    private static string KEY_REWARD_MIN_OFFER_4 = "KEY_REWARD_MIN_{0}_OFFER_4";
    private static string KEY_REWARD_MAX_OFFER_4 = "KEY_REWARD_MAX_{0}_OFFER_4";

    public override void SoundNPC()
    {
        AudioAssistant.Shot("Sound_NPC_01");
    }

    public override void SetUpReward()
    {
        int currentUserLeyel = dataController.UserProfile.dataPlayer.level;

        valueRewards = new int[numberElement];
        int index = 0;
        string correctFormat = "{0}-{1}";
        foreach (var item in data.reward)
        {
            // valueRewards keeps the exact amount that OnResultFinish grants; only the displayed
            // text is randomized.
            valueRewards[index] = (int)(item.Value * data.GetFactorReward(item.Key, currentUserLeyel));
            videoRewardView.SetIcon(index, dataController.dataResource.listIconReward[(int)item.Key]);

            string fakeFormat = string.Format(correctFormat, RandomMinValue(valueRewards[index]), RandomMaxValue(valueRewards[index]));
            videoRewardView.SetValue(index, fakeFormat);

            index++;
        }
        videoRewardView.SetDecription(data.adDescription);
    }

    public override System.Collections.IEnumerator DelayToShowPresent()
    {
        yield return CoroutineUtil.WaitForRealSeconds(1.5f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Integer Range excludes its upper bound, so the lower end is 9 to 89 for a value of 100 and 1
    /// to 3 for a value of 5.
    /// </summary>
    int RandomMinValue(int value)
    {
        if(value < 10)
        {
            return UnityEngine.Random.Range(1, value - 1);
        }   

        return UnityEngine.Random.Range(9, value - 10);
    }
    /// <summary>
    /// The upper end always lies above the value: 6 to 19 for 5, 40 to 49 for 30, and 110 to 129
    /// for 100.
    /// </summary>
    int RandomMaxValue(int value)
    {
        if(value < 10)
        {
            return UnityEngine.Random.Range(value + 1, value + 15);
        }
        if(value < 50)
        {
            return UnityEngine.Random.Range(value + 10,value + 20);
        }
        return UnityEngine.Random.Range(value + 10,value + 30);
    }

}
