/*
 * Shows a popup about where an item can be obtained: its icon, frame, name and owned count, plus
 * two source rows built from the tips prefab. When the opener allows buying, it also adds a buy
 * row from buy_tips and makes both backgrounds taller. OnWindowOpen reads the item and the buy
 * flag from the hash and calls RefreshUI, which rebuilds the rows from scratch. The window listens
 * on the "Data" message channel and rebuilds again on "BuyFeed" while it is active, so the owned
 * count follows purchases.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.Data
{
    public class SourceTipsPopup : MMUIBaseWindow
    {
        private GameObject btn_close;
        
        private UIWidget Bg;
        private UISprite item_bg;
        private UISprite frame;
        private UILabel label_name;
        private UILabel label_num;
        
        private UIWidget contentBg;
        private Transform tipsPanel;

        ItemInfo thisItem;

        public GameObject tips;
        public GameObject buy_tips;

        bool canBuy = false;

        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            item_bg = MMUIHelper.FindDeepChild<UISprite>(gameObject, "item_bg");
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            contentBg = MMUIHelper.FindDeepChild<UIWidget>(gameObject, "contentBg");
            tipsPanel = MMUIHelper.FindDeepChild(gameObject, "tipsPanel");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");
            Bg = MMUIHelper.FindDeepChild<UIWidget>(gameObject, "Bg");
        }

        public void Register(string type)
        {
            // The same channel string must be passed to RemoveListener in OnDestroy, or the
            // handler stays registered after the window is gone.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the window is hidden are dropped; the next OnWindowOpen
            // refreshes anyway.
            if(gameObject.activeSelf)
            {
                switch (key)
                {
                    case "BuyFeed":
                        RefreshUI();
                        break;
                }
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_close).onClick = delegate(GameObject go) 
            {
                Singleton<MMUIManager>.Instance.CloseWindow("SourceTipsPopup"); 
            };

        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // canBuy is cleared on every open so a buy row does not carry over. thisItem, by
            // contrast, keeps the previous item when the hash has no "ItemInfo" key.
            canBuy = false;
            if (hash.Contains("ItemInfo"))
            {
                thisItem = hash["ItemInfo"] as ItemInfo;
            }

            if (hash.Contains("CanBuy"))
            {
                canBuy = (bool)hash["CanBuy"];
            }
            RefreshUI();
        }

        public void RefreshUI()
        {
            // Old rows are destroyed first, so repeated refreshes from BuyFeed do not stack
            // duplicates.
            MMUIHelper.DestroyAllChildren(tipsPanel);

            var tmp = GameObject.Instantiate(tips) as GameObject;
            // Rows sit 81 units apart: the two source rows at y 117 and 36, and the buy row below
            // them at -45.
            tmp = RewardHelper.AddPrefab(tipsPanel, tmp, Vector3.one, new Vector3(0, 117, 0));
            tmp.GetComponent<PetTipsItemUI>().SetThisPetSource(PetSourceType.PetDrawing);

            var tmp1 = GameObject.Instantiate(tips) as GameObject;
            tmp1 = RewardHelper.AddPrefab(tipsPanel, tmp1, Vector3.one, new Vector3(0, 36, 0));
            tmp1.GetComponent<PetTipsItemUI>().SetThisPetSource(PetSourceType.Secret);

            item_bg.spriteName = IxdeZo.UI.ItemUIUtil.GetItemSpriteName(thisItem);
            frame.spriteName = IxdeZo.UI.ItemUIUtil.GetItemFrameSpriteName(thisItem);
            label_name.text = thisItem.Name;
            label_num.text = "拥有： " + Singleton<ItemManager>.Instance.GetItemNumById(thisItem.ID);


            if (canBuy)
            {
                var tmp2 = GameObject.Instantiate(buy_tips) as GameObject;
                tmp2 = RewardHelper.AddPrefab(tipsPanel, tmp2, Vector3.one, new Vector3(0, -45, 0));
                tmp2.GetComponent<SourceDiamondUI>().SetDiamond(thisItem);
                // The buy row adds 70 units to both backgrounds: 480 against 410, and 285 against
                // 215.
                Bg.height = 480;
                contentBg.height = 285;
            }
            else
            {
                Bg.height = 410;
                contentBg.height = 215;
            }
        }
    }
}
