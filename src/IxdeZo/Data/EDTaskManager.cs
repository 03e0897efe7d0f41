/*
 * Tracks the hero's daily, chest and achievement tasks and routes data-change messages to them and
 * to task lists held by other managers. InitLocalData builds template lists from local tables,
 * InitNewHeroData or GoRefreshTaskDaily copies templates into the Current lists, and Load or
 * LoadServerSaveData rebuilds those lists from saved records. DataEventHandler receives keyed
 * values from three message channels and passes each value to every task whose keys match; Save
 * writes the Current lists both locally and to the server data manager. Claiming a reward may wait
 * for a server reply when it grants VIP value. JumpHelper maps a key to a window, gated by module
 * unlocks.
 */
using Org.BouncyCastle.Utilities.Collections;
using XLua;
using FensaVel;
using FensaVel.UI;
using FensaVel.Guider;

using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using IxdeZo.Stage;

namespace IxdeZo.Data
{
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class EDTaskManager : Singleton<EDTaskManager>
    {
        #region Attribute

        #region Data

        /// <summary>
        /// Checked and cleared at the end of DataEventHandler; when true, a "SetTaskValue" event is
        /// cast and the task state is saved once for that message.
        /// </summary>
        public bool NewFinishTask = false;
        /// <summary>
        /// Union of every data key used by any daily template, filled by InitLocalData;
        /// DataEventHandler skips the daily lists for keys outside this set.
        /// </summary>
        public HashSet DailyTaskKeys = new HashSet();
        /// <summary>
        /// Same role as DailyTaskKeys, filled from the achievement templates.
        /// </summary>
        public HashSet AchievementKeys = new HashSet();

        #endregion //Data

        #region Others
        /// <summary>
        /// The All lists are templates built once from local tables; the Current lists hold the
        /// hero's live task state that is saved and loaded.
        /// </summary>
        public List<DailyTaskInfo> AllDailyTaskInfo = new List<DailyTaskInfo>();
        public List<AchievementTaskInfo> AllAchieveMentTaskInfo = new List<AchievementTaskInfo>();
        public List<ChestTaskInfo> AllChestTaskInfo = new List<ChestTaskInfo>();
        public List<DailyTaskInfo> CurrentDailyTaskList = new List<DailyTaskInfo>();
        public List<AchievementTaskInfo> CurrentAchivementTaskInfo = new List<AchievementTaskInfo>();
        public List<ChestTaskInfo> CurrentChestTaskList = new List<ChestTaskInfo>();
        #endregion

        #region Local
        /// <summary>
        /// Backing field for TotalLiveness; Load and LoadServerSaveData reset it directly so the
        /// reset does not push a refresh to chest tasks.
        /// </summary>
        private int totalLiveness = 0;

        #endregion //Local

        #endregion 

        #region Method
        #region Override&Interface
        /// <summary>
        /// ' 构造函数 '
        /// </summary>
        public EDTaskManager()
            :base()
        {
        }
        
        /// <summary>
        /// Fans one keyed value out to daily, achievement, seven-day, upgrade and weekly tasks;
        /// each group is entered only when its key set contains the key, so unrelated keys cost
        /// only a few set lookups.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            // This handler casts "SetTaskValue" on the "Data" channel it also listens to, so
            // returning here stops the cast at the end from re-entering the dispatch.
            if (key == "SetTaskValue")
            {
                return;
            }
            if (DailyTaskKeys.Contains(key))
            {
                // Each daily task gets the value whatever its own keys are, unlike the other
                // groups, which filter by each task's dataKeyArray.
                for (int i = 0; i < CurrentDailyTaskList.Count; i++)
                {
                    CurrentDailyTaskList[i].GetData(hash["newValue"], key);
                }
            }
            if (AchievementKeys.Contains(key))
            {
                for (int i = 0; i < CurrentAchivementTaskInfo.Count; i++)
                {
                    if (CurrentAchivementTaskInfo[i].dataKeyArray.Contains(key))
                    {
                        // Achievement tasks can take a null hash; then null is passed as the
                        // value.
                        object o = hash == null ? null : hash["newValue"];
                        CurrentAchivementTaskInfo[i].GetData(o, key);
                    }
                }
            }

            if (Singleton<HappySevenDayManager>.Instance.HappySevenKeys.Contains(key))
            {
                List<HappySevenActivityInfo> mHappySevenList = Singleton<HappySevenDayManager>.Instance.AllHappySevenActivityInfo;
                for (int i = 0; i < mHappySevenList.Count; i++)
                {
                    if (mHappySevenList[i].dataKeyArray.Contains(key))
                    {
                        mHappySevenList[i].GetData(hash["newValue"], key);
                    }
                }
            }

            if (Singleton<UpgradeManager>.Instance.UpgradeTaskKeys.Contains(key))
            {
                List<UpgradeTaskInfo> mUpgradeList = Singleton<UpgradeManager>.Instance.CurrentUpgradeTaskList;
                for (int i = 0; i < mUpgradeList.Count; i++)
                {
                    // Upgrade and weekly tasks may have a null dataKeyArray, so it is checked
                    // before Contains.
                    if (mUpgradeList[i].dataKeyArray != null && mUpgradeList[i].dataKeyArray.Contains(key))
                    {
                        mUpgradeList[i].GetData(hash["newValue"], key);
                    }
                }
            }

            if (Singleton<WeeklyActivityManager>.Instance.WeeklyActivityKeys.Contains(key))
            {
                List<WeeklyActivityInfo> mWeeklyList = Singleton<WeeklyActivityManager>.Instance.CurrentWeeklyTaskList;
                for (int i = 0; i < mWeeklyList.Count; i++)
                {
                    if (mWeeklyList[i].dataKeyArray != null && mWeeklyList[i].dataKeyArray.Contains(key))
                    {
                        mWeeklyList[i].GetData(hash["newValue"], key);
                    }
                }
            }
            // The flag is cleared before the cast so that the "SetTaskValue" event, which returns
            // early above, finds it already false.
            if (NewFinishTask)
            {
                NewFinishTask = false;
                Singleton<MessageManager>.Instance.CastEvent("Data","SetTaskValue");
                this.Save();
            }
        }
        #endregion //Override&Interface

