/*
 * Shows one talent reward: Awake finds the icon, frame and amount widgets and sets a tap handler,
 * and SetThisRewardInfo fills them from a CommonRewardData and keeps it for that handler.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// A talent or talent-fragment reward: the talent's icon and frame and the amount; a tap shows
    /// the reward's tips.
    /// </summary>
    public class RewardGeniusItemUI : MonoBehaviour, IRewardSet
    {
        private UISprite icon;
        private UISprite frame;
        private UILabel label_num;
        private CommonRewardData thisReward;

        void Awake()
        {
            LoadContent();
            UIEventListener.Get(gameObject).onClick = delegate
            {
                // A tap before any SetThisRewardInfo call finds no reward and does nothing.
                if (thisReward != null)
                {
                    RewardHelper.ShowCommonRewardTips(thisReward);
                }
            };
        }

        private void LoadContent()
        {
            icon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "icon");
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");
        }

        public void SetThisRewardInfo(CommonRewardData reward)
        {
            // Lets SetThisRewardInfo run before Awake has run, for example on an object not yet
            // activated, by finding the widgets itself.
            if (icon == null)
            {
                LoadContent();
            }
            thisReward = reward;
            icon.spriteName = GeniusUIUtil.GetGeniusIconSprite(reward.Genius);
            frame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(reward.Genius);
            // Value is cast to int, so any fractional part is dropped: 2.9 shows as x2.
            label_num.text = "x" + (int)reward.Value;
        }
    }
}
