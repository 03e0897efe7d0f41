/*
 * Guild gift window that shows the remaining daily request count, the guild badge, the guild gold,
 * and a recycling scroll list of pending gift requests. Values are read from GuildDataManager's
 * current guild status; each request is wrapped in GiftRequestData and handed to a LoopScrollView,
 * whose callback passes it to GeniusRequestItemUI. The whole window refreshes on open and on the
 * "RefreshGuildGiftData" and "RefreshGuildData" messages, while "GuildGold" updates only the gold
 * label and "successfulGuildGift" spawns a gold effect. The request button opens the genius
 * request popup only while request chances remain.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace IxdeZo.UI
{
    public class GuildGiftWindowUI : MMUIBaseWindow
    {
        public GameObject RequestItem;
        /// <summary>
        /// Prefab cloned once for every "successfulGuildGift" message.
        /// </summary>
        public GameObject goldFx;

        //View
        private UISprite guildIcon;
        private UILabel requestAvailable;

        //Click
        private GameObject btn_help;
        private GameObject itemParent;
        private GameObject btn_back;
        private GameObject btn_request;
        private GameObject btn_guildGold;

        /// <summary>
        /// Gold label under the gold button, written both by RefreshWindow and by the "GuildGold"
        /// message.
        /// </summary>
        private UILabel curgold;

        //Scroll
        private UIScrollView requestScroll;

        public override void OnInitialize()
        {
            base.OnInitialize();
            // OnDestroy removes the listener from "Data" only, matching this registration.
            Register("Data");
            UIEventListener.Get(btn_help).onClick = OnHelpButtonClick;
            UIEventListener.Get(btn_request).onClick = OnRequestButtonClick;
            UIEventListener.Get(btn_back).onClick = OnBackButtonClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            RefreshWindow();
        }

        public override void LoadContent()
        {
            guildIcon = MMUIHelper.FindDeepChild(gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
            requestAvailable = MMUIHelper.FindDeepChild(gameObject, "requestTime").gameObject.GetComponent<UILabel>();
            btn_help = MMUIHelper.FindDeepChild(gameObject, "btn_help").gameObject;
            itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent").gameObject;
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_request = MMUIHelper.FindDeepChild(gameObject, "btn_request").gameObject;
            btn_guildGold = MMUIHelper.FindDeepChild(gameObject, "btn_curGuildGold").gameObject;
            // The gold label is found by name under the gold button rather than by a deep search
            // of the whole window.
            curgold = btn_guildGold.transform.FindChild("goldLabel").gameObject.GetComponent<UILabel>();
            requestScroll = MMUIHelper.FindDeepChild(gameObject, "RequestScroll").gameObject.GetComponent<UIScrollView>();
        }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (!this.gameObject.activeSelf)
            {
                return;
            }

            if (key == "RefreshGuildGiftData")
            {
                // Both refresh keys rebuild the whole window; the checks below are independent of
                // this chain and run whatever matched here.
                RefreshWindow();
            }

            else if (key == "RefreshGuildData")
            {
                RefreshWindow();
            }

            if (key == "GuildGold")
            {
                // The label takes the value carried by the message instead of re-reading the
                // manager.
                curgold.text = hash["newValue"].ToString();
            }

            if (key == "successfulGuildGift")
            {
                TriggerGoldFx();
            }

        }

        private void OnHelpButtonClick(GameObject btn)
        {
            // Shows the fixed rules about daily request chances, request lifetime and gifting in a
            // standard text popup with a title.
            MessageHelper.ShowNormalText("1.每人每天有1次请求赠送的机会,次数在5:00刷新.\n2.请求信息最多保留24小时.\n3.只有已合成的符文才能请求赠送.\n4.给他人赠送符文碎片后,己方会收获帮贡.\n5.给他人赠送的符文碎片会直接加入受赠方的符文中.", "帮会捐献");
        }

        private void OnRequestButtonClick(GameObject btn)
        {
            // Only a remaining count of exactly 0 blocks the popup; in that case a short notice is
            // shown instead.
            if (GuildDataManager.Instance.MyCurrentGuildStatus.GiftInfo.RequestChanceRemain == 0)
            {
                MessageHelper.ShowShortMessage("你今天的请求机会已经用尽");
                return;
            }
            Singleton<MMUIManager>.Instance.OpenWindow("GuildGeniusRequestPopup");
        }

        private void OnBackButtonClick(GameObject btn)
        {
            // Leaving closes this window first and then opens the guild main window.
            Singleton<MMUIManager>.Instance.CloseWindow("GuildGiftWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
        }

        public void TriggerGoldFx()
        {
            // Each call makes a new instance parented under the item parent at almost its local
            // origin.
            GameObject goldFxIns = GameObject.Instantiate(goldFx) as GameObject;
            goldFxIns.transform.parent = itemParent.transform;
            goldFxIns.transform.localScale = new Vector3(1, 1, 1);
            goldFxIns.transform.localPosition = new Vector3(1, 1, 1);
            // The effect's RenderQueueModifier is pointed at the help button's widget.
            goldFxIns.GetComponent<FensaVel.UI.RenderQueueModifier>().m_target = btn_help.GetComponent<UIWidget>();
        }


        public void RefreshWindow()
        {
            // Outside a guild none of the labels or the list are touched.
            if (!GuildDataManager.Instance.MyCurrentGuildStatus.IsInGuild)
            {
                return;
            }
            // The denominator is fixed text, so one remaining chance reads as "1/1" after the
            // prefix.
            requestAvailable.text = "今日剩余请求次数:" + GuildDataManager.Instance.MyCurrentGuildStatus.GiftInfo.RequestChanceRemain.ToString() + "/1";
            // The badge sprite name is a fixed prefix plus the icon ID, so icon ID 3 gives
            // "5.8_tb_3".
            guildIcon.spriteName = "5.8_tb_" + GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID.ToString();
            curgold.text = GuildDataManager.Instance.MyGuildGoldNumber.ToString();
            RefreshRequestScroll();
        }

        public void RefreshRequestScroll()
        {
            List<LoopItemData> objList = new List<LoopItemData>();

            // The manager's list is read directly; each entry is wrapped in a new GiftRequestData
            // below.
            List<GeniusGiftRequestData> dataList = GuildDataManager.Instance.MyCurrentGuildStatus.GiftInfo.RequestList;


            for (int i = 0; i < dataList.Count; i++)
            {
                GiftRequestData data = new GiftRequestData(dataList[i]);
                objList.Add(data);
            }

            // The loop scroll view gets the full wrapped list and calls OnInitRequestData to fill
            // each item object it binds.
            requestScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(objList, OnInitRequestData);
        }

        private void OnInitRequestData(LoopItemObject request, LoopItemData itemData)
        {
            // The "as" cast yields null for any other item data type, and reading member.data
            // would then throw.
            GiftRequestData member = itemData as GiftRequestData;

            GeniusRequestItemUI widget = request.widget.GetComponent<GeniusRequestItemUI>();
            widget.InitItem(member.data);
        }


    }
}
