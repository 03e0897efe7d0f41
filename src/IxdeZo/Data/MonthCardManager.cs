/*
 * Tracks whether the player holds the month card or the ultra card and whether each card's daily
 * reward was claimed today, and starts purchases and claims. InitLocalData builds both purchase
 * records from compensation config entries, fills the daily reward lists and registers the records
 * with the payment manager. It must run before any login or refresh payload arrives, because
 * HandleLoginOrRefreshEvent writes purchase counts into those records. A claim sends
 * receiveMonthCard or receiveUltraCard to the server, and OnServerMessage routes the reply of the
 * same name to a handler that grants the rewards, sets the claimed flag and casts a Data event.
 */
using XLua;
using System;
using System.Collections.Generic;
using IxdeZo.AB;
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using LitJson;

namespace IxdeZo.Data
{
    [LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
    public class MonthCardManager : Singleton<MonthCardManager>
    {
        public bool IsMonthCardUser { set; get; }

        public bool IsUltraCardUser { set; get; }

        /// <summary>
        /// Read from the server on login or refresh and set true by a successful claim reply. It is
        /// reset to false when a refresh carries needRefreshCommonData set to true.
        /// </summary>
        public bool HasTodayMonthCardGet;

        public bool HasTodayUltraCardGet;

        /// <summary>
        /// Changes only when the payload has an isCardOpen key: iPhone builds take the server value
        /// and every other platform sets true. Without the key it keeps its last value, which is
        /// false at start.
        /// </summary>
        public bool IsCardOpen;

        /// <summary>
        /// Left untouched when the server sends an empty end date, so it keeps the previously
        /// parsed date or default(DateTime).
        /// </summary>
        public DateTime MonthCardEndDate;

        /// <summary>
        /// InitLocalData appends to this list instead of replacing it, so a second call would
        /// double every entry. A successful claim grants, logs and shows this same list.
        /// </summary>
        public List<CommonRewardData> MonthCardDailyReawrd;

        public List<CommonRewardData> UltraCardDailyReward;

        public CardPurchaseInfo MonthCardPurchaseInfo;

        public CardPurchaseInfo UltraCardPurchaseInfo;

        /// <summary>
        /// Ultra card outranks month card: a player flagged for both reports UltraCard, and with
        /// neither flag set the result is Normal.
        /// </summary>
        public PrivilegeType CurrentUserType
        {
            get
            {
                if (IsUltraCardUser)
                {
                    return PrivilegeType.UltraCard;
                }
                else if (IsMonthCardUser)
                {
                    return PrivilegeType.MonthCard;
                }
                return PrivilegeType.Normal;
            }
        }

        public MonthCardManager()
        {
            MonthCardDailyReawrd = new List<CommonRewardData>();
            UltraCardDailyReward = new List<CommonRewardData>();
        }

        /// <summary>
        /// Until this runs, claim replies and login or refresh payloads never reach this manager.
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefreshEvent;
        }

        /// <summary>
        /// Resets ownership only; claim flags, end date, purchase counts and the card-open switch
        /// keep their values.
        /// </summary>
        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            IsMonthCardUser = false;
            IsUltraCardUser = false;
        }

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            MonthCardPurchaseInfo = new CardPurchaseInfo();
            // Find returns null when no compensation entry has this id, and reading ProductId then
            // throws NullReferenceException, so the config must contain both entries.
            MonthCardPurchaseInfo.ProductID = MonoSingleton<LocalData>.Instance.CompensateData.Find(t => t.CompensateId == "月卡补偿").ProductId;
            // Price and diamond reward are fixed in code with the same tenfold ratio for both
            // cards: 30 gives 300 diamonds here, and 88 gives 880 for the ultra card.
            MonthCardPurchaseInfo.Price = 30;
            MonthCardPurchaseInfo.RewardDiamond = 300;
            MonthCardPurchaseInfo.PurchaseType = "MonthCard";
            MonthCardPurchaseInfo.ProductName = "月卡";
            MonthCardPurchaseInfo.ProductDescribe = "获得月卡特权及赠品";
            // The callback only casts a Data event carrying this record, tagged purchaseMonthCard;
            // the ultra card callback does the same with purchaseUltraCard.
            MonthCardPurchaseInfo.PurchaseSuccessCallBack = () =>
            {
                //记录单笔订单信息
                Singleton<MessageManager>.Instance.CastEvent("Data", null, MonthCardPurchaseInfo, "purchaseMonthCard");
            };

