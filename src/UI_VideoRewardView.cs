/*
 * Builds one reward element per reward from the prefab under the element parent, then updates each
 * element by index with its icon, amount or text. The controller also reads an element's image
 * transform as the start point of the currency fly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_VideoRewardView : MonoBehaviour
{
    [SerializeField]
    RewardAds.RewardElement rewardElement;
    List<RewardAds.RewardElement> listRewardElements = new List<RewardAds.RewardElement>();
    [SerializeField]
    Transform transElementParent;
    [SerializeField]
    Text txtDescription;
    public void InitConstant(int numberEnement, UI_VideoRewardController controller)
    {
        for (int i = 0; i < numberEnement; i++)
        {
            var reward = Instantiate(rewardElement);
            reward.InitConstant(i, controller);
            // Passing false keeps the prefab's local layout rather than its world position.
            reward.transform.SetParent(transElementParent, false);
            listRewardElements.Add(reward);
        }
    }

    public void SetDecription(string desciption)
    {
        // Turns literal backslash-n pairs in the data text into real line breaks.
        this.txtDescription.text = desciption.Replace("\\n", "\n");
    }

    public void SetIcon(int index, Sprite sprIcon)
    {
        listRewardElements[index].SetIcon(sprIcon);
    }

    public void SetValue(int index, int value)
    {
        listRewardElements[index].SetAmount(value);
    }
    public void SetValue(int index, string value)
    {
        listRewardElements[index].SetValueString(value);
    }
    public Transform GetTransform(int index)
    {
        return listRewardElements[index].GetTransformImage();
    }
}
