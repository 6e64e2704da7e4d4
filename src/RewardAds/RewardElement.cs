using UnityEngine;
using UnityEngine.UI;

namespace RewardAds
{
    /// <summary>
    /// One reward of an offer pop-up: its icon and its amount.
    /// </summary>
    public class RewardElement : MonoBehaviour
    {
        [SerializeField] private Image imgIcon;
        [SerializeField] private Text txtAmount;

        /// <summary>
        /// Shows this copy of the element prefab as the reward at index.
        /// </summary>
        public void InitConstant(int index, UI_VideoRewardController controller)
        {
            gameObject.SetActive(true);
        }

        public void SetIcon(Sprite sprIcon)
        {
            imgIcon.sprite = sprIcon;
        }

        public void SetAmount(int amount)
        {
            txtAmount.text = amount.ToString();
        }

        public void SetValueString(string value)
        {
            txtAmount.text = value;
        }

        public Transform GetTransformImage()
        {
            return imgIcon.transform;
        }
    }
}