        #region Local
        /// <summary>
        /// Count of finished but unclaimed entries across current daily and chest tasks; for
        /// example, two daily and one chest task that are completed and not received give 3.
        /// </summary>
        public int DailyAvailableNum
        {
            get
            {
                int result = 0;
                List<DailyTaskInfo> dailyTaskList = CurrentDailyTaskList.FindAll(t => t.IsCompleted && !t.IsReceived);
                result += dailyTaskList.Count;

                List<ChestTaskInfo> chestTaskList = CurrentChestTaskList.FindAll(t => t.IsCompleted && !t.IsReceived);
                result += chestTaskList.Count;

                return result;
            }
        }
        /// <summary>
        /// Counts current achievements that are completed and not yet received.
        /// </summary>
        public int AchievementAvailableNum
        {
            get
            {
                int result = 0;
                List<AchievementTaskInfo> achievementTaskList = CurrentAchivementTaskInfo.FindAll(t => t.IsCompleted && !t.IsReceived);
                result += achievementTaskList.Count;
                return result;
            }
        }

        /// <summary>
        /// Setting the value pushes the new total to every current chest task through RefreshData,
        /// so chest progress follows each assignment.
        /// </summary>
        public int TotalLiveness
        {
            get
            {
                return totalLiveness;
            }
            set
            {
                totalLiveness = value;
                foreach (ChestTaskInfo chestTask in CurrentChestTaskList)
                {
                    chestTask.RefreshData(totalLiveness);
                }
            }
        }
        /// <summary>
        /// Sorts CurrentDailyTaskList in place on every read and returns the same list, so the
        /// order of CurrentDailyTaskList itself changes too.
        /// </summary>
        public List<DailyTaskInfo> CurrentSortedDailyTaskList
        {
            get
            {
                CurrentDailyTaskList.Sort(new TaskStateComparator<DailyTaskInfo>());
                return CurrentDailyTaskList;
            }
        }
        /// <summary>
        /// Same in-place sort as the daily property, applied to the current achievement list.
        /// </summary>
        public List<AchievementTaskInfo> CurrentSortedAchievementTaskList
        {
            get
            {
                CurrentAchivementTaskInfo.Sort(new TaskStateComparator<AchievementTaskInfo>());
                return CurrentAchivementTaskInfo;
            }
        }
        #endregion //Local