            UltraCardPurchaseInfo = new CardPurchaseInfo();
            UltraCardPurchaseInfo.ProductID = MonoSingleton<LocalData>.Instance.CompensateData.Find(t => t.CompensateId == "至尊卡补偿").ProductId;
            UltraCardPurchaseInfo.Price = 88;
            UltraCardPurchaseInfo.RewardDiamond = 880;
            UltraCardPurchaseInfo.PurchaseType = "UltraCard";
            UltraCardPurchaseInfo.ProductName = "至尊卡";
            UltraCardPurchaseInfo.ProductDescribe = "获得至尊卡特权及赠品";
            UltraCardPurchaseInfo.PurchaseSuccessCallBack = () =>
            {
                //记录单笔订单信息
                Singleton<MessageManager>.Instance.CastEvent("Data", null, UltraCardPurchaseInfo, "purchaseUltraCard");
            };

            MonthCardDailyReawrd.Add(new CommonRewardData(CommonRewardType.Diamond, 100));
            MonthCardDailyReawrd.Add(new CommonRewardData(CommonRewardType.Honour, 500));

            UltraCardDailyReward.Add(new CommonRewardData(CommonRewardType.Diamond, 100));
            UltraCardDailyReward.Add(new CommonRewardData(CommonRewardType.Honour, 500));
            UltraCardDailyReward.Add(new CommonRewardData(CommonRewardType.Melten, 2000));
            // The ultra card's item reward is the ItemManager entry with key 1, so that table must
            // already hold key 1 when this runs.
            var item = Singleton<ItemManager>.Instance.AllItemDic[1];
            UltraCardDailyReward.Add(new CommonRewardData(CommonRewardType.Item, item, 1));

