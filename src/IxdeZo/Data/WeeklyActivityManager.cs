/*
 * Turns the weekly task table into task objects, keeps each task's progress and the start of the
 * current week, and starts every task over once the server time reaches a later week.
 * InitLocalData builds the task list and the set of data keys from LocalData. Load or
 * LoadFromServer then lays saved progress and the saved week start over that list, matching tasks
 * by Id. CheckNewWeek runs on each daily server refresh and on login, comparing the week of the
 * server time with the saved week start. Save writes the same two records locally and to the
 * server after every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Row of the weekly task table; the enum fields are names (Enum.Parse), DataString lists the
    /// data keys (comma separated) that move the task, RewardType2 may be empty.
    /// </summary>
    [Serializable]
    public class WeeklyActivityData
    {
        public int Id;
        public string TaskName;
        public string TaskDescribe;
        public int TargetValue;
        public string TaskTypeKey;
        public string DataString;
        public string DataGetType;
        public string TaskJumpKey;
        public string RewardType1;
        public int RewardId1;
        public int RewardNum1;
        public string RewardType2;
        public int RewardId2;
        public int RewardNum2;
    }

    /// <summary>
    /// Saved progress of one weekly task.
    /// </summary>
    public class WeeklyTaskSaveData
    {
        public int Id;
        public int CurrentValue;
        public bool IsReceived;
    }

    /// <summary>
    /// Saved week of the weekly tasks (the Monday 05:00 it started), sent in "weeklyActivityData".
    /// </summary>
    public class WeeklyActivitySaveData
    {
        public string WeekStart;
    }

    /// <summary>
    /// A weekly task: counted from the data events its keys name (EDTaskManager passes them on).
    /// </summary>
    public class WeeklyActivityInfo : BaseTaskInfo
    {
        /// <summary>
        /// DataGetType is parsed even when empty, so every row must name a DataGetType member, or
        /// Enum.Parse throws. TaskTypeKey is parsed only when set. Both rewards go through
        /// AddReward, so RewardList ends with zero to two entries.
        /// </summary>
        public WeeklyActivityInfo(WeeklyActivityData data)
        {
            ID = data.Id;
            TaskName = data.TaskName;
            TaskDescribe = data.TaskDescribe;
            TargetValue = data.TargetValue;
            DataString = data.DataString;
            TaskJumpKey = data.TaskJumpKey;
            if (!string.IsNullOrEmpty(data.TaskTypeKey))
            {
                TaskTypeKey = (TaskType)Enum.Parse(typeof(TaskType), data.TaskTypeKey);
            }
            TheDataGetType = (DataGetType)Enum.Parse(typeof(DataGetType), data.DataGetType);
            GetdataKeystring(data.DataString);
            RewardList = new List<CommonRewardData>();
            AddReward(data.RewardType1, data.RewardId1, data.RewardNum1);
            AddReward(data.RewardType2, data.RewardId2, data.RewardNum2);
        }

        /// <summary>
        /// An empty type, as RewardType2 may be, adds nothing. A name that is not a
        /// CommonRewardType throws, and a null from RewardHelper.GetCommonReward is skipped.
        /// </summary>
        private void AddReward(string type, int id, int num)
        {
            if (string.IsNullOrEmpty(type))
            {
                return;
            }
            CommonRewardData reward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), type), id, num);
            if (reward != null)
            {
                RewardList.Add(reward);
            }
        }

        public override string TaskSource
        {
            get { return "周活跃任务"; }
        }

        public WeeklyTaskSaveData GetSaveData()
        {
            return new WeeklyTaskSaveData() { Id = ID, CurrentValue = CurrentValue, IsReceived = IsReceived };
        }

        /// <summary>
        /// Overwrites progress and the received flag with saved values. SetSaveData calls it only
        /// for tasks whose Id the table still has.
        /// </summary>
        public void RefreshSaveData(WeeklyTaskSaveData data)
        {
            RefreshData(data.CurrentValue);
            isReceived = data.IsReceived;
        }

        /// <summary>
        /// Starts the task over for a new week.
        /// </summary>
        public void Reset()
        {
            RefreshData(0);
            isReceived = false;
        }
    }

    /// <summary>
    /// Weekly tasks ("btn_weeklyActivity"): progress counts from data events and starts over each
    /// Monday at 05:00.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class WeeklyActivityManager : Singleton<WeeklyActivityManager>
    {
        private readonly ActivityInfo weeklyActivity;
        /// <summary>
        /// Start of the week the progress belongs to. It stays DateTime.MinValue until a saved week
        /// is read or a week is found, so if nothing is loaded, the first CheckNewWeek with a set
        /// server time starts the tasks over.
        /// </summary>
        private DateTime weekStart = DateTime.MinValue;

        public WeeklyActivityManager()
        {
            CurrentWeeklyTaskList = new List<WeeklyActivityInfo>();
            WeeklyActivityKeys = new HashSet<string>();
            weeklyActivity = new ActivityInfo();
            weeklyActivity.ButtonName = "btn_weeklyActivity";
            weeklyActivity.ActivityName = "周活跃";
            Singleton<EDActivityManager>.Instance.AddActivity(weeklyActivity);
        }

        /// <summary>
        /// Every data key some weekly task listens to.
        /// </summary>
        public HashSet<string> WeeklyActivityKeys { get; private set; }

        public List<WeeklyActivityInfo> CurrentWeeklyTaskList { get; private set; }

        /// <summary>
        /// The Monday 05:00 that starts the week holding the given time.
        /// </summary>
        public static DateTime GetWeekStart(DateTime time)
        {
            // The server time is unset until the first refresh: no week starts before it.
            if (time < DateTime.MinValue.AddDays(7))
            {
                return DateTime.MinValue;
            }
            // Moving back five hours makes a time before 05:00 count as the day before, so the
            // week turns at Monday 05:00 rather than at midnight.
            DateTime shifted = time.AddHours(-5);
            // DayOfWeek puts Sunday at 0, so Sunday gives (0 + 6) % 7 = 6 and Monday gives 0.
            // Example: Monday 03:00 shifts to Sunday 22:00, goes back 6 days and returns the
            // previous Monday 05:00. Wednesday 10:00 shifts to 05:00, goes back 2 days and returns
            // this Monday 05:00.
            int sinceMonday = ((int)shifted.DayOfWeek + 6) % 7;
            DateTime monday = shifted.Date.AddDays(-sinceMonday);
            return monday.AddHours(5);
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // A week that turns between these two triggers is only noticed at the next refresh or
            // login.
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += CheckNewWeek;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLogin;
        }

        private void HandleLogin(JsonData data)
        {
            CheckNewWeek();
        }

        /// <summary>
        /// Starts the tasks over when the server time is in a later week than the saved one.
        /// </summary>
        public void CheckNewWeek()
        {
            DateTime current = GetWeekStart(MonoSingleton<ServerManager>.Instance.CurrentServerTime);
            // Only a later week starts the tasks over. An equal or earlier week leaves progress
            // alone, and so does the DateTime.MinValue returned while the server time is unset.
            if (current > weekStart)
            {
                weekStart = current;
                CurrentWeeklyTaskList.ForEach(t => t.Reset());
                Save();
                Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveWeekly");
            }
        }

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Clearing first lets a second call rebuild without duplicate tasks. The HashSet keeps
            // a data key once even when several tasks share it.
            CurrentWeeklyTaskList.Clear();
            WeeklyActivityKeys.Clear();
            foreach (var row in MonoSingleton<LocalData>.Instance.WeeklyActivityDataList)
            {
                WeeklyActivityInfo info = new WeeklyActivityInfo(row);
                CurrentWeeklyTaskList.Add(info);
                foreach (var key in info.dataKeyArray)
                {
                    WeeklyActivityKeys.Add(key);
                }
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // Nothing is saved here. The task list must already be built by InitLocalData, or
            // there is nothing to reset.
            CurrentWeeklyTaskList.ForEach(t => t.Reset());
            weekStart = GetWeekStart(MonoSingleton<ServerManager>.Instance.CurrentServerTime);
        }

        /// <summary>
        /// Takes the reward of a finished weekly task.
        /// </summary>
        public void ReceiveTask(BaseTaskInfo task)
        {
            // A task pays out once. A received or unfinished task returns without saving or
            // casting the event.
            if (task.IsReceived || !task.IsCompleted)
            {
                return;
            }
            task.FinishTask();
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveWeekly");
        }

        public void Save()
        {
            List<WeeklyTaskSaveData> list = new List<WeeklyTaskSaveData>();
            CurrentWeeklyTaskList.ForEach(t => list.Add(t.GetSaveData()));
            // The fixed pattern and invariant culture keep the text readable by the TryParse in
            // SetSaveData on any device culture.
            WeeklyActivitySaveData common = new WeeklyActivitySaveData()
            {
                WeekStart = weekStart.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
            };
            LocalSaveDataManager.Instance.SaveHeroData("_WeeklyActivityList", list);
            LocalSaveDataManager.Instance.SaveHeroData("_WeeklyActivityData", common);
            Singleton<ServerDataManager>.Instance.SaveWeeklyActivityData(list, common);
        }

        private void SetSaveData(List<WeeklyTaskSaveData> list, WeeklyActivitySaveData common)
        {
            if (common != null)
            {
                DateTime time;
                // Missing or unreadable week text leaves weekStart unchanged instead of failing
                // the load.
                if (DateTime.TryParse(common.WeekStart, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
                {
                    weekStart = time;
                }
            }
            if (list != null)
            {
                foreach (var saved in list)
                {
                    // A saved Id no longer in the table is dropped. A task with no saved entry
                    // keeps its current progress.
                    WeeklyActivityInfo info = CurrentWeeklyTaskList.Find(t => t.ID == saved.Id);
                    if (info != null)
                    {
                        info.RefreshSaveData(saved);
                    }
                }
            }
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroDataList<WeeklyTaskSaveData>("_WeeklyActivityList"),
                LocalSaveDataManager.Instance.LoadHeroData<WeeklyActivitySaveData>("_WeeklyActivityData"));
        }

        public void LoadFromServer(JsonData data)
        {
            if (!((IDictionary)data).Contains("weeklyActivityData"))
            {
                return;
            }
            JsonData saved = data["weeklyActivityData"];
            // Either part missing from the server data stays null, and SetSaveData then leaves
            // that part unchanged.
            List<WeeklyTaskSaveData> list = null;
            WeeklyActivitySaveData common = null;
            if (((IDictionary)saved).Contains("WeeklyActivityList"))
            {
                list = JsonHelper.JsonToClasses<WeeklyTaskSaveData>(saved["WeeklyActivityList"].ToString());
            }
            if (((IDictionary)saved).Contains("WeeklyActivityData"))
            {
                common = JsonHelper.Deserialize<WeeklyActivitySaveData>(saved["WeeklyActivityData"].ToString());
            }
            SetSaveData(list, common);
        }
    }
}