        #region Public
        /// <summary>
        /// ' 刷新此类数据'
        /// </summary>
        public void RefreshData()
        {
            // Each achievement is asked to re-evaluate with no value and an empty key.
            foreach (var current in CurrentAchivementTaskInfo)
            {
                current.GetData(null, string.Empty);
            }
        }

        /// <summary>
        /// Marks the task finished, re-evaluates achievements (which may depend on claimed tasks),
        /// notifies "Data" listeners with "ReceiveTask" and saves.
        /// </summary>
        public void ReceiveTask(BaseTaskInfo task)
        {
            task.FinishTask();
            RefreshData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveTask");
            this.Save();
        }
        /// <summary>
        /// Pending claim actions waiting for the "vipValue" server reply; OnServerMessage runs them
        /// and resets the field to null.
        /// </summary>
        System.Action ReceiveTaskCallBack = null;
        /// <summary>
        /// Sums the VIP value of the task's rewards; for example, rewards of 5 and 10 VIP value
        /// send a request for 15 and defer the claim, while a total of 0 claims at once.
        /// </summary>
        public void ReceiveTaskForServer(BaseTaskInfo task)
        {
            int receiveVipValue = 0;
            foreach(CommonRewardData reward in task.RewardList)
            {
                if(reward.RewardType == CommonRewardType.VipValue)
                {
                    // Each VipValue reward's Value is truncated to int before being added.
                    receiveVipValue += (int)reward.Value;
                }
            }
            if(receiveVipValue > 0)
            {
                // The claim runs only when the vipValue reply reaches OnServerMessage. A second
                // request before the reply is added to the pending callback, so both claims run.
                ReceiveTaskCallBack += () =>
                    {
                        ReceiveTask(task);
                    };
                JsonData packet = new JsonData();
                packet["HeroUUID"] = IxdeZo.User.Me.CurHero.HeroUUID;
                packet["vipValue"] = receiveVipValue;
                // The first argument is the event name that OnServerMessage later matches to run
                // the deferred claim.
                MonoSingleton<IxdeZo.ServerManager>.Instance.Send("vipValue", packet, "vipValue");
            }else
            {
                this.ReceiveTask(task);
                // A direct claim also drops any claim still waiting for a VIP reply, so that claim
                // never runs.
                ReceiveTaskCallBack = null;
            }
        }
        #endregion

        #region API

        #region 竣工
        /// <summary>
        /// 初始化某类英雄数据
        /// </summary>
        [SingletonData("NewHeroData", new string[]{})]
        public override void InitNewHeroData()
        {
            // Rebuilds all three current lists as copies of the templates, so progress on a new
            // hero starts from the template state and does not change the templates.
            CurrentAchivementTaskInfo.Clear();
            CurrentChestTaskList.Clear();
            CurrentDailyTaskList.Clear();
            foreach (var current in AllAchieveMentTaskInfo)
            {
                CurrentAchivementTaskInfo.Add(current.GetCopy());
            }
            foreach (var current in AllChestTaskInfo)
            {
                CurrentChestTaskList.Add(current.GetCopy());
            }
            foreach (var current in AllDailyTaskInfo)
            {
                CurrentDailyTaskList.Add(current.GetCopy());
            }
        }