            //Sdk支付类型中加入对应的月卡信息
            Singleton<SDKPayMentManager>.Instance.AllPurchaseList.Add(MonthCardPurchaseInfo.ProductID, MonthCardPurchaseInfo);
            Singleton<SDKPayMentManager>.Instance.AllPurchaseList.Add(UltraCardPurchaseInfo.ProductID, UltraCardPurchaseInfo);
        }

        /// <summary>
        /// Expects data.userCardInfo to carry all seven card fields. Values go through ToString and
        /// then Parse, so a JSON boolean true becomes "True", which bool.Parse accepts, and a
        /// string "true" also passes. A value that Parse rejects throws partway, and the fields
        /// assigned before it stay updated.
        /// </summary>
        public void HandleLoginOrRefreshEvent(JsonData data)
        {
            var userMonthCardInfo = data["userCardInfo"];
            IsMonthCardUser = bool.Parse(userMonthCardInfo["isMonthCardUser"].ToString());
            IsUltraCardUser = bool.Parse(userMonthCardInfo["isUltraCardUser"].ToString());
            HasTodayMonthCardGet = bool.Parse(userMonthCardInfo["hasTodayMonthCardGet"].ToString());
            HasTodayUltraCardGet = bool.Parse(userMonthCardInfo["hasTodayUltraCardGet"].ToString());
            MonthCardPurchaseInfo.PurchaseTimes = int.Parse(userMonthCardInfo["monthCardPurchaseTime"].ToString());
            UltraCardPurchaseInfo.PurchaseTimes = int.Parse(userMonthCardInfo["ultraCardPurchaseTime"].ToString());

            if (((System.Collections.IDictionary)data).Contains("isCardOpen"))
            {
                // Only iPhone builds follow the server's switch; other platforms set it true
                // whatever the server sends.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    IsCardOpen = bool.Parse( data["isCardOpen"].ToString());
                }
                else
                {
                    IsCardOpen = true;
                }
            }

            string monthCardEndDate = userMonthCardInfo["monthCardEndDate"].ToString();
            // An empty string skips the parse; a non-empty value that DateTime.Parse cannot read
            // throws.
            if(!string.IsNullOrEmpty(monthCardEndDate))
            {
                MonthCardEndDate = DateTime.Parse(monthCardEndDate);
            }

            //是否需要刷新数据
            if (((System.Collections.IDictionary)data).Contains("needRefreshCommonData"))
            {
                // This is a direct cast, so the value must be a real JSON boolean, not the string
                // form the Parse calls above accept. Because it runs last, a true value clears
                // both claim flags even if userCardInfo just reported them as claimed.
                bool needRefresh = (bool)data["needRefreshCommonData"];
                if (needRefresh)
                {
                    HasTodayMonthCardGet = false;
                    HasTodayUltraCardGet = false;
                }
            }
        }

        public void StartPurchaseMonthCard()
        {
            Singleton<SDKPayMentManager>.Instance.StartPurchase(MonthCardPurchaseInfo);
        }

        /// <summary>
        /// Only sends the request with the current hero's UUID. Nothing changes locally until the
        /// receiveMonthCard reply comes back through OnServerMessage, so HasTodayMonthCardGet stays
        /// false in the meantime.
        /// </summary>
        public void StartGetTodayMonthCard()
        {
            var data = new JsonData();
            data["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("receiveMonthCard",data, "receiveMonthCard");
        }

        public void StartGetTodayUltraCard()
        {
            var data = new JsonData();
            data["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("receiveUltraCard", data, "receiveUltraCard");
        }

        /// <summary>
        /// On success it grants the list, logs it as MonthCardReward, marks today as claimed, opens
        /// the reward popup and casts getMonthCard. On failure it shows the server's error text and
        /// leaves the flag alone, which requires an error key in the reply.
        /// </summary>
        public void GetTodayMonthCardReward(JsonData data)
        {
            bool isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                RewardHelper.GetReward(MonthCardDailyReawrd,RewardSourceType.Card);
                RewardHelper.RewardFigureOut("月卡奖励", MonthCardDailyReawrd, IxviVexDataLog.ChangeType.MonthCardReward);
                HasTodayMonthCardGet = true;
                //显示奖励界面
                RewardHelper.ShowCommonRewardPopup(MonthCardDailyReawrd,0f,0f);
                Singleton<MessageManager>.Instance.CastEvent("Data", "getMonthCard");
            }
            else
            {
                //弹出提示内容
                MessageHelper.ShowShortMessage(new[] { data["error"].ToString() });
            }
        }

        /// <summary>
        /// Same flow as the month card handler, using the ultra card list, log type and
        /// getUltraCard event.
        /// </summary>
        public void GetTodayUltraCardReward(JsonData data)
        {
            bool isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                RewardHelper.GetReward(UltraCardDailyReward, RewardSourceType.Card);
                RewardHelper.RewardFigureOut("至尊卡奖励", UltraCardDailyReward, IxviVexDataLog.ChangeType.UltraCardReward);
                HasTodayUltraCardGet = true;
                //显示奖励界面
                RewardHelper.ShowCommonRewardPopup(UltraCardDailyReward,0f,0f);
                Singleton<MessageManager>.Instance.CastEvent("Data", "getUltraCard");
            }
            else
            {
                //弹出提示内容
                MessageHelper.ShowShortMessage(new[] { data["error"].ToString() });
            }
        }

        public void StartPurchaseUltraCard()
        {
            Singleton<SDKPayMentManager>.Instance.StartPurchase(UltraCardPurchaseInfo);
        }

        /// <summary>
        /// The two names differ, so at most one handler runs per message; every other event name is
        /// ignored.
        /// </summary>
        private void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "receiveMonthCard")
            {
                GetTodayMonthCardReward(data);
            }
            if (eventName == "receiveUltraCard")
            {
                GetTodayUltraCardReward(data);
            }
        }
    }
}
