/*
 * Shows one purchase offer in a shop list. SetThisPurchaseInfo stores a PurchaseInfo, fills the
 * labels through Refresh, and points the buy button at StartPurchase, which passes the stored
 * offer to SDKPayMentManager. Refresh derives a value multiple that decides whether a special
 * badge shows and which caption it carries.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class PurchaseItemUI : MonoBehaviour
    {
        UILabel label_reward;
        UILabel label_bonus;
        UISprite sprite_diamond;
        UILabel label_price;
        GameObject btn_purchase;
        GameObject specialReward;
        UILabel special_label;
        PurchaseInfo thisPurchaseInfo;



        void Awake()
        {
            LoadContent();
        }
        public void LoadContent()
        {
            label_reward = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_reward");
            label_bonus = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_bonus");
            label_price = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_price");
            sprite_diamond = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "sprite_diamond");
            btn_purchase = MMUIHelper.FindDeepChild(this.gameObject, "btn_purchase").gameObject;
            specialReward = MMUIHelper.FindDeepChild(this.gameObject, "specialReward").gameObject;
            special_label = MMUIHelper.FindDeepChild<UILabel>(specialReward, "special_label");

        }
        public void SetThisPurchaseInfo(PurchaseInfo purchase)
        {
            thisPurchaseInfo = purchase;
            Refresh();
            // The click handler is reset after Refresh on every call, and it reads
            // thisPurchaseInfo when clicked.
            UIEventListener.Get(btn_purchase).onClick = StartPurchase;
        }

        public void StartPurchase(GameObject btn)
        {
            Singleton<SDKPayMentManager>.Instance.StartPurchase(thisPurchaseInfo);
        }

        public void Refresh()
        {
            // radio is integer division of TotalValue by RewardDiamond, so any fraction is
            // dropped: 650 over 200 gives 3.
            int radio = thisPurchaseInfo.TotalValue / thisPurchaseInfo.RewardDiamond;
            // The badge shows from a multiple of 3 upward. Multiples 3 to 10 each get their own
            // caption, and anything above 10 falls to the default caption.
            specialReward.SetActive(radio>=3);
            switch (radio)
            { 
                case 3:
                    special_label.text = "三倍超值";
                    break;
                case 4:
                    special_label.text = "四倍超值";
                    break;
                case 5:
                    special_label.text = "五倍超值";
                    break;
                case 6:
                    special_label.text = "六倍超值";
                    break;
                case 7:
                    special_label.text = "七倍超值";
                    break;
                case 8:
                    special_label.text = "八倍超值";
                    break;
                case 9:
                    special_label.text = "九倍超值";
                    break;
                case 10:
                    special_label.text = "十倍超值";
                    break;
                default:
                    special_label.text = "超值奖励";
                    break;
            }
            label_reward.text = thisPurchaseInfo.RewardDiamond.ToString();
            // The bonus text uses FirstDiamond until the offer has been bought once, then
            // BonusDiamond.
            label_bonus.text = Localization.Get("give") + (thisPurchaseInfo.PurchaseTimes > 0 ? thisPurchaseInfo.BonusDiamond : thisPurchaseInfo.FirstDiamond).ToString();
            label_price.text = MMUIHelper.BuildString("[FFFF28FF]¥[-]", " ", thisPurchaseInfo.Price);
            // The icon name follows PurchaseID, but IDs 7 and above reuse the sprite for 6, e.g.
            // ID 9 shows "4.7_2_6".
            sprite_diamond.spriteName = "4.7_2_" + thisPurchaseInfo.PurchaseID.ToString();
            if (thisPurchaseInfo.PurchaseID >= 7)
            {
                sprite_diamond.spriteName = "4.7_2_6";
            }
        }
    }
}
