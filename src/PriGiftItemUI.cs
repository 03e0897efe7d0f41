/*
 * Shows one entry in a list of time-limited gift packs. SetThisActivity stores a TimeLimitedGift,
 * and RefreshUI shows its name, discount, price, rewards and remaining purchases. Once IsReceived
 * is set, the get button is swapped for a finished marker. Clicking get passes the stored gift to
 * EDActivityManager.GetReward, and TimeLimitedItemData wraps a gift for use as a loop scroll item.
 */
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;

    public class PriGiftItemUI : MonoBehaviour
    {

        private UILabel label_name;
        private GameObject btn_get;
        private UILabel label_price;
        private GameObject btn_finish;
        private RewardPanelHelper rewardPanel;
        private UILabel label_discount;
        private UILabel label_leftTime;

        private TimeLimitedGift thisActivity;


        public class TimeLimitedItemData : LoopItemData
        {
            public TimeLimitedGift thisActivity;
            public TimeLimitedItemData(TimeLimitedGift activity)
            {
                thisActivity = activity;
            }
        }

        private void LoadContent()
        {
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            btn_get = MMUIHelper.FindDeepChild(gameObject, "btn_get").gameObject;
            label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
            btn_finish = MMUIHelper.FindDeepChild(gameObject, "btn_finish").gameObject;
            rewardPanel = MMUIHelper.FindDeepChild<RewardPanelHelper>(gameObject, "rewardPanel");
            label_discount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_discount");
            label_leftTime = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_leftTime");

        }

        private void Awake()
        {
            // The widgets must be found before the click handler is attached to btn_get.
            LoadContent();
            UIEventListener.Get(btn_get).onClick = GetReward;
        }

        /// <summary>
        /// Must be called before RefreshUI or GetReward, since both read thisActivity.
        /// </summary>
        public void SetThisActivity(TimeLimitedGift activity)
        {
            thisActivity = activity;
            RefreshUI();
        }

        public void RefreshUI()
        {
        label_name.text = thisActivity.ActivityName;
        label_discount.text = thisActivity.Discount;
        // Remaining purchases are MaxPurchaseNum minus CurrentPurchaseNum after integer casts; for
        // example, 5 and 2 give 3.
        label_leftTime.text = string.Format("剩余购买次数：{0}", ((int)thisActivity.MaxPurchaseNum - (int)thisActivity.CurrentPurchaseNum).ToString());
        rewardPanel.SetCurrentReward(thisActivity.RewardList);
        label_price.text = thisActivity.Price.ToString();
        if (thisActivity.IsReceived)
        {
            btn_finish.gameObject.SetActive(true);
            btn_get.SetActive(false);
        }
        else
        {
            btn_get.SetActive(true);
            btn_finish.SetActive(false);
        }

      
    }



        public void GetReward(GameObject btn)
        {
            Singleton<EDActivityManager>.Instance.GetReward(thisActivity);
        }

    }
