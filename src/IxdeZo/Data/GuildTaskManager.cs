using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The daily guild tasks: a few tasks drawn by weight from the table (GuildTaskDataList, rows
    /// open at the hero's level), the tasks done today, and the day's counters (monsters killed,
    /// guild boss fights, genius draws, fast fights, melts) that the tasks read their progress
    /// from. A game event whose key a task lists (DataString) moves the counter of that task's
    /// kind. Everything starts over each day.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class GuildTaskManager : Singleton<GuildTaskManager>
    {
        /// <summary>
        /// Tasks on offer at once.
        /// </summary>
        public const int TaskCount = 3;

        private const string CommonDataKey = "_GuildTaskCommonData";
        private const string CurrentListKey = "_GuildTaskCurrentList";
        private const string FinishListKey = "_GuildTaskFinishList";

        private readonly Random random = new Random();

        public List<GuildTaskInfo> AllGuildTaskInfo = new List<GuildTaskInfo>();
        public List<GuildTaskInfo> CurrentTaskList = new List<GuildTaskInfo>();
        public List<GuildTaskInfo> FinishTaskList = new List<GuildTaskInfo>();
        public GuildTaskCommonSaveData CommonData = new GuildTaskCommonSaveData();

        /// <summary>
        /// Every event key some guild task listens to.
        /// </summary>
        public List<string> GuildTaskKeys = new List<string>();

        // Task rewards are built from the item, genius, pet, jewel and fashion tables.
        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
                                "IxdeZo.Data.EquipManager.InitLocalData",
                                "IxdeZo.Data.GeniusManager.InitLocalData",
                                "IxdeZo.Data.JewelManager.InitLocalData",
                                "IxdeZo.Data.PetManager.InitLocalData",
                                "IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
            AllGuildTaskInfo.Clear();
            GuildTaskKeys.Clear();
            foreach (GuildTaskData data in MonoSingleton<LocalData>.Instance.GuildTaskDataList)
            {
                var info = new GuildTaskInfo(data);
                AllGuildTaskInfo.Add(info);
                foreach (var key in info.dataKeyArray)
                {
                    if (!GuildTaskKeys.Contains(key))
                    {
                        GuildTaskKeys.Add(key);
                    }
                }
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(DataEventHandler), "Stage");
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(DataEventHandler), "Data");
            Singleton<AccountManager>.Instance.ResetEvent += RefreshDailyTask;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += GoRefreshTaskDaily;
        }

        /// <summary>
        /// Moves the counters of the task kinds that listen to the key (once per kind), then lets
        /// the current tasks read their progress.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            // Raised by the tasks themselves when complete.
            if (key == "SetGuildTaskValue" || !GuildTaskKeys.Contains(key))
            {
                return;
            }
            object value = hash == null ? null : hash["newValue"];
            var counted = new List<GuildTaskType>();
            foreach (var info in AllGuildTaskInfo)
            {
                if (info.dataKeyArray.Contains(key) && !counted.Contains(info.TheTaskType))
                {
                    counted.Add(info.TheTaskType);
                    SetCounter(info.TheTaskType, NewCount(GetCounter(info.TheTaskType), info.TheDataGetType, value));
                }
            }
            foreach (var task in CurrentTaskList)
            {
                if (task.dataKeyArray.Contains(key))
                {
                    task.GetData(value, key);
                }
            }
            Save();
        }

        private static int NewCount(int count, DataGetType getType, object value)
        {
            switch (getType)
            {
                case DataGetType.AddValue:
                    return value == null ? count : count + ToInt(value);
                case DataGetType.RefreshValue:
                    return value == null ? count : ToInt(value);
                default:
                    return count + 1;
            }
        }

        /// <summary>
        /// An event's value: an int, or an ObscuredInt as BaseTaskInfo also takes.
        /// </summary>
        private static int ToInt(object value)
        {
            if (value is ObscuredInt)
            {
                return (ObscuredInt)value;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Sets the task's progress to today's counter of its kind.
        /// </summary>
        public void GetTaskData(GuildTaskInfo task)
        {
            task.RefreshData(GetCounter(task.TheTaskType));
        }

        private int GetCounter(GuildTaskType type)
        {
            switch (type)
            {
                case GuildTaskType.KillMonster:
                    return CommonData.monsterKillNum;
                case GuildTaskType.GuildBossChallenge:
                    return CommonData.guildBossChallengeTimes;
                case GuildTaskType.BlueGenius:
                    return CommonData.blueGeniusTimes;
                case GuildTaskType.PurpleGenius:
                    return CommonData.purpleGeniusTimes;
                case GuildTaskType.GoldGenius:
                    return CommonData.goldGeniusTimes;
                case GuildTaskType.FastFight:
                    return CommonData.fastFightTimes;
                case GuildTaskType.Melt:
                    return CommonData.meltenTimes;
                default:
                    return 0;
            }
        }

        private void SetCounter(GuildTaskType type, int value)
        {
            switch (type)
            {
                case GuildTaskType.KillMonster:
                    CommonData.monsterKillNum = value;
                    break;
                case GuildTaskType.GuildBossChallenge:
                    CommonData.guildBossChallengeTimes = value;
                    break;
                case GuildTaskType.BlueGenius:
                    CommonData.blueGeniusTimes = value;
                    break;
                case GuildTaskType.PurpleGenius:
                    CommonData.purpleGeniusTimes = value;
                    break;
                case GuildTaskType.GoldGenius:
                    CommonData.goldGeniusTimes = value;
                    break;
                case GuildTaskType.FastFight:
                    CommonData.fastFightTimes = value;
                    break;
                case GuildTaskType.Melt:
                    CommonData.meltenTimes = value;
                    break;
            }
        }

        /// <summary>
        /// Draws new tasks by weight for every offered task not yet complete, from the rows open at
        /// the hero's level that are neither offered nor done today. Returns how many tasks were
        /// drawn.
        /// </summary>
        public int AutoRefreshTask()
        {
            var kept = CurrentTaskList.FindAll(t => t.IsCompleted);
            int heroLevel = (int)User.Me.CurHero.CurLevel;
            var pool = AllGuildTaskInfo.FindAll(t => t.Level <= heroLevel && t.Weight > 0
                && !kept.Exists(k => k.ID == t.ID) && !FinishTaskList.Exists(f => f.ID == t.ID));
            var drawn = new List<GuildTaskInfo>();
            while (kept.Count + drawn.Count < TaskCount && pool.Count > 0)
            {
                int total = 0;
                pool.ForEach(t => total += t.Weight);
                int roll = random.Next(total);
                var pick = pool[pool.Count - 1];
                foreach (var t in pool)
                {
                    if (roll < t.Weight)
                    {
                        pick = t;
                        break;
                    }
                    roll -= t.Weight;
                }
                pool.Remove(pick);
                var task = pick.GetCopy();
                GetTaskData(task);
                drawn.Add(task);
            }
            CurrentTaskList.Clear();
            CurrentTaskList.AddRange(kept);
            CurrentTaskList.AddRange(drawn);
            return drawn.Count;
        }

        /// <summary>
        /// Every offered task reads its progress again.
        /// </summary>
        public void RefreshData()
        {
            if (CurrentTaskList.Count == 0)
            {
                AutoRefreshTask();
            }
            CurrentTaskList.ForEach(GetTaskData);
        }

        private void RefreshDailyTask(JsonData json)
        {
            if (((IDictionary)json).Contains("needRefreshCommonData") && (bool)json["needRefreshCommonData"])
            {
                GoRefreshTaskDaily();
            }
        }

        /// <summary>
        /// A new day: counters and done tasks start over and new tasks are drawn.
        /// </summary>
        private void GoRefreshTaskDaily()
        {
            CommonData = new GuildTaskCommonSaveData();
            FinishTaskList.Clear();
            CurrentTaskList.Clear();
            AutoRefreshTask();
            Save();
            SaveTaskList();
        }

        /// <summary>
        /// Takes a completed task's reward: granted and shown, the task goes to today's done ones.
        /// A task not completed yet is refused.
        /// </summary>
        public void TakeTaskReward(GuildTaskInfo task)
        {
            GetTaskData(task);
            if (!CurrentTaskList.Contains(task) || !task.IsCompleted)
            {
                MessageHelper.ShowShortMessage("任务尚未完成！");
                return;
            }
            task.FinishTask();
            CurrentTaskList.Remove(task);
            FinishTaskList.Add(task);
            SaveTaskList();
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetGuildTaskReward");
        }

        public void Save()
        {
            LocalSaveDataManager.Instance.SaveHeroData(CommonDataKey, CommonData);
            Singleton<ServerDataManager>.Instance.SaveGuildTaskData(CommonData);
        }

        public void SaveTaskList()
        {
            var currentList = CurrentTaskList.ConvertAll(t => t.GetSaveData());
            var finishList = FinishTaskList.ConvertAll(t => t.GetSaveData());
            LocalSaveDataManager.Instance.SaveHeroData(CurrentListKey, currentList);
            LocalSaveDataManager.Instance.SaveHeroData(FinishListKey, finishList);
            Singleton<ServerDataManager>.Instance.SaveGuildTaskList(currentList, finishList);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            CommonData = LocalSaveDataManager.Instance.LoadHeroData<GuildTaskCommonSaveData>(CommonDataKey) ?? new GuildTaskCommonSaveData();
            SetLists(LocalSaveDataManager.Instance.LoadHeroDataList<GuildTaskSaveData>(CurrentListKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<GuildTaskSaveData>(FinishListKey));
        }

        /// <summary>
        /// The recovered counters (guildTaskCommonData.GuildCommonData, as Save sent them).
        /// </summary>
        public void LoadServer(JsonData data)
        {
            JsonData saved = Part(data, "guildTaskCommonData");
            if (saved == null || !((IDictionary)saved).Contains("GuildCommonData"))
            {
                return;
            }
            CommonData = JsonHelper.Deserialize<GuildTaskCommonSaveData>(saved["GuildCommonData"].ToString()) ?? new GuildTaskCommonSaveData();
            LocalSaveDataManager.Instance.SaveHeroData(CommonDataKey, CommonData);
        }

        /// <summary>
        /// The recovered task lists (guildTaskListData.CurrentData / FinishData, as SaveTaskList sent them).
        /// </summary>
        public void LoadListFromServer(JsonData data)
        {
            JsonData saved = Part(data, "guildTaskListData");
            if (saved == null)
            {
                return;
            }
            var dict = (IDictionary)saved;
            SetLists(dict.Contains("CurrentData") ? JsonHelper.JsonToClasses<GuildTaskSaveData>(saved["CurrentData"].ToString()) : null,
                dict.Contains("FinishData") ? JsonHelper.JsonToClasses<GuildTaskSaveData>(saved["FinishData"].ToString()) : null);
            SaveTaskListLocally();
        }

        private static JsonData Part(JsonData data, string key)
        {
            return data != null && data.IsObject && ((IDictionary)data).Contains(key) ? data[key] : null;
        }

        private void SetLists(List<GuildTaskSaveData> current, List<GuildTaskSaveData> finish)
        {
            CurrentTaskList = Build(current);
            FinishTaskList = Build(finish);
            CurrentTaskList.ForEach(GetTaskData);
        }

        /// <summary>
        /// Tasks for saved ids, from the table's rows; ids no longer in the table are dropped.
        /// </summary>
        private List<GuildTaskInfo> Build(List<GuildTaskSaveData> saved)
        {
            var list = new List<GuildTaskInfo>();
            if (saved == null)
            {
                return list;
            }
            foreach (var item in saved)
            {
                var info = AllGuildTaskInfo.Find(t => t.ID == item.ID);
                if (info != null)
                {
                    list.Add(info.GetCopy());
                }
            }
            return list;
        }

        private void SaveTaskListLocally()
        {
            LocalSaveDataManager.Instance.SaveHeroData(CurrentListKey, CurrentTaskList.ConvertAll(t => t.GetSaveData()));
            LocalSaveDataManager.Instance.SaveHeroData(FinishListKey, FinishTaskList.ConvertAll(t => t.GetSaveData()));
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            CommonData = new GuildTaskCommonSaveData();
            FinishTaskList.Clear();
            CurrentTaskList.Clear();
            AutoRefreshTask();
        }
    }
}
