/*
 * Keeps the first-purchase entry of the activity popup current. Awake caches the child objects,
 * wires the go button to leave the activity popup for the purchase popup, subscribes to the Data
 * channel and sets the tip text. Purchase and first-buy reward messages rerun RefreshUI while the
 * page is active.
 */
using System;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class FirstBuyPageUI:BaseSecondPage
    {
        private GameObject btn_go;
        private GameObject fristbuyItem;
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
        }
		        
		public void Obsolete()
		{
		}
		
		public void EventHandler(string key,Hashtable hash)
		{
			if(this.gameObject.activeSelf)
			{
				if(key == "PurchaseSuccesss"||key == "purchaseMonthCard"||key == "purchaseUltraCard"||key == "GetFirstBuyReward")
				{
					RefreshUI();
				}
			}
		}
		
        void Awake()
        {
            LoadContent();
            UIEventListener.Get(btn_go).onClick = delegate(GameObject go)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup");
                Singleton<MMUIManager>.Instance.CloseWindow("EDActivityPopup");
            };

            Register("Data");
            ActivityTips = "首次充值大于等于6元可获得首充礼包。";
        }

        /// <summary>
        /// Removes the Data listener added in Awake so that messages stop reaching a destroyed
        /// page.
        /// </summary>
        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
        }

        private void LoadContent()
        {
            btn_go = MMUIHelper.FindDeepChild(this.gameObject, "btn_go").gameObject;
            fristbuyItem = MMUIHelper.FindDeepChild(this.gameObject, "fristbuyItem").gameObject;
            label_timecount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_timecount");
        }

        /// <summary>
        /// Rebinds the item to EDActivityManager's FirstBuyActivity with a fixed title on each
        /// call.
        /// </summary>
        public override void RefreshUI()
        {
            fristbuyItem.GetComponent<SingleActivityItemUI>().SetThisActivity(Singleton<EDActivityManager>.Instance.FirstBuyActivity,"首充奖励");
        }
        
    }
}
