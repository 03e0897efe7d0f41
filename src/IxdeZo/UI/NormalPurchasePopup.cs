/*
 * Fills a purchase confirmation from the open hash on each opening and stores the given callback.
 * The yes button runs that callback without closing the popup, so the callback decides whether the
 * window closes. The no button just closes it. The item section appears only when the hash carries
 * an ItemInfo; its count is the amount held at opening and is not updated while the popup stays
 * open.
 */
using System;
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// Asks to confirm a diamond purchase (MessageHelper.ShowPurchaseTimesMessage, the adventure's
    /// dice). Keys: Title, Content, ContentTips, Price, PurchaseCallBack (Action) and an optional
    /// Item (ItemInfo) shown with the count held. The yes button runs the callback, which makes its
    /// own checks and closes this popup when the purchase succeeds; a refusal leaves it open.
    /// </summary>
    public class NormalPurchasePopup : MMUIBaseWindow
    {
        private UILabel label_title;
        private UILabel label_content;
        private UILabel label_contentTips;
        private UILabel label_price;
        private GameObject itemObj;
        private UISprite itemIcon;
        private UISprite itemFrame;
        private UILabel label_itemNum;
        private GameObject btn_yes;
        private GameObject btn_no;

        /// <summary>
        /// Replaced on every opening, so yes runs the callback of the latest opening. It is null
        /// when the key is missing.
        /// </summary>
        private Action purchaseCallBack;

        public override void LoadContent()
        {
            base.LoadContent();
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            label_content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
            label_contentTips = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_contentTips");
            label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
            itemObj = MMUIHelper.FindDeepChild(gameObject, "item").gameObject;
            itemIcon = MMUIHelper.FindDeepChild<UISprite>(itemObj, "itemIcon");
            itemFrame = MMUIHelper.FindDeepChild<UISprite>(itemObj, "iFrame");
            label_itemNum = MMUIHelper.FindDeepChild<UILabel>(itemObj, "label_itemNum");
            btn_yes = MMUIHelper.FindDeepChild(gameObject, "btn_yes").gameObject;
            btn_no = MMUIHelper.FindDeepChild(gameObject, "btn_no").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_yes).onClick = delegate (GameObject go)
            {
                // With no callback, yes does nothing and the popup stays open.
                if (purchaseCallBack != null)
                {
                    purchaseCallBack();
                }
            };
            UIEventListener.Get(btn_no).onClick = delegate (GameObject go)
            {
                MMUIManager.Instance.CloseWindow("NormalPurchasePopup");
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // A missing key gives empty text.
            label_title.text = hash.ContainsKey("Title") ? hash["Title"] as string : string.Empty;
            label_content.text = hash.ContainsKey("Content") ? hash["Content"] as string : string.Empty;
            label_contentTips.text = hash.ContainsKey("ContentTips") ? hash["ContentTips"] as string : string.Empty;
            // ToString lets Price be any type, such as an int. A missing key shows "0".
            label_price.text = hash.ContainsKey("Price") ? hash["Price"].ToString() : "0";
            purchaseCallBack = hash.ContainsKey("PurchaseCallBack") ? hash["PurchaseCallBack"] as Action : null;

            ItemInfo item = hash.ContainsKey("Item") ? hash["Item"] as ItemInfo : null;
            // Hidden when there is no "Item" entry or its value is not an ItemInfo.
            itemObj.SetActive(item != null);
            if (item != null)
            {
                itemIcon.spriteName = ItemUIUtil.GetItemSpriteName(item);
                itemFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(item);
                // Shows the item's name followed by the number held. For example, with three held
                // it reads the name then " x3".
                label_itemNum.text = MMUIHelper.BuildString(item.Name, " x", ItemManager.Instance.GetItemNumById(item.ID));
            }
        }
    }
}
