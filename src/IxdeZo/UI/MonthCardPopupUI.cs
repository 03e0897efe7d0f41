/*
 * Draws both card rows from MonthCardManager. For each card it shows either a price and a buy
 * button (card not held), a get button (held, today's reward not yet taken), or a "got" marker
 * (held and taken). RefreshUI runs on open and again when a card, purchase or VIP message arrives
 * on "Data" while the popup is active. Every button only calls MonthCardManager or MMUIManager, so
 * state changes reach the popup only through those messages. The month card shows days left
 * against server time, and the ultra card shows fixed text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The month and ultra card popup (castle btn_monthcard, and the "not a card user" offers):
    /// each card's state and daily reward, a buy button that starts the card's purchase while the
    /// card is not held, a button that asks the server for today's reward while it is, and a way
    /// to the VIP page. Opened without arguments.
    /// </summary>
    public class MonthCardPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_vip;
        private UILabel label_vip;

        private UILabel label_monthState;
        private UILabel label_monthReward;
        private GameObject btn_buyMonth;
        private GameObject btn_getMonth;
        private GameObject monthGot;

        private UILabel label_ultraState;
        private UILabel label_ultraReward;
        private GameObject btn_buyUltra;
        private GameObject btn_getUltra;
        private GameObject ultraGot;

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "getMonthCard" || key == "getUltraCard" || key == "purchaseMonthCard" || key == "purchaseUltraCard"
                || key == "PurchaseSuccesss" || key == "vipValue")
            {
                // Messages that arrive while the popup is hidden are dropped; OnWindowOpen redraws
                // on the next opening.
                if (gameObject.activeSelf)
                {
                    RefreshUI();
                }
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_vip = MMUIHelper.FindDeepChild(gameObject, "btn_vip").gameObject;
            label_vip = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_vip");

            // Both card groups use the same child names, so each lookup below is scoped to its
            // group's object to find that group's own labels and buttons.
            Transform month = MMUIHelper.FindDeepChild(gameObject, "monthCard");
            label_monthState = MMUIHelper.FindDeepChild<UILabel>(month.gameObject, "label_state");
            label_monthReward = MMUIHelper.FindDeepChild<UILabel>(month.gameObject, "label_reward");
            btn_buyMonth = MMUIHelper.FindDeepChild(month.gameObject, "btn_buy").gameObject;
            btn_getMonth = MMUIHelper.FindDeepChild(month.gameObject, "btn_get").gameObject;
            monthGot = MMUIHelper.FindDeepChild(month.gameObject, "got").gameObject;

            Transform ultra = MMUIHelper.FindDeepChild(gameObject, "ultraCard");
            label_ultraState = MMUIHelper.FindDeepChild<UILabel>(ultra.gameObject, "label_state");
            label_ultraReward = MMUIHelper.FindDeepChild<UILabel>(ultra.gameObject, "label_reward");
            btn_buyUltra = MMUIHelper.FindDeepChild(ultra.gameObject, "btn_buy").gameObject;
            btn_getUltra = MMUIHelper.FindDeepChild(ultra.gameObject, "btn_get").gameObject;
            ultraGot = MMUIHelper.FindDeepChild(ultra.gameObject, "got").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("MonthCardPopup");
            };
            UIEventListener.Get(btn_vip).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("PrivilegePopup");
            };
            UIEventListener.Get(btn_buyMonth).onClick = delegate (GameObject go)
            {
                Singleton<MonthCardManager>.Instance.StartPurchaseMonthCard();
            };
            UIEventListener.Get(btn_buyUltra).onClick = delegate (GameObject go)
            {
                Singleton<MonthCardManager>.Instance.StartPurchaseUltraCard();
            };
            UIEventListener.Get(btn_getMonth).onClick = delegate (GameObject go)
            {
                Singleton<MonthCardManager>.Instance.StartGetTodayMonthCard();
            };
            UIEventListener.Get(btn_getUltra).onClick = delegate (GameObject go)
            {
                Singleton<MonthCardManager>.Instance.StartGetTodayUltraCard();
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
            RefreshUI();
        }

        public void RefreshUI()
        {
            MonthCardManager cards = Singleton<MonthCardManager>.Instance;
            // The VIP level is UserPrivilege's ToString appended to "VIP".
            label_vip.text = "VIP" + Singleton<PrivilegeManager>.Instance.UserPrivilege.ToString();

            // The month card runs until MonthCardEndDate; the ultra card is for life.
            if (cards.IsMonthCardUser)
            {
                // Days left are rounded up and floored at zero: 2.1 days left shows 3, and an end
                // date already past gives a negative span that shows 0.
                TimeSpan left = cards.MonthCardEndDate - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
                label_monthState.text = MMUIHelper.BuildString("月卡剩余", Math.Max(0, (int)Math.Ceiling(left.TotalDays)), "天");
            }
            else
            {
                // A card that is not held shows its purchase price instead of days left.
                label_monthState.text = MMUIHelper.BuildString("未开通  ¥", cards.MonthCardPurchaseInfo.Price);
            }
            // The reward line is drawn whether or not the card is held: the instant diamonds from
            // the purchase info, then the daily rewards.
            label_monthReward.text = MMUIHelper.BuildString("立得", cards.MonthCardPurchaseInfo.RewardDiamond, "元宝，每日领取", RewardText(cards.MonthCardDailyReawrd));
            // For a card not held, only the buy button shows; for a held card, exactly one of the
            // get button and the "got" marker shows, chosen by HasTodayMonthCardGet.
            btn_buyMonth.SetActive(!cards.IsMonthCardUser);
            btn_getMonth.SetActive(cards.IsMonthCardUser && !cards.HasTodayMonthCardGet);
            monthGot.SetActive(cards.IsMonthCardUser && cards.HasTodayMonthCardGet);

            // The ultra card has no end date, so when held it shows fixed text instead of a day
            // count.
            label_ultraState.text = cards.IsUltraCardUser ? "终身有效" : MMUIHelper.BuildString("未开通  ¥", cards.UltraCardPurchaseInfo.Price);
            label_ultraReward.text = MMUIHelper.BuildString("立得", cards.UltraCardPurchaseInfo.RewardDiamond, "元宝，每日领取", RewardText(cards.UltraCardDailyReward));
            btn_buyUltra.SetActive(!cards.IsUltraCardUser);
            btn_getUltra.SetActive(cards.IsUltraCardUser && !cards.HasTodayUltraCardGet);
            ultraGot.SetActive(cards.IsUltraCardUser && cards.HasTodayUltraCardGet);
        }

        private static string RewardText(List<CommonRewardData> rewards)
        {
            // Each reward is built starting with a space, which separates it from the text before
            // it and from the previous reward. An empty list gives an empty string.
            string text = string.Empty;
            foreach (CommonRewardData reward in rewards)
            {
                text += MMUIHelper.BuildString(" ", RewardViewUtil.GetName(reward), "x", reward.Value);
            }
            return text;
        }
    }
}
