/*
 * Tracks the progress of six limited-time activities and keeps it saved. Each activity object is
 * registered with EDActivityManager and carries a reset callback here, which runs when a new
 * activity version arrives. The running totals (login days, diamonds spent, money topped up) are
 * pushed into the per-row reward entries through the Set*Value methods, so entries and totals stay
 * in step. Progress grows from "Diamond" and purchase events and from the daily refresh. Every
 * change is written both to local hero data and to ServerDataManager, and it can be restored from
 * either source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Limited-time activities: the privilege gifts ("btn_privilegeGift", rows TimeLimitedGiftList,
    /// bought with diamonds up to a count per activity version), cumulative login days ("btn_totalLogin",
    /// rows TotalLoginList), diamonds spent ("btn_totalCost", rows TotalConsumeList), top-up
    /// ("btn_purchaseBack", rows TotalPurchaseList), the PVP damage total ("btn_pvpDamageRank") and
    /// the power ranking ("btn_powerRank"). Each keeps the version of the activity its progress
    /// belongs to; a new version from the server starts it over.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class TimeLimitedGiftManager : Singleton<TimeLimitedGiftManager>
    {
        private readonly PrivilegeGiftInfo giftActivity;
        private readonly TimeLimitedLoginActivity loginActivity;
        private readonly TimeLimitedCostActivity costActivity;
        private readonly TimeLimitedPurchaseActivity purchaseActivity;
        private readonly TimeLimitedPvpAccoutActivity pvpAccountActivity;
        private readonly PowerRankAcitvity powerRankActivity;

        /// <summary>
        /// PVP damage total for the "btn_pvpDamageRank" activity; nothing shown adds to it, but it
        /// is zeroed by ResetPvpAccount and InitNewHeroData and carried through the common save
        /// data.
        /// </summary>
        private ObscuredFloat totalPvpAccount;

        public TimeLimitedGiftManager()
        {
            // The dictionaries are created before the activities below, whose reset callbacks
            // clear and refill them.
            AllTimeLimitedGiftDic = new Dictionary<int, TimeLimitedGift>();
            AllLoginInfo = new Dictionary<int, TimeLimitedLoginInfo>();
            AllConsumeInfo = new Dictionary<int, TimeLimitedConsumeInfo>();
            AllPurchaseInfo = new Dictionary<int, TimeLimitedPurchaseInfo>();

            giftActivity = new PrivilegeGiftInfo() { ButtonName = "btn_privilegeGift", ActivityName = "特权礼包", ResetDataCallBack = ResetPrivilegeGift };
            loginActivity = new TimeLimitedLoginActivity() { ButtonName = "btn_totalLogin", ActivityName = "累计登录", ResetDataCallBack = ResetLogin };
            costActivity = new TimeLimitedCostActivity() { ButtonName = "btn_totalCost", ActivityName = "累计消费", ResetDataCallBack = ResetDiamondCost };
            purchaseActivity = new TimeLimitedPurchaseActivity() { ButtonName = "btn_purchaseBack", ActivityName = "充值返利", ResetDataCallBack = ResetMoneyUse };
            pvpAccountActivity = new TimeLimitedPvpAccoutActivity() { ButtonName = "btn_pvpDamageRank", ActivityName = "比武伤害榜", ResetDataCallBack = ResetPvpAccount };
            powerRankActivity = new PowerRankAcitvity() { ButtonName = "btn_powerRank", ActivityName = "战力排行", ResetDataCallBack = ResetPowerRank };
            // Each of the six activities is handed to EDActivityManager here, so creating this
            // manager is what makes them known there.
            foreach (var activity in new ActivityInfo[] { giftActivity, loginActivity, costActivity, purchaseActivity, pvpAccountActivity, powerRankActivity })
            {
                Singleton<EDActivityManager>.Instance.AddActivity(activity);
            }
        }

        #region versions and totals

        public ObscuredInt PrivilegeGiftVersion { get; set; }
        public ObscuredInt LoginVersion { get; set; }
        public ObscuredInt CostDiamondVersion { get; set; }
        public ObscuredInt MoneyVersion { get; set; }
        public ObscuredInt PvpAccountVersion { get; set; }
        public ObscuredInt PowerRankVersion { get; set; }
        /// <summary>
        /// These three versions have no activity in this class; they are only zeroed for a new hero
        /// and carried through the common save data.
        /// </summary>
        public ObscuredInt SumupDiamondVersion { get; set; }
        public ObscuredInt DiamondPlateVersion { get; set; }
        public ObscuredInt SevenDayLoginVersion { get; set; }

        /// <summary>
        /// The three totals below are changed only through SetLoginDaysValue, SetTotalCostValue and
        /// SetTotalMoneyValue, which also update the matching reward entries.
        /// </summary>
        public ObscuredInt TotalLoginDays { get; set; }
        public ObscuredInt TotalCostDiamond { get; set; }
        public ObscuredInt TotalMoney { get; set; }

        #endregion

        public Dictionary<int, TimeLimitedGift> AllTimeLimitedGiftDic { get; set; }
        public Dictionary<int, TimeLimitedLoginInfo> AllLoginInfo { get; set; }
        public Dictionary<int, TimeLimitedConsumeInfo> AllConsumeInfo { get; set; }
        public Dictionary<int, TimeLimitedPurchaseInfo> AllPurchaseInfo { get; set; }

        public bool IsInTotalLogin
        {
            get { return loginActivity.IsInActivity; }
        }

        public bool IsInTotalCost
        {
            get { return costActivity.IsInActivity; }
        }

        public bool IsInTotalPurchase
        {
            get { return purchaseActivity.IsInActivity; }
        }

        public bool IsInTotalPvpAccount
        {
            get { return pvpAccountActivity.IsInActivity; }
        }

        public bool HasNewTotalLogin
        {
            // A red dot needs both a running activity and at least one entry that can be claimed;
            // after the activity ends, leftover claimable entries no longer count.
            get { return IsInTotalLogin && BaseActivityInfo.HasClaimable(AllLoginInfo.Values); }
        }

        public bool HasNewTotalPurchase
        {
            get { return IsInTotalPurchase && BaseActivityInfo.HasClaimable(AllPurchaseInfo.Values); }
        }

        public bool HasNewTotalConsume
        {
            get { return IsInTotalCost && BaseActivityInfo.HasClaimable(AllConsumeInfo.Values); }
        }

        /// <summary>
        /// Subscribes EventHandler to one MessageManager channel; InitEventListener uses it for
        /// "Data".
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Counts diamonds spent and confirmed top-ups while their activities run.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            // Diamond changes count only while the cost activity runs; changes that arrive outside
            // it are lost, not counted later.
            if (key == "Diamond" && hash != null && IsInTotalCost)
            {
                // Both values must be boxed ints; an event with any other value types is ignored.
                if (hash["oldValue"] is int && hash["newValue"] is int)
                {
                    // Only decreases count as spending: oldValue 500 and newValue 380 add 120,
                    // while a gain (newValue above oldValue) gives a negative number and is
                    // skipped.
                    int spent = (int)hash["oldValue"] - (int)hash["newValue"];
                    if (spent > 0)
                    {
                        SetTotalCostValue((int)TotalCostDiamond + spent);
                        Save();
                    }
                }
            }
            else if ((key == "purchaseDiamond" || key == "purchaseMonthCard" || key == "purchaseUltraCard") && IsInTotalPurchase)
            {
                // The three purchase keys share one path, and only a PurchaseBaseInfo in
                // "newValue" counts; its Price is cast to int, so a price of 6.5 adds 6.
                PurchaseBaseInfo purchase = hash == null ? null : hash["newValue"] as PurchaseBaseInfo;
                if (purchase != null)
                {
                    SetTotalMoneyValue((int)TotalMoney + (int)purchase.Price);
                    Save();
                }
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Register("Data");
            // Two routes lead to NewDay: the server's daily refresh, and an account reset whose
            // data asks for a common-data refresh.
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += NewDay;
            Singleton<AccountManager>.Instance.ResetEvent += HandleLoginRefresh;
        }

        private void HandleLoginRefresh(JsonData data)
        {
            // The flag must be present and true; without the key the login passes with no new day
            // counted.
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                NewDay();
            }
        }

        /// <summary>
        /// A new day: one more login day counts (gift counts start over only with a new version,
        /// as the gift page tells the player).
        /// </summary>
        private void NewDay()
        {
            if (IsInTotalLogin)
            {
                // Login days grow by one per refresh, only while the login activity runs, and the
                // setter marks the login entries with the new count.
                SetLoginDaysValue((int)TotalLoginDays + 1);
            }
            // Saves even when no count changed.
            Save();
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            LocalData local = MonoSingleton<LocalData>.Instance;
            // Rebuilt from the table on each call; gift rows sharing an ID keep the last one, and
            // any saved progress must be loaded again afterwards.
            AllTimeLimitedGiftDic.Clear();
            foreach (var row in local.TimeLimitedGiftList)
            {
                AllTimeLimitedGiftDic[row.ID] = new TimeLimitedGift(row);
            }
            BaseActivityInfo.Fill(AllLoginInfo, local.TotalLoginList, row => new TimeLimitedLoginInfo(row));
            BaseActivityInfo.Fill(AllConsumeInfo, local.TotalConsumeList, row => new TimeLimitedConsumeInfo(row));
            BaseActivityInfo.Fill(AllPurchaseInfo, local.TotalPurchaseList, row => new TimeLimitedPurchaseInfo(row));
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            PrivilegeGiftVersion = 0;
            LoginVersion = 0;
            CostDiamondVersion = 0;
            MoneyVersion = 0;
            PvpAccountVersion = 0;
            PowerRankVersion = 0;
            SumupDiamondVersion = 0;
            DiamondPlateVersion = 0;
            SevenDayLoginVersion = 0;
            totalPvpAccount = 0f;
            foreach (var gift in AllTimeLimitedGiftDic.Values)
            {
                gift.Reset();
            }
            // A new hero starts at one login day if the activity is running, so the current day
            // counts; otherwise at zero.
            SetLoginDaysValue(IsInTotalLogin ? 1 : 0);
            SetTotalCostValue(0);
            SetTotalMoneyValue(0);
            // Claimed marks on all three reward lists are cleared as well, so a new hero can claim
            // every tier again.
            BaseActivityInfo.ResetAllReceived(AllLoginInfo.Values);
            BaseActivityInfo.ResetAllReceived(AllConsumeInfo.Values);
            BaseActivityInfo.ResetAllReceived(AllPurchaseInfo.Values);
        }

        public void SetLoginDaysValue(int value)
        {
            TotalLoginDays = value;
            // The same value goes to every login entry, so each entry compares it against its own
            // requirement.
            BaseActivityInfo.SetAllCurrentValue(AllLoginInfo.Values, value);
        }

        public void SetTotalMoneyValue(int value)
        {
            TotalMoney = value;
            BaseActivityInfo.SetAllCurrentValue(AllPurchaseInfo.Values, value);
        }

        public void SetTotalCostValue(int value)
        {
            TotalCostDiamond = value;
            BaseActivityInfo.SetAllCurrentValue(AllConsumeInfo.Values, value);
        }

        #region resets on a new activity version

        /// <summary>
        /// The reset callbacks run when a new version of their activity arrives, and all but
        /// ResetPowerRank save at once.
        /// </summary>
        public void ResetPrivilegeGift()
        {
            foreach (var gift in AllTimeLimitedGiftDic.Values)
            {
                gift.Reset();
            }
            Save();
        }

        public void ResetPvpAccount()
        {
            totalPvpAccount = 0f;
            Save();
        }

        public void ResetLogin()
        {
            foreach (var info in AllLoginInfo.Values)
            {
                info.Reset();
            }
            // A new login version restarts at day one, not zero, so the current day already
            // counts.
            SetLoginDaysValue(1);
            Save();
        }

        public void ResetDiamondCost()
        {
            foreach (var info in AllConsumeInfo.Values)
            {
                // Consume entries are cleared with ResetCost, while login and purchase entries use
                // Reset.
                info.ResetCost();
            }
            SetTotalCostValue(0);
            Save();
        }

        public void ResetMoneyUse()
        {
            foreach (var info in AllPurchaseInfo.Values)
            {
                info.Reset();
            }
            SetTotalMoneyValue(0);
            Save();
        }

        /// <summary>
        /// Only the rank data held by EDTotalRankManager is cleared; nothing is saved from here.
        /// </summary>
        public void ResetPowerRank()
        {
            Singleton<EDTotalRankManager>.Instance.ResetPowerRankData();
        }

        #endregion

        /// <summary>
        /// Gathers the versions and totals into one object, which Save writes locally and sends to
        /// the server.
        /// </summary>
        private CommonTimeLimitedSaveClass GetCommonSaveData()
        {
            return new CommonTimeLimitedSaveClass()
            {
                PrivilegeGiftVersion = PrivilegeGiftVersion,
                TotalPvpAccount = totalPvpAccount,
                TotalLoginDays = TotalLoginDays,
                TotalCostDiamond = TotalCostDiamond,
                TotalMoney = TotalMoney,
                PvpAccountVersion = PvpAccountVersion,
                LoginVersion = LoginVersion,
                CostDiamondVersion = CostDiamondVersion,
                MoneyVersion = MoneyVersion,
                PowerRankVersion = PowerRankVersion,
                SumupDiamondVersion = SumupDiamondVersion,
                DiamondPlateVersion = DiamondPlateVersion,
                SevenDayLoginVersion = SevenDayLoginVersion,
            };
        }

        private void SetCommonSaveData(CommonTimeLimitedSaveClass data)
        {
            // A missing save leaves every value as it is.
            if (data == null)
            {
                return;
            }
            PrivilegeGiftVersion = data.PrivilegeGiftVersion;
            totalPvpAccount = data.TotalPvpAccount;
            PvpAccountVersion = data.PvpAccountVersion;
            LoginVersion = data.LoginVersion;
            CostDiamondVersion = data.CostDiamondVersion;
            MoneyVersion = data.MoneyVersion;
            PowerRankVersion = data.PowerRankVersion;
            SumupDiamondVersion = data.SumupDiamondVersion;
            DiamondPlateVersion = data.DiamondPlateVersion;
            SevenDayLoginVersion = data.SevenDayLoginVersion;
            // Totals are restored through the setters, so the reward entries pick up the saved
            // progress as well.
            SetLoginDaysValue(data.TotalLoginDays);
            SetTotalCostValue(data.TotalCostDiamond);
            SetTotalMoneyValue(data.TotalMoney);
        }

        public void Save()
        {
            // The same five pieces go to local hero data, under keys with a leading underscore,
            // and to ServerDataManager in a single call.
            CommonTimeLimitedSaveClass common = GetCommonSaveData();
            List<TimeLimitedGiftSaveData> giftList = new List<TimeLimitedGiftSaveData>();
            foreach (var gift in AllTimeLimitedGiftDic.Values)
            {
                giftList.Add(gift.GetSaveData());
            }
            // Built from the dictionaries' values, so the order of each list follows the
            // dictionary's order.
            List<EDActivitySaveData> loginList = BaseActivityInfo.SaveList(AllLoginInfo.Values);
            List<EDActivitySaveData> consumeList = BaseActivityInfo.SaveList(AllConsumeInfo.Values);
            List<EDActivitySaveData> purchaseList = BaseActivityInfo.SaveList(AllPurchaseInfo.Values);
            LocalSaveDataManager.Instance.SaveHeroData("_CommonTimeLimitedActivity", common);
            LocalSaveDataManager.Instance.SaveHeroData("_PrivilegeGift", giftList);
            LocalSaveDataManager.Instance.SaveHeroData("_TotalLogin", loginList);
            LocalSaveDataManager.Instance.SaveHeroData("_TotalConsume", consumeList);
            LocalSaveDataManager.Instance.SaveHeroData("_TotalPurchase", purchaseList);
            Singleton<ServerDataManager>.Instance.SaveTimeLimitedGiftData(common, giftList, loginList, consumeList, purchaseList);
        }

        private void SetGiftData(List<TimeLimitedGiftSaveData> list)
        {
            if (list == null)
            {
                return;
            }
            // Saved gifts whose ID is no longer in the table are skipped.
            foreach (var saved in list)
            {
                TimeLimitedGift gift;
                if (AllTimeLimitedGiftDic.TryGetValue(saved.ID, out gift))
                {
                    gift.RefreshSaveData(saved);
                }
            }
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            // Reads the common totals before the three reward lists, which are loaded afterwards
            // from their own saves.
            SetCommonSaveData(LocalSaveDataManager.Instance.LoadHeroData<CommonTimeLimitedSaveClass>("_CommonTimeLimitedActivity"));
            SetGiftData(LocalSaveDataManager.Instance.LoadHeroDataList<TimeLimitedGiftSaveData>("_PrivilegeGift"));
            BaseActivityInfo.LoadList(AllLoginInfo, LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_TotalLogin"));
            BaseActivityInfo.LoadList(AllConsumeInfo, LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_TotalConsume"));
            BaseActivityInfo.LoadList(AllPurchaseInfo, LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_TotalPurchase"));
        }

        public void LoadFromServer(JsonData data)
        {
            // Replies without a "timeLimitedGift" section change nothing.
            if (!((IDictionary)data).Contains("timeLimitedGift"))
            {
                return;
            }
            JsonData saved = data["timeLimitedGift"];
            IDictionary keys = saved;
            // Each section is optional, and a missing one leaves that part of the current state in
            // place; the server keys have no leading underscore, unlike the local ones.
            if (keys.Contains("CommonTimeLimitedActivity"))
            {
                SetCommonSaveData(JsonHelper.Deserialize<CommonTimeLimitedSaveClass>(saved["CommonTimeLimitedActivity"].ToString()));
            }
            if (keys.Contains("PrivilegeGift"))
            {
                SetGiftData(JsonHelper.JsonToClasses<TimeLimitedGiftSaveData>(saved["PrivilegeGift"].ToString()));
            }
            if (keys.Contains("TotalLogin"))
            {
                // Each reward list is restored from its JSON text, the same way as the local load.
                BaseActivityInfo.LoadList(AllLoginInfo, JsonHelper.JsonToClasses<EDActivitySaveData>(saved["TotalLogin"].ToString()));
            }
            if (keys.Contains("TotalConsume"))
            {
                BaseActivityInfo.LoadList(AllConsumeInfo, JsonHelper.JsonToClasses<EDActivitySaveData>(saved["TotalConsume"].ToString()));
            }
            if (keys.Contains("TotalPurchase"))
            {
                BaseActivityInfo.LoadList(AllPurchaseInfo, JsonHelper.JsonToClasses<EDActivitySaveData>(saved["TotalPurchase"].ToString()));
            }
        }
    }
}
