/*
 * Shows one required item as an icon, a frame and an owned/needed count. When the hero holds fewer
 * than needed, the icon is dimmed and an add button appears that opens ItemFromDetailPopup for
 * that item.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class rankUpItemUI : MonoBehaviour
    {
        private UISprite itemIcon;
        private UISprite itemFrame;
        private UILabel num;
        private GameObject btn_add;
        private ItemInfo thisItemInfo;
        private int needValue;

        private void Awake()
        {
            LoadContent();
            // The click handler is bound once here and sends whatever item SetItemInfo last
            // stored.
            UIEventListener.Get(btn_add).onClick = OpenDetail;
        }

        private void LoadContent()
        {
            itemIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "item");
            itemFrame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "num");
            btn_add = MMUIHelper.FindDeepChild(gameObject, "btn_add").gameObject;
        }

        public void SetItemInfo(ItemInfo item,int num)
        {
            thisItemInfo = item;
            needValue = num;
            RefreshUI();
        }

        /// <summary>
        /// Runs only from SetItemInfo, so the count does not follow inventory changes until that is
        /// called again.
        /// </summary>
        private void RefreshUI()
        {
            itemIcon.spriteName = ItemUIUtil.GetItemSpriteName(thisItemInfo);
            itemFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(thisItemInfo);
            int selfNum = (int)User.Me.CurHero.ItemInfoList[thisItemInfo];
            // With 3 owned and 5 needed, the label reads "3/5", the icon drops to 0.65 alpha and
            // the button shows. At 5 of 5, the icon is opaque and the button is hidden.
            if (selfNum >= needValue)
            {
                itemIcon.color = new Color(1f, 1f, 1f, 1f);
                btn_add.SetActive(false);
                num.text = User.Me.CurHero.ItemInfoList[thisItemInfo].ToString()+"/"+needValue.ToString();
            }
            else
            {
                itemIcon.color = new Color(1f, 1f, 1f, 0.65f);
                btn_add.SetActive(true);
                num.text = User.Me.CurHero.ItemInfoList[thisItemInfo].ToString() + "/" + needValue.ToString(); 
            }
        }

        private void OpenDetail(GameObject button)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("ItemFromDetailPopup", MMUIHelper.Hash(new object[] { "ItemInfo", thisItemInfo }));
        }
    }
}
