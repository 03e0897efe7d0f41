using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// An item reward on the activity pages and plates: icon, frame, amount and name.
    /// </summary>
    public class RewardItemUI : MonoBehaviour, IRewardSet
    {
        private UISprite icon;
        private UISprite frame;
        private UILabel label_num;
        private UILabel label_name;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            icon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "icon");
            if (icon == null)
            {
                icon = GetComponent<UISprite>();
            }
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        }

        public void SetThisRewardInfo(CommonRewardData reward)
        {
            if (icon == null && label_num == null)
            {
                LoadContent();
            }
            RewardViewUtil.Show(gameObject, reward, icon, frame, label_num, label_name);
        }
    }
}
