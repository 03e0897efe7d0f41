/*
 * Shows one entry in the store's item list and handles its purchase. SetStoreInfo binds a
 * StoreItemInfo, hooks the purchase button and calls RefreshUI, which sets the currency icon, the
 * discount badge, the price, one of the equip, rune fragment or item panels (with a click handler
 * for details), and the sold-out overlay. PurchaseItem checks the cost with RewardHelper, asks
 * StoreManager to buy and redraws the entry.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel;

namespace IxdeZo.UI
{
    public class StoreItemUI : MonoBehaviour
    {
        private GameObject Discount;
        private UILabel label_discount;
        private UILabel label_name;
        private UILabel label_num;
        private GameObject btn_purchase;
        private UISprite icon_purchase;
        private UILabel label_price;
        private GameObject SoldOut;
        /// <summary>
        /// Set by SetStoreInfo; RefreshUI and PurchaseItem dereference it, so SetStoreInfo must run
        /// before either.
        /// </summary>
        private StoreItemInfo thisStoreItemInfo;
        private GameObject itemObject;
        private GameObject GeniusFrag;
        private GameObject EquipItem;
        private GameObject equip_new;
        private GameObject commonObject;
        void Awake()
        {
            // LoadContent also runs again in SetStoreInfo, so the widget references exist even if
            // SetStoreInfo is called before Awake has run.
            LoadContent();
        }

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        void LoadContent()
        {
            Discount = MMUIHelper.FindDeepChild(this.gameObject, "discount").gameObject;
            label_discount = MMUIHelper.FindDeepChild<UILabel>(Discount, "Label");
            label_name = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_name");
            label_num = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_num");
            btn_purchase = MMUIHelper.FindDeepChild(this.gameObject, "btn_purchase").gameObject;
            icon_purchase = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "icon_purchase");
            label_price = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_price");

            itemObject = MMUIHelper.FindDeepChild(this.gameObject, "item").gameObject;
            GeniusFrag = MMUIHelper.FindDeepChild(this.gameObject, "genius").gameObject;
            EquipItem = MMUIHelper.FindDeepChild(this.gameObject, "equip").gameObject;
            equip_new = MMUIHelper.FindDeepChild(EquipItem, "haveNew").gameObject;
            commonObject = MMUIHelper.FindDeepChild(this.gameObject, "common").gameObject;
            SoldOut = MMUIHelper.FindDeepChild(this.gameObject, "soldOut").gameObject;
        }

        public void SetStoreInfo(StoreItemInfo item)
        {
            thisStoreItemInfo = item;
            LoadContent();

            // Assigning onClick replaces any earlier handler, so binding a new item several times
            // never stacks purchases.
            UIEventListener.Get(btn_purchase).onClick = PurchaseItem;
            RefreshUI();
        }
        public void RefreshUI()
        {
            // All content panels are hidden first and the switch below reopens just one, so a
            // reused entry never shows a previous item's panel; an unlisted reward type leaves all
            // of them hidden.
            itemObject.gameObject.SetActive(false);
            GeniusFrag.gameObject.SetActive(false);
            EquipItem.gameObject.SetActive(false);
            commonObject.gameObject.SetActive(false);

            // Only diamond and gold set the icon; any other currency keeps whatever sprite was
            // there before.
            if (thisStoreItemInfo.ThisUsedItemType == UsedItemType.Diamond)
            {
                icon_purchase.spriteName = "ding_5_2";
            }
            else if (thisStoreItemInfo.ThisUsedItemType == UsedItemType.Gold)
            {
                icon_purchase.spriteName = "ding_5_1";
            }
            if (thisStoreItemInfo.IsDiscount)
            {
                Discount.gameObject.SetActive(true);
                label_discount.text = thisStoreItemInfo.DiscountLable;
            }
            else
            {
                Discount.gameObject.SetActive(false);
            }
            label_price.text = thisStoreItemInfo.Price.ToString();
            // Each case fills the shared name and count labels, for example a value of 5 shows
            // "x5", then sets the panel's sprite, its button's normal sprite and its frame.
            switch (thisStoreItemInfo.RewardType)
            {
                case CommonRewardType.Equip:
                    EquipItem.gameObject.SetActive(true);
                    if (thisStoreItemInfo.Equip.IsNew)
                    {
                        equip_new.SetActive(true);
                    }
                    else
                    {
                        equip_new.SetActive(false);
                    }
                    label_name.text = thisStoreItemInfo.Equip.Name;
                    label_num.text = "x" + thisStoreItemInfo.Value.ToString();
                    EquipItem.GetComponent<UISprite>().spriteName = EquipUIUtil.GetEquipSpriteName(thisStoreItemInfo.Equip);
                    EquipItem.GetComponent<UIButton>().normalSprite = EquipUIUtil.GetEquipSpriteName(thisStoreItemInfo.Equip);
                    MMUIHelper.FindDeepChild<UISprite>(EquipItem, "frame").spriteName = EquipUIUtil.GetEquipFrameSpriteName(thisStoreItemInfo.Equip);
                    MMUIHelper.FindDeepChild<JewelPanelHelper>(EquipItem, "jewelPanel").SetJewels(thisStoreItemInfo.Equip.JewelNum);
                    // Opens the equipment detail popup for this entry's equip, telling it the
                    // request came from the store.
                    UIEventListener.Get(EquipItem).onClick = delegate(GameObject go)
                    {
                        Singleton<MMUIManager>.Instance.OpenWindow("EquipDetailPopup", MMUIHelper.Hash("FromWindow", "Store", "EquipInfo", thisStoreItemInfo.Equip));
                    };
                    break;
                case CommonRewardType.GeniusFrag:
                    GeniusFrag.gameObject.SetActive(true);
                    label_name.text = thisStoreItemInfo.Genius.Name;
                    label_num.text = "x" + thisStoreItemInfo.Value.ToString();
                    GeniusFrag.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(thisStoreItemInfo.Genius);
                    GeniusFrag.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(thisStoreItemInfo.Genius);
                    MMUIHelper.FindDeepChild<UISprite>(GeniusFrag.gameObject, "frame").spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisStoreItemInfo.Genius);
                    // The reward data is built once per refresh and captured by the click handler,
                    // so the tip shows the values from the last refresh; Value is cast to int for
                    // it.
                    CommonRewardData geniusFrag = new CommonRewardData(IxdeZo.Data.CommonRewardType.GeniusFrag, thisStoreItemInfo.Genius, (int)thisStoreItemInfo.Value);
                    UIEventListener.Get(GeniusFrag).onClick = delegate(GameObject go)
                    {
                        RewardHelper.ShowCommonRewardTips(geniusFrag);
                    };
                    break;
                case CommonRewardType.Item:
                    itemObject.gameObject.SetActive(true);
                    label_name.text = thisStoreItemInfo.Item.Name;
                    label_num.text = "x" + thisStoreItemInfo.Value.ToString();
                    itemObject.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(thisStoreItemInfo.Item);
                    itemObject.GetComponent<UIButton>().normalSprite = ItemUIUtil.GetItemSpriteName(thisStoreItemInfo.Item);
                    MMUIHelper.FindDeepChild<UISprite>(itemObject, "frame").spriteName = ItemUIUtil.GetItemFrameSpriteName(thisStoreItemInfo.Item);
                    CommonRewardData itemInfo = new CommonRewardData(IxdeZo.Data.CommonRewardType.Item,thisStoreItemInfo.Item, (int)thisStoreItemInfo.Value); ;
                    UIEventListener.Get(itemObject).onClick = delegate(GameObject go)
                    {
                        RewardHelper.ShowCommonRewardTips(itemInfo);
                    };
                    break;
            }
            // The overlay follows IsSoldOut on every refresh, so a purchase that changes it is
            // shown by the RefreshUI call in PurchaseItem.
            if (thisStoreItemInfo.IsSoldOut)
            {
                SoldOut.gameObject.SetActive(true);
            }
            else
            {
                SoldOut.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// RewardHelper.IsCostAvailable checks the price in this entry's currency and is tagged
        /// with the black-store purchase log type; when it returns false, nothing is bought or
        /// redrawn.
        /// </summary>
        public void PurchaseItem(GameObject btn)
        {
            if (RewardHelper.IsCostAvailable(thisStoreItemInfo.ThisUsedItemType, thisStoreItemInfo.Price, "黑店购买", IxviVexDataLog.ConsumeChangeType.BlackStorePurchase))
            {
                Singleton<StoreManager>.Instance.PurchaseItem(thisStoreItemInfo);
                // Redraws right after the purchase so a changed sold-out state or price is shown
                // at once.
                RefreshUI();
            }

        }
    }
}
