using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The boss turn plate ("btn_plate"): while the activity is open, every BossKillsPerDraw
    /// stage boss challenges (won, lost or swept) earn one draw, at most MaxDrawsPerDay draws a day. The plate's slots are the
    /// rows of TurnPlateList; a draw picks one by weight.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class TurnPlateManager : Singleton<TurnPlateManager>
    {
        public const int BossKillsPerDraw = 10;
        public const int MaxDrawsPerDay = 3;

        /// <summary>
        /// The plate keeps its activity version with its saved state, so a login does not start it over.
        /// </summary>
        private class PlateActivity : ActivityInfo
        {
            public override int ActivityVersion
            {
                get { return Singleton<TurnPlateManager>.Instance.PlateVersion; }
                set { Singleton<TurnPlateManager>.Instance.PlateVersion = value; }
            }
        }

        private readonly ActivityInfo plateActivity;

        public TurnPlateManager()
        {
            AllRewardInfo = new List<PlateRewardInfo>();
            plateActivity = new PlateActivity();
            plateActivity.ButtonName = "btn_plate";
            plateActivity.ActivityName = "幸运转盘";
            plateActivity.ResetDataCallBack = ResetPlate;
            Singleton<EDActivityManager>.Instance.AddActivity(plateActivity);
        }

        public List<PlateRewardInfo> AllRewardInfo { get; set; }

        public int PlateVersion { get; set; }

        /// <summary>
        /// Draws earned and not used yet.
        /// </summary>
        public int TurnPlateAvailableTimes { get; set; }

        /// <summary>
        /// Draws made today.
        /// </summary>
        public int TurnPlateTimes { get; set; }

        /// <summary>
        /// Boss challenges towards the next draw (0 to BossKillsPerDraw - 1).
        /// </summary>
        public int BossKillTimes { get; set; }

        public bool IsActivityOpen
        {
            get { return plateActivity.IsInActivity; }
            set { plateActivity.IsOpenByServer = value; }
        }

        public int AvailableTimes
        {
            get { return TurnPlateAvailableTimes; }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "Stage");
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetDaily;
            Singleton<AccountManager>.Instance.ResetEvent += HandleLoginRefresh;
        }

        private void HandleLoginRefresh(JsonData data)
        {
            if (((IDictionary)data).Contains("needRefreshCommonData") && (bool)data["needRefreshCommonData"])
            {
                ResetDaily();
            }
        }

        /// <summary>
        /// Counts boss challenges (cleared, lost or swept stages) towards the next draw while the
        /// activity is open.
        /// </summary>
        public void DataEventHandler(string eventName, Hashtable eventSource)
        {
            if ((eventName != "StageClear" && eventName != "StageFail" && eventName != "RushStage") || !IsActivityOpen)
            {
                return;
            }
            if (TurnPlateTimes + TurnPlateAvailableTimes >= MaxDrawsPerDay)
            {
                return;
            }
            BossKillTimes++;
            if (BossKillTimes >= BossKillsPerDraw)
            {
                BossKillTimes = 0;
                TurnPlateAvailableTimes++;
                Singleton<MessageManager>.Instance.CastEvent("Data", "GetPlateTimes");
            }
            Save();
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData")]
        public override void InitLocalData()
        {
            AllRewardInfo.Clear();
            var rows = MonoSingleton<LocalData>.Instance.TurnPlateList;
            foreach (var row in rows)
            {
                AllRewardInfo.Add(new PlateRewardInfo(row, rows.Count));
            }
            AllRewardInfo.Sort((a, b) => a.Id.CompareTo(b.Id));
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            TurnPlateAvailableTimes = 0;
            TurnPlateTimes = 0;
            BossKillTimes = 0;
        }

        /// <summary>
        /// A new version of the activity starts with no draws.
        /// </summary>
        public void ResetPlate()
        {
            InitNewHeroData();
            Save();
        }

        private void ResetDaily()
        {
            TurnPlateTimes = 0;
            Save();
        }

        /// <summary>
        /// Uses one draw: picks a slot, grants its reward and saves. Null when no draw is left.
        /// </summary>
        public PlateRewardInfo GetPlateReward()
        {
            if (TurnPlateAvailableTimes <= 0)
            {
                return null;
            }
            PlateRewardInfo info = GetPlateReward(AllRewardInfo);
            if (info == null)
            {
                return null;
            }
            TurnPlateAvailableTimes--;
            TurnPlateTimes++;
            if (info.Reward != null)
            {
                RewardHelper.GetReward(info.Reward, RewardSourceType.Activity);
                RewardHelper.RewardFigureOut("幸运转盘", IxviVexDataLog.ChangeType.FinishOtherTask, info.Reward);
            }
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetPlateReward");
            return info;
        }

        /// <summary>
        /// Picks one slot of the given plate by weight, without granting anything.
        /// </summary>
        public PlateRewardInfo GetPlateReward(List<PlateRewardInfo> allReward)
        {
            return PlateRewardInfo.PickByWeight(allReward);
        }

        private PlateRewardSaveData GetSaveData()
        {
            return new PlateRewardSaveData()
            {
                TurnPlateAvailableTimes = TurnPlateAvailableTimes,
                TurnPlateTimes = TurnPlateTimes,
                BossKillTimes = BossKillTimes,
                PlateVersion = PlateVersion,
            };
        }

        private void SetSaveData(PlateRewardSaveData data)
        {
            if (data == null)
            {
                return;
            }
            TurnPlateAvailableTimes = data.TurnPlateAvailableTimes;
            TurnPlateTimes = data.TurnPlateTimes;
            BossKillTimes = data.BossKillTimes;
            PlateVersion = data.PlateVersion;
        }

        public void Save()
        {
            PlateRewardSaveData data = GetSaveData();
            LocalSaveDataManager.Instance.SaveHeroData("_PlateData", data);
            Singleton<ServerDataManager>.Instance.SaveTurnPlateData(data);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroData<PlateRewardSaveData>("_PlateData"));
        }

        public void LoadFromServer(JsonData data)
        {
            if (!((IDictionary)data).Contains("plateData"))
            {
                return;
            }
            JsonData saved = data["plateData"];
            if (((IDictionary)saved).Contains("PlateData"))
            {
                SetSaveData(JsonHelper.Deserialize<PlateRewardSaveData>(saved["PlateData"].ToString()));
            }
        }
    }
}