        /// <summary>
        /// Orders any task list by completion state, then by ID, using TaskStateComparator.
        /// </summary>
        public void SortTaskList(List<BaseTaskInfo> theList)
        {
            theList.Sort(new TaskStateComparator<BaseTaskInfo>());
        }
        #endregion
        #endregion API

        #region Local
        /// <summary>
        /// 初始化本地化数据
        /// </summary>
        [SingletonData("Init",  new string[] { "IxdeZo.Data.ItemManager.InitLocalData", 
                                               "IxdeZo.Data.EquipManager.InitLocalData" ,
                                               "IxdeZo.Data.GeniusManager.InitLocalData",
                                               "IxdeZo.Data.JewelManager.InitLocalData",
                                               "IxdeZo.Data.PetManager.InitLocalData" , 
                                               "IxdeZo.Data.FashionManager.InitLocalData" })]
        public override void InitLocalData()
        {
            // Rows that share a daily task ID become one task; the first row creates it, and each
            // later row only adds its reward to that task's RewardList.
            foreach (DailyTaskData item in MonoSingleton<LocalData>.Instance.DailyTaskDataList)
            {
                DailyTaskInfo task = AllDailyTaskInfo.Find(t => t.ID == item.ID);
                if (task == null)
                {
                    AllDailyTaskInfo.Add(new DailyTaskInfo(item));
                }
                else
                {
                    // RewardType is parsed by enum name; a name that is not a CommonRewardType
                    // member makes Enum.Parse throw.
                    task.RewardList.Add(RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), item.RewardType), item.ID, item.RewardNum));
                }
            }

            foreach (ChestTaskData item in MonoSingleton<LocalData>.Instance.ChestTaskDataList)
            {
                ChestTaskInfo task = AllChestTaskInfo.Find(t => t.ID == item.ID);
                if (task == null)
                {
                    AllChestTaskInfo.Add(new ChestTaskInfo(item));
                }
                else
                {
                    task.RewardList.Add(RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), item.RewardType), item.ID, item.RewardNum));
                }

            }
            foreach (AchievementTaskData item in MonoSingleton<LocalData>.Instance.AchievementTaskDataList)
            {
                // Achievement IDs are treated as 1-based positions: a row whose ID exceeds the
                // list size appends a new task, and any other row is merged into the task at index
                // ID-1. For example, IDs 1, 1, 2 create task 1, merge the second row into it, then
                // create task 2, so rows must arrive in ascending ID order with no gaps.
                if (AllAchieveMentTaskInfo.Count < item.ID)
                {
                    AllAchieveMentTaskInfo.Add(new AchievementTaskInfo(item));
                }
                else
                {
                    AllAchieveMentTaskInfo[(int)(item.ID) - 1].AddAchievementTaskInfo(item);
                }
            }

            // The current achievement list receives the template objects themselves, not copies,
            // so changes to these entries are also visible through AllAchieveMentTaskInfo.
            CurrentAchivementTaskInfo.Clear();
            foreach (AchievementTaskInfo info in AllAchieveMentTaskInfo)
            {
                CurrentAchivementTaskInfo.Add(info);
            }

            // Key sets are built only from the templates, so a key that appears only in saved data
            // is not routed by DataEventHandler.
            foreach (DailyTaskInfo info in AllDailyTaskInfo)
            {
                for (int i = 0; i < info.dataKeyArray.Count; i++)
                {
                    DailyTaskKeys.Add(info.dataKeyArray[i]);
                }
            }
            foreach (AchievementTaskInfo info in AllAchieveMentTaskInfo)
            {
                for (int i = 0; i < info.dataKeyArray.Count; i++)
                {
                    AchievementKeys.Add(info.dataKeyArray[i]);
                }
            }
        }

        /// <summary>
        /// 初始化事件监听
        /// </summary>
        [SingletonData("InitEventListener",new string[]{})]
        public override void InitEventListener()
        {
            // The same handler is registered on three channels, so keys from each of them reach
            // DataEventHandler.
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(DataEventHandler), "Stage");
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(DataEventHandler), "Data");
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(DataEventHandler), "Adventure");
            // An account reset triggers RefreshDailyTask, and the server's daily refresh calls
            // GoRefreshTaskDaily directly.
            AccountManager.Instance.ResetEvent += RefreshDailyTask;
            ServerManager.Instance.OnServerMessageEvent += OnServerMessage;
            ServerManager.Instance.DailyCommonRefreshServer += GoRefreshTaskDaily;
        }

        /// <summary>
        /// Handles only "vipValue" replies: VIP data is applied first, then any deferred claim
        /// runs, and then "Data" listeners are told.
        /// </summary>
        private void OnServerMessage(string eventName,JsonData data)
        {
            if (eventName == "vipValue")
            {
                PrivilegeManager.Instance.HandlerVipData(data);
                if(ReceiveTaskCallBack != null)
                {
                    // The delegate is copied and the field cleared before invoking, so a claim
                    // made during the callback starts a new pending delegate and does not run in
                    // this reply.
                    System.Action callBack = ReceiveTaskCallBack;
                    ReceiveTaskCallBack = null;
                    callBack();
                }
                Singleton<MessageManager>.Instance.CastEvent("Data", eventName);
            }
        }

        public void RefreshDailyTask(JsonData json)
        {
            // JsonData is treated as a dictionary to test for the key, because a missing key would
            // not simply read as false.
            if (((IDictionary)json).Contains("needRefreshCommonData"))
            {
                // The value must hold a boolean for this cast; the refresh happens only when it is
                // true.
                bool RefreshActivityInfo = (bool)json["needRefreshCommonData"];
                if (RefreshActivityInfo)
                {
                    GoRefreshTaskDaily();
                }
            }
        }

        /// <summary>
        /// Starts a new day: daily and chest tasks are re-copied from the templates, liveness goes
        /// back to 0 through the setter (so chests refresh), and the result is saved. Achievements
        /// are left unchanged.
        /// </summary>
        void GoRefreshTaskDaily()
        {
            CurrentChestTaskList.Clear();
            CurrentDailyTaskList.Clear();
            AllChestTaskInfo.ForEach(task => CurrentChestTaskList.Add(task.GetCopy()));
            AllDailyTaskInfo.ForEach(task => CurrentDailyTaskList.Add(task.GetCopy()));
            TotalLiveness = 0;
            Save();
        }

        /// <summary>
        /// Each current list is turned into save records and written under three per-hero local
        /// keys, then the same three lists go to the server data manager.
        /// </summary>
        public void Save()
        {
            List<AchievementTaskSaveData> achieveSaveList = new List<AchievementTaskSaveData>();
            this.CurrentAchivementTaskInfo.ForEach(task => achieveSaveList.Add(task.GetSaveData()));
            List<DailyTaskSaveData> dailySaveList = new List<DailyTaskSaveData>();
            foreach (DailyTaskInfo info in this.CurrentDailyTaskList)
            {
                dailySaveList.Add(info.GetDailyTaskSaveData());
            }
            List<ChestTaskSaveData> chestSaveList = new List<ChestTaskSaveData>();
            foreach (ChestTaskInfo info in this.CurrentChestTaskList)
            {
                chestSaveList.Add(info.GetChestSaveData());
            }

            LocalSaveDataManager.Instance.SaveHeroData("Task_Achievement", achieveSaveList);
            LocalSaveDataManager.Instance.SaveHeroData("Task_Daily", dailySaveList);
            LocalSaveDataManager.Instance.SaveHeroData("Task_Chest", chestSaveList);
            Singleton<ServerDataManager>.Instance.SaveTaskData(achieveSaveList, dailySaveList, chestSaveList);
        }

        /// <summary>
        /// Expects data["taskData"] to hold "Chest", "Achievement" and "Daily" entries. Chest and
        /// daily tasks are rebuilt from their records, and achievements are updated in place by
        /// matching ID.
        /// </summary>
        public void LoadServerSaveData(JsonData data)
        {
            JsonData tempData = data["taskData"];
            List<ChestTaskSaveData> chestTaskSaveDataArray = JsonHelper.JsonToClasses<ChestTaskSaveData>(tempData["Chest"].ToString());
            CurrentChestTaskList.Clear();
            chestTaskSaveDataArray.ForEach(ctData => CurrentChestTaskList.Add(new ChestTaskInfo(ctData)));
            List<AchievementTaskSaveData> achievementTaskSaveDataArray = JsonHelper.JsonToClasses<AchievementTaskSaveData>(tempData["Achievement"].ToString());
            // Each saved achievement record is applied to the current achievement with the same
            // ID; achievements without a record keep their state.
            achievementTaskSaveDataArray.ForEach(atData => CurrentAchivementTaskInfo.Find(t => t.ID == atData.ID).LoadSaveData(atData));
            List<DailyTaskSaveData> dailyTaskSaveDataArray = JsonHelper.JsonToClasses<DailyTaskSaveData>(tempData["Daily"].ToString());
            CurrentDailyTaskList.Clear();
            dailyTaskSaveDataArray.ForEach(dtData => CurrentDailyTaskList.Add(new DailyTaskInfo(dtData)));
            // Liveness is recomputed from claimed daily tasks. Each += goes through the setter, so
            // chests are refreshed after every step; claimed tasks worth 10 and 20 set the total
            // to 10 and then 30.
            totalLiveness = 0;
            foreach (DailyTaskInfo info in CurrentDailyTaskList)
            {
                if (info.IsReceived)
                {
                    TotalLiveness += (int)info.LivenessNum;
                }
            }
        }

        /// <summary>
        /// 读取本地化数据的方法
        /// </summary>
        [SingletonData("LoadData",new string[]{})]
        public void Load()
        {
            List<AchievementTaskSaveData> achievementTaskSaveDataArray = LocalSaveDataManager.Instance.LoadHeroDataList<AchievementTaskSaveData>("Task_Achievement");
            List<DailyTaskSaveData> dailyTaskSaveDataArray = LocalSaveDataManager.Instance.LoadHeroDataList<DailyTaskSaveData>("Task_Daily");
            List<ChestTaskSaveData> chestTaskSaveDataArray = LocalSaveDataManager.Instance.LoadHeroDataList<ChestTaskSaveData>("Task_Chest");
            achievementTaskSaveDataArray.ForEach(atData => CurrentAchivementTaskInfo.Find(t => t.ID == atData.ID).LoadSaveData(atData));
            CurrentDailyTaskList.Clear();
            foreach (DailyTaskSaveData info in dailyTaskSaveDataArray)
            {
                DailyTaskInfo task = new DailyTaskInfo(info);
                CurrentDailyTaskList.Add(task);
            }
            CurrentChestTaskList.Clear();
            foreach (ChestTaskSaveData info in chestTaskSaveDataArray)
            {
                CurrentChestTaskList.Add(new ChestTaskInfo(info));
            }
            // Same liveness rebuild as in LoadServerSaveData: the field is zeroed without
            // refreshing chests, then the claimed daily totals are added through the setter.
            totalLiveness = 0;
            foreach (DailyTaskInfo info in CurrentDailyTaskList)
            {
                if (info.IsReceived)
                {
                    TotalLiveness += (int)info.LivenessNum;
                }
            }
        }
        #endregion //Local

        #endregion //Method
    }

    /// <summary>
    /// Orders tasks first by ThisTaskCompleteType and then by ascending ID within the same state;
    /// for example, two tasks in the same state with IDs 7 and 3 sort as 3, 7.
    /// </summary>
    public class TaskStateComparator<T> : IComparer<T> where T : BaseTaskInfo
    {
        public int Compare(T a, T b)
        {
            if (a.ThisTaskCompleteType == b.ThisTaskCompleteType)
            {
                return a.ID.CompareTo(b.ID);
            }
            else
            {
                //枚举中，数值越低 任务完成状态越优先
                return a.ThisTaskCompleteType.CompareTo(b.ThisTaskCompleteType);
            }
        }
    }
    /// <summary>
    /// Same ordering as TaskStateComparator, applied to activity entries.
    /// </summary>
    public class ActivityComparator<T> : IComparer<T> where T : BaseActivityInfo
    {
        public int Compare(T a, T b)
        {
            if (a.ThisTaskCompleteType == b.ThisTaskCompleteType)
            {
                return a.ID.CompareTo(b.ID);
            }
            else
            {
                //枚举中，数值越低 任务完成状态越优先
                return a.ThisTaskCompleteType.CompareTo(b.ThisTaskCompleteType);
            }
        }
    }

    /// <summary>
    /// Maps a jump key to a window or action, showing a short message when the matching module is
    /// still locked.
    /// </summary>
    public static class JumpHelper
    {
        public static void JumpTo(string key)
        {
            // A null or empty key does nothing.
            if (string.IsNullOrEmpty(key))
                return;

            if (key == "PvpWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PVP))
                {
                    // If a challenge is not available, nothing opens and no message is shown;
                    // TeamWindow behaves the same way.
                    if (Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        Singleton<PvpManager>.Instance.EnterPvp();
                    }
                }
                else
                {
                    string[] param = new string[] { "比武场尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }

            else if (key == "BuildWindow")
            {
                // BuildWindow and MakeWindow both open MeltWindow on its "Make" page.
                MMUIManager.Instance.OpenWindow("MeltWindow", MMUIHelper.Hash("SelectPage", "Make"));
            }

            else if (key == "FastFightPopup")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.FastFight))
                    MMUIManager.Instance.OpenWindow(key);
                else
                {
                    string[] param = new string[] { "快速战斗尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }
            else if (key == "HeroDetailWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Refine))
                    MMUIManager.Instance.OpenWindow(key);
                else
                {
                    string[] param = new string[] { "精炼尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }
            else if (key == "SkillWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Skill))
                    MMUIManager.Instance.OpenWindow(key);
                else
                {
                    string[] param = new string[] { "技能尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }

            else if (key == "GeniusWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Genius))
                    MMUIManager.Instance.OpenWindow(key);
                else
                {
                    string[] param = new string[] { "符文尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }

            else if (key == "DungeonWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Artifact))
                {
                    if (Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        // When a challenge is available but a dungeon boss fight is in progress, a
                        // message is shown instead of the window.
                        if (Utils.Singleton<StageShell>.Instance.m_FightingDungeonBoss)
                        {
                            string[] param = new string[] { "您正在挑战魔塔首领！" };
                            MessageHelper.ShowShortMessage(param);
                        }
                        else
                        {
                            MMUIManager.Instance.OpenWindow(key);
                        }
                    }
                    else
                    {
                        string[] param = new string[] { "请先退出当前挑战！" };
                        MessageHelper.ShowShortMessage(param);
                    }
                }
                else
                {
                    string[] param = new string[] { "魔塔尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }

            else if (key == "TeamWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Team))
                {
                    if (Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        MMUIManager.Instance.OpenWindow("TeamWindow");
                    }
                }
                else
                {
                    string[] param = new string[] { "组队尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }
            else if (key == "PetCultivateWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetCommon))
                    MMUIManager.Instance.OpenWindow("PetCultivateWindow");
                else
                {
                    string[] param = new string[] { "侍宠尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }
            else if (key == "MakeWindow")
            {
                MMUIManager.Instance.OpenWindow("MeltWindow", MMUIHelper.Hash("SelectPage", "Make"));
            }
            else if (key == "AdventureWindow")
            {
                if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Adventure))
                {
                    MMUIManager.Instance.OpenWindow("AdventureWindow");
                }
                else
                {
                    string[] param = new string[] { "冒险尚未开启！" };
                    MessageHelper.ShowShortMessage(param);
                }
            }
            else
                MMUIManager.Instance.OpenWindow(key);
        }
    }
}
