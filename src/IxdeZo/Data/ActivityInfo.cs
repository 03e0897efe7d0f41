using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One tab of the activities hub. ButtonName ("btn_fund") names the tab, its page prefab
    /// ("page_fund") and the key in EDActivityManager.AllActivityDic. The window, the version and
    /// the activity's numbers (limit count, discounts) come from the server's activity list; a
    /// BeginDate at or before year 1000 means the activity has no window and runs all the time.
    /// </summary>
    [LuaCallCSharp]
    public class ActivityInfo
    {
        public ActivityInfo()
        {
            BeginDate = DateTime.MinValue;
            EndDate = DateTime.MaxValue;
        }

        public string ButtonName { get; set; }

        public string ActivityName { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Set by the server's activity list; an activity the list does not name is not shown.
        /// </summary>
        public bool IsOpenByServer { get; set; }

        /// <summary>
        /// How many times the discounted price applies (e.g. genius or pet draws).
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// Price factor after LimitCount is used up (0.8 = 20% off).
        /// </summary>
        public float Discount { get; set; }

        /// <summary>
        /// Price factor while LimitCount is not used up.
        /// </summary>
        public float Discount2 { get; set; }

        /// <summary>
        /// Called when the server starts a new version of this activity, so its progress starts over.
        /// </summary>
        public Action ResetDataCallBack;

        private int activityVersion;

        /// <summary>
        /// Version of the activity the hero's progress belongs to; most activities keep it on their
        /// manager so that it is saved with their progress.
        /// </summary>
        public virtual int ActivityVersion
        {
            get { return activityVersion; }
            set { activityVersion = value; }
        }

        public bool HasWindow
        {
            get { return BeginDate > new DateTime(1000, 1, 1); }
        }

        public virtual bool IsEnd
        {
            get
            {
                return HasWindow && MonoSingleton<ServerManager>.Instance.CurrentServerTime >= EndDate;
            }
        }

        /// <summary>
        /// Open now: named by the server, inside its window and not ended.
        /// </summary>
        public bool IsInActivity
        {
            get
            {
                if (!IsOpenByServer)
                {
                    return false;
                }
                if (HasWindow && MonoSingleton<ServerManager>.Instance.CurrentServerTime < BeginDate)
                {
                    return false;
                }
                return !IsEnd;
            }
        }

        /// <summary>
        /// Takes the window, numbers and version of one entry of the server's activity list; a new
        /// version resets the activity's progress.
        /// </summary>
        public void SetServerData(JsonData data)
        {
            IsOpenByServer = true;
            BeginDate = ReadDate(data, "BeginDate", DateTime.MinValue);
            EndDate = ReadDate(data, "EndDate", DateTime.MaxValue);
            LimitCount = ReadInt(data, "LimitCount", 0);
            Discount = ReadFloat(data, "Discount", 1f);
            Discount2 = ReadFloat(data, "Discount2", Discount);
            if (Contains(data, "ActivityName"))
            {
                ActivityName = data["ActivityName"].ToString();
            }
            int version = ReadInt(data, "Version", ActivityVersion);
            if (version != ActivityVersion)
            {
                ActivityVersion = version;
                if (ResetDataCallBack != null)
                {
                    ResetDataCallBack();
                }
            }
        }

        static bool Contains(JsonData data, string key)
        {
            return data != null && data.IsObject && ((System.Collections.IDictionary)data).Contains(key) && data[key] != null;
        }

        static int ReadInt(JsonData data, string key, int def)
        {
            return Contains(data, key) ? int.Parse(data[key].ToString()) : def;
        }

        static float ReadFloat(JsonData data, string key, float def)
        {
            return Contains(data, key) ? float.Parse(data[key].ToString(), System.Globalization.CultureInfo.InvariantCulture) : def;
        }

        static DateTime ReadDate(JsonData data, string key, DateTime def)
        {
            if (!Contains(data, key))
            {
                return def;
            }
            string text = data[key].ToString();
            long stamp;
            if (long.TryParse(text, out stamp))
            {
                return TimeHelper.TimeStampToDateTime(text);
            }
            return DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// One goal of an activity: reaching TargetValue grants RewardList once. Built from the
    /// EDActivityData rows of one ID (one row per reward); the owning manager pushes the current
    /// value in (login days, top-up sum, hero level ...).
    /// </summary>
    [LuaCallCSharp]
    public class BaseActivityInfo
    {
        protected string activitySource = "活动奖励";

        public BaseActivityInfo()
        {
            RewardList = new List<CommonRewardData>();
        }

        public BaseActivityInfo(EDActivityData data)
            : this()
        {
            ID = data.ID;
            ActivityName = data.ActivityName;
            TargetValue = data.TargetValue;
            AddReward(data);
        }

        public int ID { get; set; }

        public string ActivityName { get; set; }

        public ObscuredInt TargetValue { get; set; }

        public ObscuredInt CurrentValue { get; set; }

        public virtual List<CommonRewardData> RewardList { get; protected set; }

        public virtual ObscuredBool IsCompleted
        {
            get { return CurrentValue >= TargetValue; }
        }

        private ObscuredBool isReceived = false;

        public virtual ObscuredBool IsReceived
        {
            get { return isReceived; }
            protected set { isReceived = value; }
        }

        public virtual string ActivitySource
        {
            get { return activitySource; }
        }

        public void SetActivitySource(string source)
        {
            activitySource = source;
        }

        /// <summary>
        /// Claimable first, then not yet reached, then claimed (ActivityComparator sorts by it).
        /// </summary>
        public TaskCompleteType ThisTaskCompleteType
        {
            get
            {
                if (IsReceived)
                {
                    return TaskCompleteType.Received;
                }
                return IsCompleted ? TaskCompleteType.Complete : TaskCompleteType.Uncomplete;
            }
        }

        /// <summary>
        /// Adds the reward of one more row of the same goal.
        /// </summary>
        public void AddReward(EDActivityData data)
        {
            if (string.IsNullOrEmpty(data.RewardType))
            {
                return;
            }
            CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
            CommonRewardData reward = RewardHelper.GetCommonReward(type, data.RewardID, data.RewardNum);
            if (reward != null && RewardList != null)
            {
                RewardList.Add(reward);
            }
        }

        /// <summary>
        /// Grants the rewards once the goal is reached; the caller saves and tells the pages.
        /// </summary>
        public virtual void GetReward()
        {
            if (IsReceived || !IsCompleted)
            {
                return;
            }
            IsReceived = true;
            RewardHelper.GetReward(RewardList, RewardSourceType.Activity);
            RewardHelper.RewardFigureOut(ActivitySource, RewardList, IxviVexDataLog.ChangeType.FinishOtherTask);
            RewardHelper.ShowCommonRewardPopup(RewardList);
        }

        /// <summary>
        /// Clears the claim, for activities that start over (daily, new version).
        /// </summary>
        public void ResetReceived()
        {
            IsReceived = false;
        }

        public EDActivitySaveData GetSaveData()
        {
            return new EDActivitySaveData() { ID = ID, IsReceived = IsReceived };
        }

        public void RefreshSaveData(EDActivitySaveData data)
        {
            IsReceived = data.IsReceived;
        }

        /// <summary>
        /// A goal of the list is reached and not taken.
        /// </summary>
        internal static bool HasClaimable<T>(IEnumerable<T> list) where T : BaseActivityInfo
        {
            foreach (var info in list)
            {
                if (info.IsCompleted && !info.IsReceived)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the goals of the rows, one per ID (further rows of an ID add rewards).
        /// </summary>
        internal static void Fill<T>(Dictionary<int, T> dic, List<EDActivityData> rows, Func<EDActivityData, T> make) where T : BaseActivityInfo
        {
            dic.Clear();
            foreach (var row in rows)
            {
                if (dic.ContainsKey(row.ID))
                {
                    dic[row.ID].AddReward(row);
                }
                else
                {
                    dic.Add(row.ID, make(row));
                }
            }
        }

        internal static void ResetAllReceived<T>(IEnumerable<T> list) where T : BaseActivityInfo
        {
            foreach (var info in list)
            {
                info.ResetReceived();
            }
        }

        internal static void SetAllCurrentValue<T>(IEnumerable<T> list, int value) where T : BaseActivityInfo
        {
            foreach (var info in list)
            {
                info.CurrentValue = value;
            }
        }

        internal static List<EDActivitySaveData> SaveList<T>(IEnumerable<T> list) where T : BaseActivityInfo
        {
            var result = new List<EDActivitySaveData>();
            foreach (var info in list)
            {
                result.Add(info.GetSaveData());
            }
            return result;
        }

        internal static void LoadList<T>(Dictionary<int, T> dic, List<EDActivitySaveData> list) where T : BaseActivityInfo
        {
            if (list == null)
            {
                return;
            }
            foreach (var saved in list)
            {
                T info;
                if (dic.TryGetValue(saved.ID, out info))
                {
                    info.RefreshSaveData(saved);
                }
            }
        }
    }

    /// <summary>
    /// A day of the seven-day login activity: TargetValue is the login day it needs.
    /// </summary>
    [LuaCallCSharp]
    public class EDActivityInfo : BaseActivityInfo
    {
        public EDActivityInfo(EDActivityData data)
            : base(data)
        {
        }

        public override string ActivitySource
        {
            get { return "七日登录"; }
        }
    }

    /// <summary>
    /// Saved state of one activity goal.
    /// </summary>
    public class EDActivitySaveData
    {
        public int ID;
        public bool IsReceived;
    }

    /// <summary>
    /// Activity state shared by the hub, saved locally as "_EDActivityCommon" and sent in
    /// "activityData" (SevenDayActivity).
    /// </summary>
    public class EDActivityCommonSaveData
    {
        public int ActivityDay;
        public bool IsFirstBuyGet;
        public int PurchaseActivitySumValue;
        public int DailyPurchaseSumValue;
        public int CurrentPlateTime;
        public string LastRefreshDate;
    }
}
