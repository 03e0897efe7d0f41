/*
 * This manager is the registry and shared state for the activities screen. The constructor
 * registers the built-in activities in AllActivityDic, keyed by button name, and other managers
 * add theirs through AddActivity. GetKeyFromServer then marks which activities the server opens
 * and in what order; it runs on login data or on a "refreshActivity" push. The manager also owns
 * the seven-day login goals, whose CurrentValue follows ActivityDay and moves forward on each
 * daily refresh, plus the first top-up gift, gift code exchange, and the double and discount
 * factors. GetReward hands each claim to the Save of the manager that owns it, and this class's
 * save record also carries PurchaseActivityManager's totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The activities hub. Every activity registers its ActivityInfo in AllActivityDic under its
    /// button name; the server's activity list (login reply field "activityList": [{Key,
    /// BeginDate, EndDate, Version, LimitCount, Discount, Discount2}], or the "refreshActivity"
    /// push) opens them. This manager also keeps the seven-day login ("btn_sevenDay", rows
    /// SevenDayLoginList: TargetValue is the login day), the first top-up gift ("btn_firstBuy",
    /// rows FirstBuyList, or the server's "activityReward" rows named "FirstBuy"), the gift code
    /// page ("btn_changeCode") and the double / discount activities.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class EDActivityManager : Singleton<EDActivityManager>
    {
        /// <summary>
        /// This is the activity name that server reward rows use for the first top-up gift.
        /// Seven-day rows are matched against the seven-day activity's own ActivityName instead.
        /// </summary>
        public const string FirstBuyName = "FirstBuy";

        /// <summary>
        /// The seven-day login keeps its version on TimeLimitedGiftManager with the other timed events.
        /// </summary>
        private class SevenDayLoginActivity : ActivityInfo
        {
            /// <summary>
            /// Both the getter and the setter go straight through to TimeLimitedGiftManager.
            /// Setting the version here therefore changes that manager's SevenDayLoginVersion, and
            /// this object keeps no copy of its own.
            /// </summary>
            public override int ActivityVersion
            {
                get { return Singleton<TimeLimitedGiftManager>.Instance.SevenDayLoginVersion; }
                set { Singleton<TimeLimitedGiftManager>.Instance.SevenDayLoginVersion = value; }
            }
        }

        /// <summary>
        /// These three are kept outside the dictionary too, so HasNewActivity and GetShowActivity
        /// can reach them directly. changeCodeActivity is the tab that GetShowActivity always puts
        /// last.
        /// </summary>
        private readonly ActivityInfo sevenDayActivity;
        private readonly ActivityInfo firstBuyActivity;
        private readonly ActivityInfo changeCodeActivity;

        public EDActivityManager()
        {
            AllActivityDic = new Dictionary<string, ActivityInfo>();
            SevenDayLogInActivityDic = new Dictionary<int, EDActivityInfo>();
            FirstBuyRewardList = new List<CommonRewardData>();
            ActivityKeyList = new List<string>();

            // ResetSevenDayLogin is handed over as this activity's reset callback; it restarts the
            // login count at day 1.
            sevenDayActivity = new SevenDayLoginActivity() { ButtonName = "btn_sevenDay", ActivityName = "七日登录", ResetDataCallBack = ResetSevenDayLogin };
            firstBuyActivity = new ActivityInfo() { ButtonName = "btn_firstBuy", ActivityName = "首充奖励" };
            changeCodeActivity = new ActivityInfo() { ButtonName = "btn_changeCode", ActivityName = "兑换码" };
            AddActivity(sevenDayActivity);
            AddActivity(firstBuyActivity);
            AddActivity(changeCodeActivity);
            // The double and discount entries are only registered here. Their open state and
            // numbers come from the server list, read back through IsOpen and the Discount,
            // LimitCount and Discount2 fields.
            AddActivity(new ActivityInfo() { ButtonName = "btn_doubleDungeon", ActivityName = "魔塔翻倍" });
            AddActivity(new ActivityInfo() { ButtonName = "btn_doubleSecret", ActivityName = "秘境翻倍" });
            AddActivity(new ActivityInfo() { ButtonName = "btn_doublePvp", ActivityName = "比武场翻倍" });
            AddActivity(new ActivityInfo() { ButtonName = "btn_geniusDiscount", ActivityName = "符文折扣" });
            AddActivity(new ActivityInfo() { ButtonName = "btn_petTence", ActivityName = "宠物折扣" });
            AddActivity(new ActivityInfo() { ButtonName = "btn_makeDiscount", ActivityName = "打造折扣" });
        }

        /// <summary>
        /// A second activity with a button name already in use is dropped without notice, so the
        /// first registration wins. The key is also the "Key" that the server list uses to find the
        /// activity.
        /// </summary>
        internal void AddActivity(ActivityInfo activity)
        {
            if (!AllActivityDic.ContainsKey(activity.ButtonName))
            {
                AllActivityDic.Add(activity.ButtonName, activity);
            }
        }

        #region state

        public Dictionary<string, ActivityInfo> AllActivityDic { get; set; }

        public Dictionary<int, EDActivityInfo> SevenDayLogInActivityDic { get; set; }

        /// <summary>
        /// Login day of the seven-day login (1 on the first day).
        /// </summary>
        public ObscuredInt ActivityDay { get; set; }

        /// <summary>
        /// InitLocalData sets this and does not leave it null.
        /// </summary>
        public FirstBuyActivityInfo FirstBuyActivity { get; set; }

        public List<CommonRewardData> FirstBuyRewardList { get; set; }

        /// <summary>
        /// The field is private with a getter-only property, so within this class the claim flag
        /// changes only in InitNewHeroData, GetFristBuyReward and SetSaveData.
        /// </summary>
        private ObscuredBool isFirstBuyGet = false;

        public ObscuredBool IsFirstBuyGet
        {
            get { return isFirstBuyGet; }
        }

        /// <summary>
        /// Button names the server's activity list opened, in its order.
        /// </summary>
        public List<string> ActivityKeyList { get; set; }

        /// <summary>
        /// Version of the server's activity list.
        /// </summary>
        public int activityKey { get; set; }

        #endregion

        #region double and discount activities

        /// <summary>
        /// An unknown key returns null instead of throwing, so each lookup below can fall back to a
        /// neutral value.
        /// </summary>
        private ActivityInfo Find(string key)
        {
            ActivityInfo info;
            return AllActivityDic.TryGetValue(key, out info) ? info : null;
        }

        /// <summary>
        /// An unknown key reads as closed. For a known key the result is its IsInActivity.
        /// </summary>
        private bool IsOpen(string key)
        {
            ActivityInfo info = Find(key);
            return info != null && info.IsInActivity;
        }

        public bool IsDungeonRewardDouble
        {
            get { return IsOpen("btn_doubleDungeon"); }
        }

        public bool IsSecretRewardDouble
        {
            get { return IsOpen("btn_doubleSecret"); }
        }

        public bool IsPvpRewardDouble
        {
            get { return IsOpen("btn_doublePvp"); }
        }

        public bool IsInGeniusActivity
        {
            get { return IsOpen("btn_geniusDiscount"); }
        }

        public bool IsInPetActivity
        {
            get { return IsOpen("btn_petTence"); }
        }

        public bool IsMakeEquipActivity
        {
            get { return IsOpen("btn_makeDiscount"); }
        }

        /// <summary>
        /// Genius ten-draws at the first price factor (GeniusDiscountEx).
        /// </summary>
        public int LimitCount
        {
            get { return GetActLimitCount("btn_geniusDiscount"); }
        }

        /// <summary>
        /// Genius ten-draw price factor after LimitCount draws.
        /// </summary>
        public float GeniusDiscount
        {
            get
            {
                // A missing activity gives a factor of 1, meaning no change to the price. The same
                // fallback applies to PetDiscount, MakeDiscount and GetActDiscountValue2.
                ActivityInfo info = Find("btn_geniusDiscount");
                return info == null ? 1f : info.Discount;
            }
        }

        /// <summary>
        /// Genius ten-draw price factor for the first LimitCount draws.
        /// </summary>
        public float GeniusDiscountEx
        {
            get { return GetActDiscountValue2("btn_geniusDiscount"); }
        }

        public float PetDiscount
        {
            get
            {
                ActivityInfo info = Find("btn_petTence");
                return info == null ? 1f : info.Discount;
            }
        }

        public float MakeDiscount
        {
            get
            {
                ActivityInfo info = Find("btn_makeDiscount");
                return info == null ? 1f : info.Discount;
            }
        }

        public int GetActLimitCount(string keystring)
        {
            ActivityInfo info = Find(keystring);
            // An unknown key gives 0 draws at the first factor.
            return info == null ? 0 : info.LimitCount;
        }

        public float GetActDiscountValue2(string keystring)
        {
            ActivityInfo info = Find(keystring);
            return info == null ? 1f : info.Discount2;
        }

        #endregion

        /// <summary>
        /// A seven-day login day, the first top-up gift or another activity's goal can be taken.
        /// </summary>
        public bool HasNewActivity
        {
            get
            {
                // Seven-day goals count while that activity is running, and also while the server
                // has not listed it at all. So a server list that never names "btn_sevenDay" still
                // leaves claimable days visible.
                if ((sevenDayActivity.IsInActivity || !sevenDayActivity.IsOpenByServer) && BaseActivityInfo.HasClaimable(SevenDayLogInActivityDic.Values))
                {
                    return true;
                }
                if (FirstBuyActivity != null && FirstBuyActivity.IsCompleted && !IsFirstBuyGet)
                {
                    return true;
                }
                // The remaining checks go to other managers. The growth fund counts only while the
                // server has "btn_fund" open.
                PurchaseActivityManager purchase = Singleton<PurchaseActivityManager>.Instance;
                TimeLimitedGiftManager limited = Singleton<TimeLimitedGiftManager>.Instance;
                return purchase.HasNewSumUp || purchase.HasNewDailyDiamond || purchase.HasNewPrivilegePlate
                    || limited.HasNewTotalLogin || limited.HasNewTotalConsume || limited.HasNewTotalPurchase
                    || (IsOpen("btn_fund") && Singleton<DevelopFundManager>.Instance.HasNewFund);
            }
        }

        #region events

        public void Register(string actKey)
        {
            // EventHandler becomes a listener on the given MessageManager channel;
            // InitEventListener passes "Data".
            Singleton<MessageManager>.Instance.AddListener(EventHandler, actKey);
        }

        /// <summary>
        /// A confirmed first top-up makes the first-buy gift claimable; the hub is told.
        /// </summary>
        public void EventHandler(string eventKey, Hashtable param)
        {
            // Only the three purchase events are handled. FirstBuyComplete is cast only while the
            // gift is completed and unclaimed, so a later purchase casts it again if the gift is
            // still waiting.
            if (eventKey == "purchaseDiamond" || eventKey == "purchaseMonthCard" || eventKey == "purchaseUltraCard")
            {
                if (FirstBuyActivity != null && FirstBuyActivity.IsCompleted && !IsFirstBuyGet)
                {
                    Singleton<MessageManager>.Instance.CastEvent("Data", "FirstBuyComplete");
                }
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Register("Data");
            // Login data goes through GetKeyFromServer, the same path as the "refreshActivity"
            // push, so both open activities the same way.
            Singleton<AccountManager>.Instance.ServerDataEvent += GetKeyFromServer;
            Singleton<AccountManager>.Instance.ResetEvent += HandleLoginRefresh;
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += GoRefreshActivityDaily;
        }

        private void HandleLoginRefresh(JsonData data)
        {
            // A login reply with needRefreshCommonData set to true counts as a new day and moves
            // ActivityDay forward by one. If the flag is missing or false, nothing happens.
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                GoRefreshActivityDaily();
            }
        }

        private void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "changeCode")
            {
                HandleChangeCode(data);
            }
            else if (eventName == "refreshActivity")
            {
                GetKeyFromServer(data);
            }
        }

        /// <summary>
        /// Opens the activities the server lists (window, version, numbers) and closes the others;
        /// rewards sent along ("activityReward") are taken too.
        /// </summary>
        public void GetKeyFromServer(JsonData news)
        {
            IDictionary keys = news;
            if (keys.Contains("activityKey"))
            {
                activityKey = int.Parse(news["activityKey"].ToString());
            }
            if (keys.Contains("activityList") && news["activityList"] != null && news["activityList"].IsArray)
            {
                // Every activity is closed first, so one left out of the list stays closed. This
                // only happens when "activityList" is present and is an array; otherwise the open
                // states stay as they were.
                foreach (var activity in AllActivityDic.Values)
                {
                    activity.IsOpenByServer = false;
                }
                ActivityKeyList.Clear();
                JsonData list = news["activityList"];
                for (int i = 0; i < list.Count; i++)
                {
                    string key = list[i]["Key"].ToString();
                    ActivityInfo info = Find(key);
                    // Keys with no registered activity are skipped and never enter
                    // ActivityKeyList. A repeated key keeps its first position in the list, but
                    // SetServerData runs for each occurrence, so the later entry's data is applied
                    // last.
                    if (info == null)
                    {
                        continue;
                    }
                    info.SetServerData(list[i]);
                    if (!ActivityKeyList.Contains(key))
                    {
                        ActivityKeyList.Add(key);
                    }
                }
            }
            if (keys.Contains("activityReward"))
            {
                SetActivityReward(news["activityReward"]);
            }
            // RefreshActivity is cast even when the message held none of the three fields.
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshActivity");
        }

        /// <summary>
        /// Takes activity rewards sent by the server (ActivityRewardData rows).
        /// </summary>
        public void SetActivityReward(JsonData rewardJson)
        {
            if (rewardJson == null || !rewardJson.IsArray)
            {
                return;
            }
            // These two guards clear the stored rewards once per batch, at the first row for each
            // target, so later rows in the same batch add up instead of replacing each other. For
            // example, three FirstBuy rows leave those three rewards, minus any for which
            // GetCommonReward returns null.
            bool firstBuyCleared = false;
            HashSet<int> clearedDays = new HashSet<int>();
            for (int i = 0; i < rewardJson.Count; i++)
            {
                ActivityRewardData data = JsonHelper.Deserialize<ActivityRewardData>(rewardJson[i].ToJson());
                // A row that deserialises to null is skipped and clears nothing.
                if (data == null)
                {
                    continue;
                }
                if (data.ActivityName == FirstBuyName && !firstBuyCleared)
                {
                    FirstBuyRewardList.Clear();
                    firstBuyCleared = true;
                }
                // The server's rows replace a seven-day day's rewards, as they do the first top-up's.
                if (data.ActivityName == sevenDayActivity.ActivityName && SevenDayLogInActivityDic.ContainsKey(data.ID) && clearedDays.Add(data.ID))
                {
                    SevenDayLogInActivityDic[data.ID].RewardList.Clear();
                }
                SetRewardData(data);
            }
        }

        /// <summary>
        /// Adds one reward row to the activity it names (the first top-up gift or a seven-day day).
        /// </summary>
        public void SetRewardData(ActivityRewardData awardData)
        {
            // Enum.Parse throws when RewardType is not a CommonRewardType name. That exception
            // also stops the rest of the batch in SetActivityReward.
            CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), awardData.RewardType);
            CommonRewardData reward = RewardHelper.GetCommonReward(type, awardData.RewardId, awardData.RewardNum);
            if (reward == null)
            {
                return;
            }
            // Seven-day rows whose ID has no local goal are dropped, and so are rows for any other
            // activity name.
            if (awardData.ActivityName == FirstBuyName)
            {
                FirstBuyRewardList.Add(reward);
            }
            else if (awardData.ActivityName == sevenDayActivity.ActivityName && SevenDayLogInActivityDic.ContainsKey(awardData.ID))
            {
                SevenDayLogInActivityDic[awardData.ID].RewardList.Add(reward);
            }
        }

        #endregion

        #region local data

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData",
            "IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
            LocalData local = MonoSingleton<LocalData>.Instance;
            // The first top-up gift is rebuilt from scratch here, so a second call leaves no
            // rewards from an earlier fill or from server rows.
            BaseActivityInfo.Fill(SevenDayLogInActivityDic, local.SevenDayLoginList, row => new EDActivityInfo(row));
            FirstBuyRewardList.Clear();
            FirstBuyActivity = null;
            foreach (var row in local.FirstBuyList)
            {
                // The first FirstBuyList row becomes the FirstBuyActivityInfo itself; later rows
                // only add their rewards.
                if (FirstBuyActivity == null)
                {
                    // Its constructor already adds this row's reward to FirstBuyRewardList.
                    FirstBuyActivity = new FirstBuyActivityInfo(row);
                    continue;
                }
                CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), row.RewardType);
                CommonRewardData reward = RewardHelper.GetCommonReward(type, row.RewardID, row.RewardNum);
                if (reward != null)
                {
                    FirstBuyRewardList.Add(reward);
                }
            }
            // When FirstBuyList is empty, the activity is built from a bare row with ID 1 and
            // TargetValue 1, so FirstBuyActivity is still set. Its rewards can then come only from
            // server FirstBuy rows.
            if (FirstBuyActivity == null)
            {
                FirstBuyActivity = new FirstBuyActivityInfo(new EDActivityData() { ID = 1, ActivityName = "首充奖励", TargetValue = 1 });
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // A new hero is on login day 1, with no seven-day day claimed and the first top-up
            // gift untaken. Nothing is saved at this step.
            ActivityDay = 1;
            isFirstBuyGet = false;
            BaseActivityInfo.ResetAllReceived(SevenDayLogInActivityDic.Values);
            SetActivityValue(1);
        }

        #endregion

        #region seven-day login

        public void SetActivityValue(int value)
        {
            // Every seven-day goal gets the same value, the login day. For example, on day 3 each
            // goal's CurrentValue is 3, and each goal's TargetValue decides whether that day is
            // done.
            BaseActivityInfo.SetAllCurrentValue(SevenDayLogInActivityDic.Values, value);
        }

        /// <summary>
        /// A new version of the seven-day login starts from day 1.
        /// </summary>
        public void ResetSevenDayLogin()
        {
            // This matches the seven-day part of InitNewHeroData. It leaves the first top-up flag
            // alone and saves straight away.
            ActivityDay = 1;
            BaseActivityInfo.ResetAllReceived(SevenDayLogInActivityDic.Values);
            SetActivityValue(1);
            Save();
        }

        /// <summary>
        /// A new day: one more login day counts.
        /// </summary>
        public void GoRefreshActivityDaily()
        {
            // ActivityDay is an ObscuredInt, so it goes through int for the addition; day 3
            // becomes 4. The new value is pushed into the goals and saved before RefreshActivity
            // is cast.
            ActivityDay = (int)ActivityDay + 1;
            SetActivityValue(ActivityDay);
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshActivity");
        }

        #endregion

        /// <summary>
        /// Activities to show as tabs: the ones the server opened and that have not ended, in the
        /// server's order, after the seven-day login and first top-up while they have something
        /// left to take, and the gift code page.
        /// </summary>
        public List<ActivityInfo> GetShowActivity()
        {
            List<ActivityInfo> result = new List<ActivityInfo>();
            bool sevenDayLeft = false;
            // The seven-day tab stays while any day is unclaimed, under the same open-or-unlisted
            // rule as HasNewActivity.
            foreach (var info in SevenDayLogInActivityDic.Values)
            {
                if (!info.IsReceived)
                {
                    sevenDayLeft = true;
                    break;
                }
            }
            if (sevenDayLeft && (!sevenDayActivity.IsOpenByServer || sevenDayActivity.IsInActivity))
            {
                result.Add(sevenDayActivity);
            }
            // The first top-up tab shows until the gift is claimed, whether or not a purchase has
            // been made.
            if (!IsFirstBuyGet)
            {
                result.Add(firstBuyActivity);
            }
            foreach (var key in ActivityKeyList)
            {
                ActivityInfo info = Find(key);
                // Unknown keys, tabs already added and the gift code page are skipped. For
                // example, keys [btn_fund, btn_sevenDay, btn_changeCode], all open and with
                // something left to take, give seven-day, first top-up, fund, then gift code.
                if (info == null || result.Contains(info) || info == changeCodeActivity)
                {
                    continue;
                }
                if (info.IsInActivity && !info.IsEnd)
                {
                    result.Add(info);
                }
            }
            result.Add(changeCodeActivity);
            return result;
        }

        public ActivityInfo GetActivityInfo(string key)
        {
            return Find(key);
        }

        public void SortActivityList(List<BaseActivityInfo> activityInfoList)
        {
            // The list passed in is sorted in place.
            activityInfoList.Sort(new ActivityComparator<BaseActivityInfo>());
        }

        /// <summary>
        /// Takes the reward of an activity goal and saves the manager that owns it.
        /// </summary>
        public void GetReward(BaseActivityInfo info)
        {
            if (info == null)
            {
                return;
            }
            // TimeLimitedGift entries skip both the claimed and the completed check and go
            // straight to info.GetReward.
            if (!(info is TimeLimitedGift))
            {
                if (info.IsReceived)
                {
                    MessageHelper.ShowShortMessage("已经领取过了！");
                    return;
                }
                if (!info.IsCompleted)
                {
                    MessageHelper.ShowShortMessage("尚未达成条件！");
                    return;
                }
            }
            info.GetReward();
            // Each branch saves only the manager that holds that type's goals; EDActivityInfo
            // goals are saved here. GetActivityReward is cast whichever branch runs.
            if (info is EDActivityInfo)
            {
                Save();
            }
            else if (info is PurchaseActivityInfo || info is DailyDiamondActivityInfo)
            {
                Singleton<PurchaseActivityManager>.Instance.Save();
            }
            else if (info is TimeLimitedGift || info is TimeLimitedLoginInfo || info is TimeLimitedConsumeInfo || info is TimeLimitedPurchaseInfo)
            {
                Singleton<TimeLimitedGiftManager>.Instance.Save();
            }
            else if (info is DevelopFundInfo)
            {
                Singleton<DevelopFundManager>.Instance.Save();
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetActivityReward");
        }

        /// <summary>
        /// Takes the first top-up gift once a purchase has been confirmed.
        /// </summary>
        public void GetFristBuyReward()
        {
            // The first top-up gift is claimed here rather than through GetReward. The flag is set
            // before the rewards are granted, logged and shown, and everything is saved once
            // afterwards.
            if (IsFirstBuyGet)
            {
                MessageHelper.ShowShortMessage("已经领取过了！");
                return;
            }
            if (FirstBuyActivity == null || !FirstBuyActivity.IsCompleted)
            {
                MessageHelper.ShowShortMessage("充值任意金额即可领取！");
                return;
            }
            isFirstBuyGet = true;
            RewardHelper.GetReward(FirstBuyRewardList, RewardSourceType.Activity);
            RewardHelper.RewardFigureOut("首充奖励", FirstBuyRewardList, IxviVexDataLog.ChangeType.FinishOtherTask);
            RewardHelper.ShowCommonRewardPopup(FirstBuyRewardList);
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetFirstBuyReward");
        }

        #region gift code

        /// <summary>
        /// Sends a gift code to the server; the "changeCode" reply carries the rewards.
        /// </summary>
        public void SendChangeCode(string testStr)
        {
            // Empty or blank input stops here. The code is sent trimmed, so spaces around it make
            // no difference.
            if (string.IsNullOrEmpty(testStr) || testStr.Trim().Length == 0)
            {
                MessageHelper.ShowShortMessage("请输入兑换码！");
                return;
            }
            JsonData json = new JsonData();
            // This needs a current hero, because User.Me.CurHero is read here directly.
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            json["changeCode"] = testStr.Trim();
            MonoSingleton<ServerManager>.Instance.Send("changeCode", json, "changeCode");
        }

        /// <summary>
        /// The server's answer to a gift code: isSuccess with rewardList [{Type, ID, Value}], or error.
        /// </summary>
        public void HandleChangeCode(JsonData retCodeObject)
        {
            IDictionary keys = retCodeObject;
            // A reply without isSuccess counts as a failure. The server's error text is shown when
            // present; otherwise a fixed message is shown.
            bool success = keys.Contains("isSuccess") && (bool)retCodeObject["isSuccess"];
            if (!success)
            {
                string error = keys.Contains("error") ? retCodeObject["error"].ToString() : "兑换码无效！";
                MessageHelper.ShowShortMessage(error);
                return;
            }
            List<CommonRewardData> rewards = new List<CommonRewardData>();
            if (keys.Contains("rewardList") && retCodeObject["rewardList"].IsArray)
            {
                JsonData list = retCodeObject["rewardList"];
                for (int i = 0; i < list.Count; i++)
                {
                    // Each reward row needs Type, ID and Value. A Type that is not a
                    // CommonRewardType name, or a non-numeric ID or Value, throws and stops the
                    // whole reply.
                    CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), list[i]["Type"].ToString());
                    CommonRewardData reward = RewardHelper.GetCommonReward(type, int.Parse(list[i]["ID"].ToString()), int.Parse(list[i]["Value"].ToString()));
                    if (reward != null)
                    {
                        rewards.Add(reward);
                    }
                }
            }
            // When a successful code yields no rewards, only a success message is shown.
            if (rewards.Count > 0)
            {
                RewardHelper.GetReward(rewards, RewardSourceType.Activity);
                RewardHelper.RewardFigureOut("兑换码", rewards, IxviVexDataLog.ChangeType.FinishOtherTask);
                RewardHelper.ShowCommonRewardPopup(rewards);
            }
            else
            {
                MessageHelper.ShowShortMessage("兑换成功！");
            }
        }

        #endregion

        #region save

        private EDActivityCommonSaveData GetCommonSaveData()
        {
            PurchaseActivityManager purchase = Singleton<PurchaseActivityManager>.Instance;
            // PurchaseActivityManager's top-up totals and plate count ride along in this record,
            // so that manager's values are saved and restored through this class. LastRefreshDate
            // is written with the invariant culture in a fixed pattern.
            return new EDActivityCommonSaveData()
            {
                ActivityDay = ActivityDay,
                IsFirstBuyGet = IsFirstBuyGet,
                PurchaseActivitySumValue = purchase.PurchaseActivitySumValue,
                DailyPurchaseSumValue = purchase.DailyPurchaseSumValue,
                CurrentPlateTime = purchase.CurrentPlateTime,
                LastRefreshDate = MonoSingleton<ServerManager>.Instance.CurrentServerTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
            };
        }

        private void SetSaveData(EDActivityCommonSaveData common, List<EDActivitySaveData> list)
        {
            if (common != null)
            {
                // The purchase totals are restored both as fields and through SetSumUpValue and
                // SetDailySumUpValue. The login day is then pushed into the seven-day goals before
                // LoadList applies each goal's saved state.
                ActivityDay = common.ActivityDay;
                isFirstBuyGet = common.IsFirstBuyGet;
                PurchaseActivityManager purchase = Singleton<PurchaseActivityManager>.Instance;
                purchase.PurchaseActivitySumValue = common.PurchaseActivitySumValue;
                purchase.DailyPurchaseSumValue = common.DailyPurchaseSumValue;
                purchase.CurrentPlateTime = common.CurrentPlateTime;
                purchase.SetSumUpValue(common.PurchaseActivitySumValue);
                purchase.SetDailySumUpValue(common.DailyPurchaseSumValue);
                SetActivityValue(common.ActivityDay);
            }
            BaseActivityInfo.LoadList(SevenDayLogInActivityDic, list);
        }

        /// <summary>
        /// Saves the hub's state (login day, first top-up, top-up totals, plate count) and the
        /// seven-day login goals, locally and in "activityData".
        /// </summary>
        public void Save()
        {
            // The two local keys and the server's activityData are written from the same two
            // objects.
            EDActivityCommonSaveData common = GetCommonSaveData();
            List<EDActivitySaveData> list = BaseActivityInfo.SaveList(SevenDayLogInActivityDic.Values);
            LocalSaveDataManager.Instance.SaveHeroData("_EDActivityCommon", common);
            LocalSaveDataManager.Instance.SaveHeroData("_EDActivityInfo", list);
            Singleton<ServerDataManager>.Instance.SaveEDActivityData(common, list);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<EDActivityCommonSaveData>("_EDActivityCommon"),
                LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_EDActivityInfo"));
        }

        public void LoadServerData(JsonData news)
        {
            // Without activityData nothing changes. Inside it the common record sits under
            // SevenDayActivity and the goal list under SevenDayActivityInfo; a missing part
            // reaches SetSaveData as null, and a null common record keeps the current values.
            if (!((IDictionary)news).Contains("activityData"))
            {
                return;
            }
            JsonData saved = news["activityData"];
            EDActivityCommonSaveData common = null;
            List<EDActivitySaveData> list = null;
            if (((IDictionary)saved).Contains("SevenDayActivity"))
            {
                common = JsonHelper.Deserialize<EDActivityCommonSaveData>(saved["SevenDayActivity"].ToString());
            }
            if (((IDictionary)saved).Contains("SevenDayActivityInfo"))
            {
                list = JsonHelper.JsonToClasses<EDActivitySaveData>(saved["SevenDayActivityInfo"].ToString());
            }
            SetSaveData(common, list);
        }

        #endregion
    }
}
