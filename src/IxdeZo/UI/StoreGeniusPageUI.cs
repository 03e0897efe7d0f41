/*
 * Drives the rune draw page of the store, offering a single draw and a ten-draw. Awake finds the
 * widgets, wires the back and draw buttons and subscribes EventHandler to the "Data" channel;
 * OnDestroy removes that subscription. A draw button click goes through
 * GeniusStoreManager.ShakeHand into DrawGold, which picks how the draw is paid for, runs it, shows
 * the rewards and casts a "Data" event. EventHandler answers that event, and other data changes,
 * by calling RefreshUI, which redraws prices, free markers and counts from GeniusStoreManager,
 * ItemManager and the current hero.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class StoreGeniusPageUI : MonoBehaviour
    {
        /// <summary>
        /// Filled by LoadContent from the prefab's child hierarchy by name; DrawGold and RefreshUI
        /// use them without null checks, so a renamed child in the prefab breaks them.
        /// </summary>
        private UILabel label_goldTimes;
        private UILabel ownedNum;
        private GameObject btn_back;
        private GameObject btn_goldOnce;
        private GameObject gold_once_label_diamond;
        private GameObject gold_once_label_item;
        private UILabel label_goldOnce;
        private GameObject goldOnce_new;
        private GameObject btn_gldTence;
        private GameObject gold_tence_label_diamond;
        private GameObject gold_tence_label_item;
        private UILabel label_goldTence;
        private UISprite goldOnceSpriteIcon;
        private UISprite spriteIcon;
        private GameObject discount_spr;
        private GameObject FreeGenius_Soft;
        private GameObject goldTence_new;
        /// <summary>
        /// Adds EventHandler as a listener on the given message channel; Awake registers only
        /// "Data", which is the channel OnDestroy removes.
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }
        public void Obsolete()
        {

        }
        /// <summary>
        /// Any of the four listed keys triggers a full RefreshUI; other keys are ignored.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            // While the page is inactive, events are dropped, so the labels can be stale until a
            // later handled event arrives.
            if (this.gameObject.activeSelf)
            {
                switch (key)
                {
                    case "GoldOnce":
                    case "GoldTence":
                    case "FriendCoin":
                    case "ItemChange":
                        RefreshUI();
                        break;
                }
            }
        }
        void Awake()
        {
            LoadContent();

            // Back closes the store and returns to the window recorded in
            // StoreWindowUI.sourceWindowKey, or to CastleWindow when none was recorded.
            UIEventListener.Get(btn_back).onClick = delegate(GameObject g)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("StoreWindow");
                if (string.IsNullOrEmpty(StoreWindowUI.sourceWindowKey) == true)
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
                }
                else
                {
                    Singleton<MMUIManager>.Instance.OpenWindow(StoreWindowUI.sourceWindowKey);
                    // The key is cleared after use so a later back press, with no new source set,
                    // falls back to CastleWindow.
                    StoreWindowUI.sourceWindowKey = string.Empty;
                }
            };
            Register("Data");
            // The draw buttons were bound to nothing: each shakes hands with the server, then pays
            // (the day's free draw, a draw token, or diamonds) and draws.
            UIEventListener.Get(btn_goldOnce).onClick = go => Singleton<GeniusStoreManager>.Instance.ShakeHand(DrawGold, go);
            // Both buttons share DrawGold; ShakeHand passes the clicked button through, and
            // DrawGold compares it against btn_gldTence to tell the ten-draw from the single draw.
            UIEventListener.Get(btn_gldTence).onClick = go => Singleton<GeniusStoreManager>.Instance.ShakeHand(DrawGold, go);
        }

        /// <summary>
        /// Pays for one draw in order of preference (free draw, owned draw token, then diamonds),
        /// runs it, shows the rewards and casts a "Data" event so the page redraws.
        /// </summary>
        private void DrawGold(GameObject btn)
        {
            GeniusStoreManager store = Singleton<GeniusStoreManager>.Instance;
            bool tence = btn == btn_gldTence;
            // AllItemDic is indexed directly, so both draw token types must be present in it.
            ItemInfo token = Singleton<ItemManager>.Instance.AllItemDic[tence ? ItemType.CostItem_Gold_TenTimes : ItemType.CostItem_Gold_Once];
            // The ten-draw is free while IsTenFreeGet is false; the single draw is free when
            // IsTodayFree is true.
            bool free = tence ? !store.IsTenFreeGet : (bool)store.IsTodayFree;
            // A free ten-draw sets IsTenFreeGet so the next one is paid; a free single draw passes
            // through here and the later branches without changing any flag.
            if (free && tence)
            {
                store.IsTenFreeGet = true;
            }
            else if (!free && Singleton<ItemManager>.Instance.GetItemNumById(token.ID) > 0)
            {
                Singleton<ItemManager>.Instance.UseItem(token.ID, 1);
            }
            else if (!free && !RewardHelper.IsCostAvailable(UsedItemType.Diamond, tence ? store.GoldTencePrice : Singleton<CommonData>.Instance.GoldOncePrice, tence ? "符文十连抽" : "符文单抽"))
            {
                return;
            }
            if (tence)
            {
                store.GoldTence();
            }
            else
            {
                store.GoldOnce();
            }
            // Shows the rewards GoldOnce or GoldTence left in CurrentRewardList.
            RewardHelper.ShowCommonRewardPopup(store.CurrentRewardList);
            // The key matches a case in EventHandler, so the page refreshes itself after the draw.
            Singleton<MessageManager>.Instance.CastEvent("Data", tence ? "GoldTence" : "GoldOnce");
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

      
        /// <summary>
        /// FindDeepChild searches by name below the given root; "haveNew", "label_diamond" and
        /// "label_item" occur under both buttons, so each is searched under its own button to get
        /// the right one.
        /// </summary>
        public void LoadContent()
        {
            label_goldTimes = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_goldTimes");
            ownedNum = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "ownedNum");
            btn_back = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "btn_back").gameObject;
            btn_goldOnce = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "btn_goldOnce").gameObject;
            label_goldOnce = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_goldOnce");
            goldOnce_new = FensaVel.UI.MMUIHelper.FindDeepChild(btn_goldOnce, "haveNew").gameObject;
            btn_gldTence = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "btn_goldTence").gameObject;
            discount_spr = FensaVel.UI.MMUIHelper.FindDeepChild(btn_gldTence, "discount_spr").gameObject;
            label_goldTence = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_goldTence");
            FreeGenius_Soft = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "FreeGenius_Soft").gameObject;
            goldTence_new = FensaVel.UI.MMUIHelper.FindDeepChild(btn_gldTence, "haveNew").gameObject;
            spriteIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(btn_gldTence, "spriteIcon");
            goldOnceSpriteIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(btn_goldOnce, "onceSpriteIcon");
            gold_once_label_diamond = FensaVel.UI.MMUIHelper.FindDeepChild(btn_goldOnce, "label_diamond").gameObject;
            gold_once_label_item = FensaVel.UI.MMUIHelper.FindDeepChild(btn_goldOnce, "label_item").gameObject;
            gold_tence_label_diamond = FensaVel.UI.MMUIHelper.FindDeepChild(btn_gldTence, "label_diamond").gameObject;
            gold_tence_label_item = FensaVel.UI.MMUIHelper.FindDeepChild(btn_gldTence, "label_item").gameObject;
        }
        /// <summary>
        /// Redraws the page in three independent parts (discount badge, single-draw cost, ten-draw
        /// cost) plus the counters; each cost picks free, token or diamond display in that order.
        /// </summary>
        public void RefreshUI()
        {
            discount_spr.SetActive(Singleton<EDActivityManager>.Instance.IsInGeniusActivity);
            // While the hero's DiscountCount is below LimitCount the extra discount is shown,
            // otherwise the normal one; the factor is multiplied by ten, so 0.8 displays as "8折"
            // and 0.75 as "7.5折".
            if (Singleton<EDActivityManager>.Instance.LimitCount > User.Me.CurHero.DiscountCount)
            {
                FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(discount_spr, "Label").text = (((float)Singleton<EDActivityManager>.Instance.GeniusDiscountEx * 10f).ToString() + "折");
            }
            else
            {
                FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(discount_spr, "Label").text = (((float)Singleton<EDActivityManager>.Instance.GeniusDiscount * 10f).ToString() + "折");
            }
            // The single draw shows "free" when available, else the owned token count with the
            // token sprite, else the diamond price.
            if (Singleton<GeniusStoreManager>.Instance.IsTodayFree)
            {
                label_goldOnce.text = Localization.Get("free");
                goldOnceSpriteIcon.spriteName = "ding_5_2";
                gold_once_label_diamond.SetActive(true);
                gold_once_label_item.SetActive(false);
                goldOnce_new.gameObject.SetActive(true);
            }
            else if (User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[ItemType.CostItem_Gold_Once]] > 0)
            {
                goldOnceSpriteIcon.spriteName = "ding_5_7_2";
                gold_once_label_diamond.SetActive(false);
                gold_once_label_item.SetActive(true);
                label_goldOnce.text = User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[ItemType.CostItem_Gold_Once]].ToString();
                goldOnce_new.gameObject.SetActive(false);
            }
            else
            {
                goldOnceSpriteIcon.spriteName = "ding_5_2";
                gold_once_label_diamond.SetActive(true);
                gold_once_label_item.SetActive(false);
                label_goldOnce.text = Singleton<CommonData>.Instance.GoldOncePrice.ToString();
                goldOnce_new.gameObject.SetActive(false);
            }
            // Same three-way choice for the ten-draw, keyed on IsTenFreeGet; with tokens in stock
            // the sprite comes from ItemUIUtil.GetItemName rather than a fixed name.
            if (Singleton<GeniusStoreManager>.Instance.IsTenFreeGet == false)
            {
                spriteIcon.spriteName = "ding_5_2";
                gold_tence_label_diamond.SetActive(true);
                gold_tence_label_item.SetActive(false);
                label_goldTence.text = Localization.Get("free");
            }
            else if (User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[ItemType.CostItem_Gold_TenTimes]] > 0)
            {
                spriteIcon.spriteName = ItemUIUtil.GetItemName(Singleton<ItemManager>.Instance.AllItemDic[ItemType.CostItem_Gold_TenTimes]);
                label_goldTence.text = User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[ItemType.CostItem_Gold_TenTimes]].ToString();
                gold_tence_label_diamond.SetActive(false);
                gold_tence_label_item.SetActive(true);
            }
            else
            {
                spriteIcon.spriteName = "ding_5_2";
                gold_tence_label_diamond.SetActive(true);
                gold_tence_label_item.SetActive(false);
                label_goldTence.text = Singleton<GeniusStoreManager>.Instance.GoldTencePrice.ToString();
            }

            // Zero remaining draws shows the "getGenius" text; otherwise the count is prefixed to
            // "drawingTips", for example 3 gives "3" followed by that text.
            if (Singleton<GeniusStoreManager>.Instance.GoldLeftTimes == 0)
            {
                label_goldTimes.text = Localization.Get("getGenius");
            }
            else
            {
                label_goldTimes.text = Singleton<GeniusStoreManager>.Instance.GoldLeftTimes.ToString() + Localization.Get("drawingTips");
            }
            ownedNum.text = User.Me.CurHero.FriendCoin.ToString();
            // The free-ten marker and its "new" badge show only while the free ten-draw is still
            // unclaimed.
            FreeGenius_Soft.SetActive(!Singleton<GeniusStoreManager>.Instance.IsTenFreeGet);
            goldTence_new.SetActive(!Singleton<GeniusStoreManager>.Instance.IsTenFreeGet);
        }
    }
}
