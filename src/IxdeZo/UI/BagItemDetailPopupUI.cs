/*
 * Shows one inventory item in a popup. The window-open hash must carry the item under "ItemInfo".
 * SetItemInfo picks the background height and what the action button does, and RefreshUI fills the
 * icon, frame, name, description and owned count. The action button either hides this popup and
 * opens the sell popup for the same item, or hides it and uses one of the item.
 */
using System.Collections;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class BagItemDetailPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_sell;
        private UILabel label_itemName;
        private UILabel label_itemDes;
        private UILabel label_curNum;
        private UISprite itemIcon;
        private UISprite itemFrame;
        private UISprite bgSprite;
        private ItemInfo thisItemInfo;
        #region Override

        public override void LoadContent()
        {
            base.LoadContent();
            bgSprite = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "bg");
            btn_close = MMUIHelper.FindDeepChild(bgSprite.gameObject, "btn_close").gameObject;
            btn_sell = MMUIHelper.FindDeepChild(bgSprite.gameObject, "btn_sell").gameObject;
            label_itemName = MMUIHelper.FindDeepChild<UILabel>(bgSprite.gameObject, "label_itemName");
            label_itemDes = MMUIHelper.FindDeepChild<UILabel>(bgSprite.gameObject, "label_des");
            label_curNum = MMUIHelper.FindDeepChild<UILabel>(bgSprite.gameObject, "label_curNum");
            itemIcon = MMUIHelper.FindDeepChild<UISprite>(bgSprite.gameObject, "itemIcon");
            itemFrame = MMUIHelper.FindDeepChild<UISprite>(itemIcon.gameObject, "iFrame");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate(GameObject g) { gameObject.SetActive(false); };
		}

        public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Without an ItemInfo entry, only an error is logged and the widgets keep whatever
            // item was shown before.
            if (hash.ContainsKey("ItemInfo"))
            {
                SetItemInfo(hash["ItemInfo"] as ItemInfo);
            }
            else
            {
                Debug.LogError("必须指定道具信息");
            }
        }

        public void SetItemInfo(ItemInfo item)
        {
            thisItemInfo = item;
            // There are three layouts. IDs 17 and 18 get a tall 298 background with a use button,
            // unsellable items get a short 204 background with no button, and all others get a
            // tall background with a sell button. The button caption and onClick are reassigned on
            // each call, so the handler matches the latest item.
            if (thisItemInfo.ID == 17 || thisItemInfo.ID == 18)//圣水 HardCode
            {
                bgSprite.height = 298;
                btn_sell.SetActive(true);
                MMUIHelper.FindDeepChild<UILabel>(btn_sell, "Label").text = "使用";
                UIEventListener.Get(btn_sell).onClick = UseItemButton;
            }
            else if (thisItemInfo.CannotSell)
            {
                bgSprite.height = 204;
                btn_sell.SetActive(false);
            }
            else
            {
                bgSprite.height = 298;
                btn_sell.SetActive(true);
                MMUIHelper.FindDeepChild<UILabel>(btn_sell, "Label").text = "出售";
                UIEventListener.Get(btn_sell).onClick = SellItemButton;
            }
            RefreshUI();
        }

        #endregion

        #region Function

        private void RefreshUI()
        {
            itemIcon.spriteName = ItemUIUtil.GetItemSpriteName(thisItemInfo);
            itemFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(thisItemInfo);
            label_itemName.text = thisItemInfo.Name;
            label_itemDes.text = thisItemInfo.Description;
            // The owned count is looked up in the hero's item table, which is keyed by the
            // ItemInfo itself.
            label_curNum.text = User.Me.CurHero.ItemInfoList[thisItemInfo].ToString();
        }

        private void SellItemButton(GameObject button)
        {
            this.gameObject.SetActive(false);
            // The same ItemInfo is passed on under the same "ItemInfo" key that this window reads.
            MMUIManager.Instance.OpenWindow("SellItemPopup", MMUIHelper.Hash("ItemInfo", thisItemInfo));
		}

        private void UseItemButton(GameObject btn)
        {
            this.gameObject.SetActive(false);
            ItemManager.Instance.UseItem(thisItemInfo, 1);
        }

        #endregion
    }
}
