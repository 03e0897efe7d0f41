/*
 * Builds the goal lists of the top-up activities and the diamond plate's per-draw slot groups from
 * the config tables in InitLocalData, then overlays received flags from local saves (Load) or
 * server JSON (LoadServerData, LoadSevenDayData). Confirmed-purchase messages reach EventHandler
 * through the listener that InitEventListener registers; each price raises the totals, is copied
 * into every goal's CurrentValue and is saved both locally and to the server. The daily total
 * starts over on the server's daily refresh or a login that asks for it, while the cumulative
 * total and the plate count start over through the reset callbacks of their registered activities.
 * The plate's draw count only selects which slot group, cost and remaining draws apply.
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
    /// Top-up activities: the cumulative top-up ("btn_sumDiamond", rows SumUpDiamondList), the
    /// daily top-up ("btn_dailyDiamond", rows DailyDiamondList, starts over each day), the VIP
    /// diamond plate ("btn_privilegePlate", rows DiamondPlateList: draw n costs and pays by the
    /// rows with GetTime n, VIP level sets how many draws) and the seven-day purchases (rows
    /// SevenDayActivityList). Top-up amounts count only from confirmed purchases (the
    /// purchaseDiamond / purchaseMonthCard / purchaseUltraCard events of a paid order).
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class PurchaseActivityManager : Singleton<PurchaseActivityManager>
    {
        /// <summary>
        /// Kept after registration so the manager can read IsInActivity; the same objects are held
        /// by EDActivityManager, which calls their ResetDataCallBack.
        /// </summary>
        private readonly SumUpDiamondInfo sumUpActivity;
        private readonly DiamondPlateInfo plateActivity;
        /// <summary>
        /// Has no reset callback: the daily goals start over through ResetDailyData instead.
        /// </summary>
        private readonly ActivityInfo dailyActivity;

        public PurchaseActivityManager()
        {
            SumUpAcitvityList = new Dictionary<int, PurchaseActivityInfo>();
            DailyDiamondList = new Dictionary<int, DailyDiamondActivityInfo>();
            AllSevenDayDic = new Dictionary<int, SevenDayDiamondActivityInfo>();
            AllRewardInfoDic = new Dictionary<int, List<PlateRewardInfo>>();

            sumUpActivity = new SumUpDiamondInfo();
            sumUpActivity.ButtonName = "btn_sumDiamond";
            sumUpActivity.ActivityName = "累计充值";
            sumUpActivity.ResetDataCallBack = ResetSumUpDiamond;
            plateActivity = new DiamondPlateInfo();
            plateActivity.ButtonName = "btn_privilegePlate";
            plateActivity.ActivityName = "元宝转盘";
            plateActivity.ResetDataCallBack = ResetDiamondPlate;
            dailyActivity = new ActivityInfo();
            dailyActivity.ButtonName = "btn_dailyDiamond";
            dailyActivity.ActivityName = "每日充值";
            foreach (var activity in new ActivityInfo[] { sumUpActivity, plateActivity, dailyActivity })
            {
                Singleton<EDActivityManager>.Instance.AddActivity(activity);
            }
        }

        public Dictionary<int, PurchaseActivityInfo> SumUpAcitvityList { get; set; }

        public Dictionary<int, DailyDiamondActivityInfo> DailyDiamondList { get; set; }

        public Dictionary<int, SevenDayDiamondActivityInfo> AllSevenDayDic { get; set; }

        /// <summary>
        /// Draw number (GetTime, 1-based) to the slots of the diamond plate for that draw.
        /// </summary>
        public Dictionary<int, List<PlateRewardInfo>> AllRewardInfoDic { get; set; }

        /// <summary>
        /// Top-up total since the cumulative activity started.
        /// </summary>
        public ObscuredInt PurchaseActivitySumValue { get; set; }

        /// <summary>
        /// Top-up total of today.
        /// </summary>
        public ObscuredInt DailyPurchaseSumValue { get; set; }

        /// <summary>
        /// Diamond plate draws made.
        /// </summary>
        public ObscuredInt CurrentPlateTime { get; set; }

        public bool IsInSumUpDiamond
        {
            get { return sumUpActivity.IsInActivity; }
        }

        public bool HasNewSumUp
        {
            get { return IsInSumUpDiamond && BaseActivityInfo.HasClaimable(SumUpAcitvityList.Values); }
        }

        public bool HasNewDailyDiamond
        {
            get { return dailyActivity.IsInActivity && BaseActivityInfo.HasClaimable(DailyDiamondList.Values); }
        }

        public bool HasNewPrivilegePlate
        {
            // Needs a draw left under the current VIP level and at least one slot for the next
            // draw.
            get { return plateActivity.IsInActivity && LeftTime > 0 && CurrentRewardInfoList.Count > 0; }
        }

        /// <summary>
        /// Diamond plate draws the current VIP level allows.
        /// </summary>
        public ObscuredInt MaxTimes
        {
            get
            {
                PrivilegeDataInfo info;
                // A VIP level with no privilege row allows no draws.
                if (Singleton<PrivilegeManager>.Instance.PrivilegeDic.TryGetValue(Singleton<PrivilegeManager>.Instance.UserPrivilege, out info))
                {
                    return info.DiamondPlateTime;
                }
                return 0;
            }
        }

        public int LeftTime
        {
            // Clamped so it never goes negative when more draws were made than the current level
            // allows, e.g. MaxTimes 2 and CurrentPlateTime 3 gives 0.
            get { return Math.Max(0, (int)MaxTimes - (int)CurrentPlateTime); }
        }

        /// <summary>
        /// Lowest VIP level that allows one more draw than made so far; one above the highest level
        /// when none does.
        /// </summary>
        public int NextAvailablePrivilege
        {
            get
            {
                // Starts at 0, so an empty privilege table gives 1.
                int highest = 0;
                int next = int.MaxValue;
                foreach (var pair in Singleton<PrivilegeManager>.Instance.PrivilegeDic)
                {
                    highest = Math.Max(highest, pair.Key);
                    // E.g. draw counts 0,1,1,2,3 for levels 0 to 4 and CurrentPlateTime 2: only
                    // level 4 allows more than 2, so it returns 4; with CurrentPlateTime 3 no
                    // level does and it returns 5.
                    if ((int)pair.Value.DiamondPlateTime > (int)CurrentPlateTime && pair.Key < next)
                    {
                        next = pair.Key;
                    }
                }
                return next == int.MaxValue ? highest + 1 : next;
            }
        }

        private int CurrentPlateKey
        {
            get
            {
                // The next draw is draw CurrentPlateTime + 1 (GetTime is 1-based).
                int key = (int)CurrentPlateTime + 1;
                if (AllRewardInfoDic.ContainsKey(key))
                {
                    return key;
                }
                // Past the last configured draw, the group with the largest GetTime is reused,
                // e.g. groups 1 to 3 and 5 draws made give 3; an empty dictionary gives 0.
                int last = 0;
                foreach (var k in AllRewardInfoDic.Keys)
                {
                    last = Math.Max(last, k);
                }
                return last;
            }
        }

        /// <summary>
        /// Slots of the next diamond plate draw.
        /// </summary>
        public List<PlateRewardInfo> CurrentRewardInfoList
        {
            get
            {
                List<PlateRewardInfo> list;
                // Never null: a missing group yields a fresh empty list.
                return AllRewardInfoDic.TryGetValue(CurrentPlateKey, out list) ? list : new List<PlateRewardInfo>();
            }
        }

        /// <summary>
        /// Diamonds the next diamond plate draw costs.
        /// </summary>
        public ObscuredInt CurrentCost
        {
            get
            {
                List<PlateRewardInfo> list = CurrentRewardInfoList;
                // Reads the cost from the lowest-Id slot (the lists are sorted by Id); an empty
                // group costs 0.
                return list.Count > 0 ? list[0].DiamondCost : 0;
            }
        }

        public void Register(string type)
        {
            // EventHandler gets every message of this type and filters by event name itself.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Adds the price of a confirmed purchase to the top-up totals.
        /// </summary>
        public void EventHandler(string eventName, Hashtable eventParam)
        {
            // Only the three confirmed-purchase events count; any other event on the same message
            // type is ignored.
            if (eventName != "purchaseDiamond" && eventName != "purchaseMonthCard" && eventName != "purchaseUltraCard")
            {
                return;
            }
            // The purchased product travels as "newValue"; a missing table or a value of another
            // type is ignored.
            PurchaseBaseInfo purchase = eventParam == null ? null : eventParam["newValue"] as PurchaseBaseInfo;
            if (purchase == null)
            {
                return;
            }
            int price = purchase.Price;
            // The daily total grows on every confirmed purchase, even when the daily activity is
            // not running; ObscuredInt is cast to int to add.
            DailyPurchaseSumValue = (int)DailyPurchaseSumValue + price;
            SetDailySumUpValue(DailyPurchaseSumValue);
            // The cumulative total grows only while its activity is running, so purchases outside
            // it never count towards it.
            if (IsInSumUpDiamond)
            {
                PurchaseActivitySumValue = (int)PurchaseActivitySumValue + price;
                SetSumUpValue(PurchaseActivitySumValue);
            }
            // Saves the goal lists and, through EDActivityManager, the totals.
            Save();
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Register("Data");
            // The server's daily refresh restarts the daily top-up.
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetDailyData;
            Singleton<AccountManager>.Instance.ResetEvent += HandleLoginRefresh;
        }

        private void HandleLoginRefresh(JsonData data)
        {
            // Resets only when the login response carries the flag and it is true; LitJson's
            // JsonData is cast to IDictionary to test for the key.
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                ResetDailyData();
            }
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData",
            "IxdeZo.Data.PrivilegeManager.InitLocalData")]
        public override void InitLocalData()
        {
            LocalData local = MonoSingleton<LocalData>.Instance;
            BaseActivityInfo.Fill(SumUpAcitvityList, local.SumUpDiamondList, row => new PurchaseActivityInfo(row));
            BaseActivityInfo.Fill(DailyDiamondList, local.DailyDiamondList, row => new DailyDiamondActivityInfo(row));
            // Cleared so that a repeated call rebuilds instead of keeping old rows; a repeated
            // seven-day ID keeps its last row.
            AllSevenDayDic.Clear();
            foreach (var row in local.SevenDayActivityList)
            {
                AllSevenDayDic[row.ID] = new SevenDayDiamondActivityInfo(row);
            }
            AllRewardInfoDic.Clear();
            // Rows are first grouped by GetTime so each group's size is known before its slots are
            // built.
            var groups = new Dictionary<int, List<PlateRewardData>>();
            foreach (var row in local.DiamondPlateList)
            {
                if (!groups.ContainsKey(row.GetTime))
                {
                    groups.Add(row.GetTime, new List<PlateRewardData>());
                }
                groups[row.GetTime].Add(row);
            }
            foreach (var pair in groups)
            {
                var list = new List<PlateRewardInfo>();
                // The group's row count sets the sector size, e.g. 8 slots give 45° sectors and
                // slot 3 stops between 96.75° and 128.25°.
                pair.Value.ForEach(row => list.Add(new PlateRewardInfo(row, pair.Value.Count)));
                // Sorted by Id so list order matches slot order on the wheel and list[0] is the
                // lowest Id.
                list.Sort((a, b) => a.Id.CompareTo(b.Id));
                AllRewardInfoDic.Add(pair.Key, list);
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            PurchaseActivitySumValue = 0;
            DailyPurchaseSumValue = 0;
            // A new hero starts with no purchases counted and no plate draws made.
            CurrentPlateTime = 0;
            BaseActivityInfo.ResetAllReceived(SumUpAcitvityList.Values);
            BaseActivityInfo.ResetAllReceived(DailyDiamondList.Values);
            foreach (var info in AllSevenDayDic.Values)
            {
                // Each seven-day entry is given fresh save data marked not received.
                info.RefreshSaveData(new SevenDayActivitySaveData() { ID = info.ID, IsReceived = false });
            }
            // Pushes the zero totals into every goal; nothing is saved here.
            SetSumUpValue(0);
            SetDailySumUpValue(0);
        }

        public void SetSumUpValue(int value)
        {
            // Every goal gets the same total; whether a goal is claimable follows from its own
            // TargetValue.
            BaseActivityInfo.SetAllCurrentValue(SumUpAcitvityList.Values, value);
        }

        public void SetDailySumUpValue(int value)
        {
            BaseActivityInfo.SetAllCurrentValue(DailyDiamondList.Values, value);
        }

        /// <summary>
        /// A new day: the daily top-up starts over.
        /// </summary>
        public void ResetDailyData()
        {
            DailyPurchaseSumValue = 0;
            // Only the daily goals and total start over; the cumulative total and plate count are
            // untouched.
            BaseActivityInfo.ResetAllReceived(DailyDiamondList.Values);
            SetDailySumUpValue(0);
            Save();
        }

        /// <summary>
        /// A new version of the cumulative top-up starts from zero.
        /// </summary>
        public void ResetSumUpDiamond()
        {
            // Called by EDActivityManager through the sumUp activity's ResetDataCallBack.
            PurchaseActivitySumValue = 0;
            BaseActivityInfo.ResetAllReceived(SumUpAcitvityList.Values);
            SetSumUpValue(0);
            Save();
        }

        /// <summary>
        /// A new version of the diamond plate starts with no draws made.
        /// </summary>
        public void ResetDiamondPlate()
        {
            CurrentPlateTime = 0;
            // Only the activity state is saved, because the plate count is saved with it; the goal
            // lists are unchanged.
            Singleton<EDActivityManager>.Instance.Save();
        }

        /// <summary>
        /// Saves the two goal lists ("purchaseActivityData"); the totals and the plate count are
        /// saved with the activity state (EDActivityManager).
        /// </summary>
        public void Save()
        {
            List<EDActivitySaveData> sumUpList = BaseActivityInfo.SaveList(SumUpAcitvityList.Values);
            List<EDActivitySaveData> dailyList = BaseActivityInfo.SaveList(DailyDiamondList.Values);
            // Each list is stored locally under a key that Load reads back, and also sent to the
            // server.
            LocalSaveDataManager.Instance.SaveHeroData("_SumUpDiamond", sumUpList);
            LocalSaveDataManager.Instance.SaveHeroData("_DailyDiamond", dailyList);
            Singleton<ServerDataManager>.Instance.SavePurchaseActivityData(sumUpList, dailyList);
            Singleton<EDActivityManager>.Instance.Save();
        }

        public void SaveSevenDayData()
        {
            List<SevenDayActivitySaveData> list = new List<SevenDayActivitySaveData>();
            foreach (var info in AllSevenDayDic.Values)
            {
                list.Add(info.GetSaveData());
            }
            // One save entry per seven-day row, stored locally and on the server.
            LocalSaveDataManager.Instance.SaveHeroData("_PurchaseSevenDaily", list);
            Singleton<ServerDataManager>.Instance.SaveSevenDayDiamondData(list);
        }

        private void SetSevenDayData(List<SevenDayActivitySaveData> list)
        {
            // No saved list leaves every entry as it is.
            if (list == null)
            {
                return;
            }
            foreach (var saved in list)
            {
                SevenDayDiamondActivityInfo info;
                // Saved IDs no longer in the table are skipped; entries not in the list keep their
                // current state.
                if (AllSevenDayDic.TryGetValue(saved.ID, out info))
                {
                    info.RefreshSaveData(saved);
                }
            }
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            // Reads the same keys that Save and SaveSevenDayData write.
            BaseActivityInfo.LoadList(SumUpAcitvityList, LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_SumUpDiamond"));
            BaseActivityInfo.LoadList(DailyDiamondList, LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_DailyDiamond"));
            SetSevenDayData(LocalSaveDataManager.Instance.LoadHeroDataList<SevenDayActivitySaveData>("_PurchaseSevenDaily"));
        }

        public void LoadServerData(JsonData data)
        {
            // A response without this section leaves the current state untouched.
            if (!((IDictionary)data).Contains("purchaseActivityData"))
            {
                return;
            }
            JsonData saved = data["purchaseActivityData"];
            // Each list is loaded on its own, so a response may carry just one of them.
            if (((IDictionary)saved).Contains("SumUpDiamond"))
            {
                BaseActivityInfo.LoadList(SumUpAcitvityList, JsonHelper.JsonToClasses<EDActivitySaveData>(saved["SumUpDiamond"].ToString()));
            }
            if (((IDictionary)saved).Contains("DailyDiamond"))
            {
                BaseActivityInfo.LoadList(DailyDiamondList, JsonHelper.JsonToClasses<EDActivitySaveData>(saved["DailyDiamond"].ToString()));
            }
        }

        public void LoadSevenDayData(JsonData data)
        {
            if (!((IDictionary)data).Contains("purchaseSevenDaily"))
            {
                return;
            }
            JsonData saved = data["purchaseSevenDaily"];
            // The seven-day list sits one level deeper, under "PurchaseSevenDaily" inside
            // "purchaseSevenDaily".
            if (((IDictionary)saved).Contains("PurchaseSevenDaily"))
            {
                SetSevenDayData(JsonHelper.JsonToClasses<SevenDayActivitySaveData>(saved["PurchaseSevenDaily"].ToString()));
            }
        }
    }
}
