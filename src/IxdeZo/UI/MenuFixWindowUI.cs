/*
 * Keeps the hub's top bar in step with the current hero and opens the main windows from its
 * buttons. The labels redraw on open and on "Gold", "Diamond", "LevelUp" or "ChangeName" messages.
 * The buy-gold panel is a child toggled in place and redraws when shown or after a purchase
 * message; its two buttons only call PurchaseGoldManager. The head icon and seven buttons share
 * OnMenuClick, which picks a window key by comparing the clicked object, while the chat button
 * opens a child panel instead of a window.
 */
using System.Collections;
using IxdeZo.Data;
using IxdeZo.Utils;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// The fixed menu of the hub: the hero's head (account details), name, level, gold and diamond on top, and the buttons
    /// that open the main windows.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class MenuFixWindowUI : MMUIBaseWindow
    {
        UILabel label_name;

        UILabel label_level;

        UILabel label_gold;

        UILabel label_diamond;

        GameObject headIcon;

        GameObject btn_castle;

        GameObject btn_hero;

        GameObject btn_bag;

        GameObject btn_pet;

        GameObject btn_map;

        GameObject btn_setting;

        GameObject btn_task;

        GameObject btn_chat;

        // the chat room: a panel of this window, shown over the hub
        ChatRoomBaseWindowUI chatRoom;

        // buying gold for diamonds (PurchaseGoldManager): a panel of this window, shown and hidden by btn_buyGold
        GameObject btn_buyGold;

        /// <summary>
        /// The panel itself; its active state decides whether RefreshBuyGold draws anything.
        /// </summary>
        GameObject buyGold;

        GameObject btn_buyOnce;

        GameObject btn_buyFive;

        /// <summary>
        /// Shows today's remaining purchases, read from DailyDataManager rather than
        /// PurchaseGoldManager.
        /// </summary>
        UILabel label_leftTimes;

        UILabel label_oncePrice;

        UILabel label_onceGold;

        UILabel label_fivePrice;

        UILabel label_fiveGold;

        // 注册
        public void Register(string type)
        {
            // OnInitialize calls this with "Data", the same channel OnDestroy unsubscribes from.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // There is no active check here, so the top bar updates even while the window is
            // hidden. The two tests are independent, so one key can match only one of them.
            if (key == "Gold" || key == "Diamond" || key == "LevelUp" || key == "ChangeName")
            {
                RefreshTop();
            }
            if (key == "buyGoldOnce" || key == "buyGoldFive")
            {
                // RefreshBuyGold returns at once while the panel is hidden, so purchase messages
                // cost nothing then.
                RefreshBuyGold();
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();

            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_gold = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gold");
            label_diamond = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_diamond");
            headIcon = MMUIHelper.FindDeepChild(gameObject, "headIcon").gameObject;
            btn_castle = MMUIHelper.FindDeepChild(gameObject, "btn_castle").gameObject;
            btn_hero = MMUIHelper.FindDeepChild(gameObject, "btn_hero").gameObject;
            btn_bag = MMUIHelper.FindDeepChild(gameObject, "btn_bag").gameObject;
            btn_pet = MMUIHelper.FindDeepChild(gameObject, "btn_pet").gameObject;
            btn_map = MMUIHelper.FindDeepChild(gameObject, "btn_map").gameObject;
            btn_setting = MMUIHelper.FindDeepChild(gameObject, "btn_setting").gameObject;
            btn_task = MMUIHelper.FindDeepChild(gameObject, "btn_task").gameObject;
            btn_chat = MMUIHelper.FindDeepChild(gameObject, "btn_chat").gameObject;
            chatRoom = MMUIHelper.FindDeepChild<ChatRoomBaseWindowUI>(gameObject, "ChatRoom");
            btn_buyGold = MMUIHelper.FindDeepChild(gameObject, "btn_buyGold").gameObject;
            buyGold = MMUIHelper.FindDeepChild(gameObject, "buyGold").gameObject;
            btn_buyOnce = MMUIHelper.FindDeepChild(buyGold, "btn_buyOnce").gameObject;
            btn_buyFive = MMUIHelper.FindDeepChild(buyGold, "btn_buyFive").gameObject;
            label_leftTimes = MMUIHelper.FindDeepChild<UILabel>(buyGold, "label_leftTimes");
            label_oncePrice = MMUIHelper.FindDeepChild<UILabel>(buyGold, "label_oncePrice");
            label_onceGold = MMUIHelper.FindDeepChild<UILabel>(buyGold, "label_onceGold");
            label_fivePrice = MMUIHelper.FindDeepChild<UILabel>(buyGold, "label_fivePrice");
            label_fiveGold = MMUIHelper.FindDeepChild<UILabel>(buyGold, "label_fiveGold");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Data");

            UIEventListener.Get(headIcon).onClick = OnMenuClick;
            UIEventListener.Get(btn_castle).onClick = OnMenuClick;
            UIEventListener.Get(btn_hero).onClick = OnMenuClick;
            UIEventListener.Get(btn_bag).onClick = OnMenuClick;
            UIEventListener.Get(btn_pet).onClick = OnMenuClick;
            UIEventListener.Get(btn_map).onClick = OnMenuClick;
            UIEventListener.Get(btn_setting).onClick = OnMenuClick;
            UIEventListener.Get(btn_task).onClick = OnMenuClick;
            UIEventListener.Get(btn_chat).onClick = OpenChatRoom;
            UIEventListener.Get(btn_buyGold).onClick = delegate (GameObject go)
            {
                // Refreshing after the toggle fills the labels when the panel has just been shown;
                // when it has just been hidden, RefreshBuyGold returns without drawing.
                buyGold.SetActive(!buyGold.activeSelf);
                RefreshBuyGold();
            };
            UIEventListener.Get(btn_buyOnce).onClick = delegate (GameObject go) { Singleton<PurchaseGoldManager>.Instance.BuyOnce(); };
            UIEventListener.Get(btn_buyFive).onClick = delegate (GameObject go) { Singleton<PurchaseGoldManager>.Instance.BuyFive(); };
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshTop();
        }

        void RefreshTop()
        {
            HeroInfo hero = User.Me.CurHero;
            // With no current hero, the labels keep whatever text they last had.
            if (hero == null)
            {
                return;
            }
            label_name.text = hero.UserHeroName;
            label_level.text = "Lv." + (int)hero.CurLevel;
            // Gold is formatted through GetSNDisplay from a float, while diamonds are shown as a
            // plain int.
            label_gold.text = MMUIHelper.GetSNDisplay((float)hero.Gold);
            label_diamond.text = ((int)hero.Diamond).ToString();
        }

        void RefreshBuyGold()
        {
            // Nothing is read or drawn while the panel is hidden.
            if (!buyGold.activeSelf)
            {
                return;
            }
            PurchaseGoldManager buy = Singleton<PurchaseGoldManager>.Instance;
            int once = (int)buy.RewardGoldOnce;
            label_leftTimes.text = "今日剩余次数：" + (int)Singleton<DailyDataManager>.Instance.LeftPurchaseGoldTime;
            label_oncePrice.text = ((int)buy.BuyOncePrice).ToString();
            label_onceGold.text = "银币 +" + once;
            label_fivePrice.text = ((int)buy.Buy5Price).ToString();
            // The five-pack gold is shown as five times the single reward, for example 1000 gives
            // "银币 +5000". Its price comes separately from Buy5Price.
            label_fiveGold.text = "银币 +" + once * 5;
        }

        void OpenChatRoom(GameObject go)
        {
            // The panel is activated before Open so that it is live when opened.
            chatRoom.gameObject.SetActive(true);
            chatRoom.Open();
        }

        void OnMenuClick(GameObject go)
        {
            string key = null;
            // Every object wired to OnMenuClick in OnInitialize matches exactly one branch below,
            // so key is set by the time OpenWindow runs.
            if (go == headIcon) key = "AccountDetailPopup";
            else if (go == btn_castle) key = "CastleWindow";
            else if (go == btn_hero) key = "HeroDetailWindow";
            else if (go == btn_bag) key = "BagWindow";
            else if (go == btn_pet) key = "PetWindow";
            else if (go == btn_map) key = "BigMapWindow";
            else if (go == btn_setting) key = "SettingPopup";
            else if (go == btn_task) key = "EDTaskPopup";
            Singleton<MMUIManager>.Instance.OpenWindow(key);
        }
    }
}
