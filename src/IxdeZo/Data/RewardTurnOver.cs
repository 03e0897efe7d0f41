using FensaVel.UI;
using IxdeZo.UI;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A flip card of the magic cards: face down ("back") until SetTheReward turns it over to show
    /// the reward on its face ("front"); ResetPlay turns it face down again.
    /// </summary>
    public class RewardTurnOver : MonoBehaviour
    {
        private GameObject back;
        private GameObject front;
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
            Transform backTrans = MMUIHelper.FindDeepChild(gameObject, "back");
            Transform frontTrans = MMUIHelper.FindDeepChild(gameObject, "front");
            back = backTrans == null ? null : backTrans.gameObject;
            front = frontTrans == null ? null : frontTrans.gameObject;
            GameObject face = front != null ? front : gameObject;
            icon = MMUIHelper.FindDeepChild<UISprite>(face, "icon");
            frame = MMUIHelper.FindDeepChild<UISprite>(face, "frame");
            label_num = MMUIHelper.FindDeepChild<UILabel>(face, "label_num");
            label_name = MMUIHelper.FindDeepChild<UILabel>(face, "label_name");
        }

        /// <summary>
        /// Turns the card over to show the reward.
        /// </summary>
        public void SetTheReward(CommonRewardData reward)
        {
            if (back == null && front == null)
            {
                LoadContent();
            }
            RewardViewUtil.Show(null, reward, icon, frame, label_num, label_name);
            if (back != null)
            {
                back.SetActive(false);
            }
            if (front != null)
            {
                front.SetActive(true);
            }
        }

        /// <summary>
        /// Turns the card face down for a new round.
        /// </summary>
        public void ResetPlay()
        {
            if (back == null && front == null)
            {
                LoadContent();
            }
            if (back != null)
            {
                back.SetActive(true);
            }
            if (front != null)
            {
                front.SetActive(false);
            }
        }
    }
}
