/*
 * Tracks the castle screen's timed gift for the current hero: how many gifts were taken today and
 * when the countdown last started, with each gift's rewards built from the OfflineRewardList
 * table. Login, the server's refresh message and the daily refresh restart the countdown from
 * server time, and a new day or the daily refresh sets the count back to zero. GetOfflineReward
 * checks that a gift is left and the countdown has run out, grants gift TodayGetTimes + 1 and
 * restarts the countdown. The handlers and GetOfflineReward write the state through Save to local
 * hero data and to the server, and Load and LoadFromServer read it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The timed gift on the castle screen: while the game is open, a gift becomes ready every
    /// RewardInterval after the last one (or after login); gift n of the day (n = 1, 2, ...) is
    /// the rows of OfflineRewardList with Id n. After the last gift of the day the button is
    /// hidden until the daily refresh.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class OffLineRewardManager : Singleton<OffLineRewardManager>
    {
        /// <summary>
        /// Time between two gifts.
        /// </summary>
        public static readonly TimeSpan RewardInterval = TimeSpan.FromMinutes(10);

        public OffLineRewardManager()
        {
            OffLineRewardDic = new Dictionary<int, List<CommonRewardData>>();
        }

        /// <summary>
        /// Gift number (1-based) to its rewards.
        /// </summary>
        public Dictionary<int, List<CommonRewardData>> OffLineRewardDic { get; set; }

        /// <summary>
        /// Gifts taken today. The next gift is key TodayGetTimes + 1 of OffLineRewardDic, so 0
        /// means gift 1 is next.
        /// </summary>
        public int TodayGetTimes { get; set; }

        /// <summary>
        /// Time of the last gift, or of the login that started the countdown.
        /// </summary>
        public DateTime LastGetTime { get; set; }

        public DateTime NextRefreshTime
        {
            // Example: a last gift at 12:00 with the 10-minute interval gives 12:10, and
            // IsRewardAvailable turns true once server time reaches it.
            get { return LastGetTime + RewardInterval; }
        }

        /// <summary>
        /// A gift is left for today.
        /// </summary>
        public bool IsOfflineOpen
        {
            // This holds only while the table's Ids run 1, 2, 3 without gaps. With gifts 1 to 3
            // defined, TodayGetTimes 3 looks up key 4, finds none and closes the gift. If Id 2
            // were missing, the day would end after gift 1.
            get { return OffLineRewardDic.ContainsKey(TodayGetTimes + 1); }
        }

        public bool IsRewardAvailable
        {
            // Both checks are needed, because the countdown check alone would stay true after the
            // day's last gift.
            get { return IsOfflineOpen && MonoSingleton<ServerManager>.Instance.CurrentServerTime >= NextRefreshTime; }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Three sources restart the countdown: server messages (only "refresh" is handled),
            // login data and the daily refresh.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefreshEvent;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetDaily;
        }

        public void OnServerMessage(string eventName, JsonData data)
        {
            // Other server messages are ignored. A refresh is handled exactly like login data.
            if (eventName == "refresh")
            {
                HandleLoginOrRefreshEvent(data);
            }
        }

        /// <summary>
        /// Login and resume restart the countdown from the server time; a new day starts over.
        /// </summary>
        public void HandleLoginOrRefreshEvent(JsonData data)
        {
            // The key is checked before it is read. When it is absent or false, the day's count is
            // kept and only the countdown restarts, so each login waits a full interval again.
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                TodayGetTimes = 0;
            }
            LastGetTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            Save();
        }

        private void ResetDaily()
        {
            // Unlike login, the daily refresh always zeroes the count.
            TodayGetTimes = 0;
            LastGetTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            Save();
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Cleared first so that a repeat call rebuilds the table instead of appending to it.
            OffLineRewardDic.Clear();
            foreach (var row in MonoSingleton<LocalData>.Instance.OfflineRewardList)
            {
                // Enum.Parse throws on a RewardType that is not a CommonRewardType name, which
                // stops the whole load.
                CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), row.RewardType);
                CommonRewardData reward = RewardHelper.GetCommonReward(type, row.RewardID, row.RewardNum);
                // A row with no reward is dropped. If every row of an Id is dropped, that gift
                // number is missing and the day's gifts end before it.
                if (reward == null)
                {
                    continue;
                }
                // Rows sharing an Id are gathered into one gift.
                if (!OffLineRewardDic.ContainsKey(row.Id))
                {
                    OffLineRewardDic.Add(row.Id, new List<CommonRewardData>());
                }
                OffLineRewardDic[row.Id].Add(reward);
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            TodayGetTimes = 0;
            // A new hero's first gift is due one interval after creation. Nothing is saved here.
            LastGetTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
        }

        /// <summary>
        /// Tells the castle screen when the gift is ready.
        /// </summary>
        public void TimeCountGetReward()
        {
            // Each call made while the gift is ready casts the event again, and nothing records
            // that it was already sent.
            if (IsRewardAvailable)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", "OfflineRewardReady");
            }
        }

        /// <summary>
        /// Takes the gift when it is ready.
        /// </summary>
        public void GetOfflineReward()
        {
            if (!IsOfflineOpen)
            {
                MessageHelper.ShowShortMessage("今日奖励已全部领取！");
                return;
            }
            if (!IsRewardAvailable)
            {
                MessageHelper.ShowShortMessage("时间未到！");
                return;
            }
            // The rewards are read before the count moves, since the key is TodayGetTimes + 1.
            // With 0 taken, gift 1 is given and the count becomes 1, so gift 2 is next.
            List<CommonRewardData> rewards = OffLineRewardDic[TodayGetTimes + 1];
            TodayGetTimes++;
            // The next countdown starts from this claim.
            LastGetTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            RewardHelper.GetReward(rewards, RewardSourceType.Activity);
            RewardHelper.RewardFigureOut("在线奖励", rewards, IxviVexDataLog.ChangeType.FinishOtherTask);
            RewardHelper.ShowCommonRewardPopup(rewards);
            Save();
            // Listeners get ReceiveOfflineReward only after the new count and time have been
            // saved.
            Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveOfflineReward");
        }

        private OffLineRewardSaveData GetSaveData()
        {
            // The time is stored as invariant text to the second, so fractions of a second are
            // lost on reload.
            return new OffLineRewardSaveData()
            {
                LastGetTime = LastGetTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                TodayGetTimes = TodayGetTimes,
            };
        }

        private void SetSaveData(OffLineRewardSaveData data)
        {
            // A missing save keeps the current values. An unparsable time keeps the current
            // LastGetTime, while the count is still taken from the save.
            if (data == null)
            {
                return;
            }
            TodayGetTimes = data.TodayGetTimes;
            DateTime time;
            if (DateTime.TryParse(data.LastGetTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
            {
                LastGetTime = time;
            }
        }

        public void Save()
        {
            OffLineRewardSaveData data = GetSaveData();
            LocalSaveDataManager.Instance.SaveHeroData("_OfflineRewardData", data);
            Singleton<ServerDataManager>.Instance.SaveOfflineRewardData(data);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<OffLineRewardSaveData>("_OfflineRewardData"));
        }

        public void LoadFromServer(JsonData data)
        {
            // The outer key and the nested OfflineRewardData are both required, and otherwise the
            // state is left as it is. The nested JSON is turned back into text and then
            // deserialized.
            if (!((IDictionary)data).Contains("offlineRewardData"))
            {
                return;
            }
            JsonData saved = data["offlineRewardData"];
            if (((IDictionary)saved).Contains("OfflineRewardData"))
            {
                SetSaveData(JsonHelper.Deserialize<OffLineRewardSaveData>(saved["OfflineRewardData"].ToString()));
            }
        }
    }
}
