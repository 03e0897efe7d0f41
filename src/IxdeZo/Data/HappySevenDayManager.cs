/*
 * Runs the seven-day event for the current hero. InitLocalData or InitNewHeroData builds the task
 * objects from config, and Load or LoadFromServer then merges saved claim states into them,
 * matched by ID. When account data arrives, HandleTimeRelateEvent records the registration time
 * and calls RefreshHappySeven. That method works out the current day, marks the activity closed
 * after day 8 and, after day 10, asks the server for the final reward if it has not yet been
 * handled. GetAllReward grants that final reward locally, and Save writes the shared state and the
 * per-task states both locally and to the server.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using JetBrains.Annotations;
using LitJson;
using FensaVel.UI;
using Org.BouncyCastle.Utilities.Collections;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Shared event state, stored under the _CommonHappyData key and sent along with the server
    /// copy.
    /// </summary>
    public class HappySevenDaySaveData
    {
        public int OpenDay;
        public bool IsActivityClose;
        public bool IsSevenDayClose;
    }
}


namespace IxdeZo.Data
{
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    
    //七天乐活动统一管理区
    public class HappySevenDayManager:Singleton<HappySevenDayManager>
    {

        /// <summary>
        /// Current event day, starting at 1; it is set by RefreshHappySeven or restored from a
        /// save.
        /// </summary>
        public ObscuredInt OpenDay;
        
        /// <summary>
        /// Item ID of the final reward; the quantity granted equals the number of claimed tasks.
        /// </summary>
        public ObscuredInt HappySevenRewardID = 6;

        public HashSet HappySevenKeys=new HashSet(); 

        /// <summary>
        /// Set once OpenDay passes 8; GetAllReward requires it before granting anything.
        /// </summary>
        public bool IsActivityClose;
        /// <summary>
        /// Set once the final reward has been handled, whether granted locally, requested from the
        /// server, or past its window; after that, no further final reward is given.
        /// </summary>
        public bool IsSevenDayClose;
        //控制相关的时间信息
        private DateTime registerTime;
        public DateTime RegisterTime
        {
            get { return registerTime; }
            set { registerTime = value; }
        }

        public DateTime ReceiveTime
        {
            get
            {
                // Days roll over at 05:00. A player registered before 05:00 gets a window opening
                // 7 days later at 05:00, otherwise 8 days later: registering on day D at 03:00
                // gives D+7 05:00, and at 10:00 gives D+8 05:00.
                var receiveTime = new DateTime(RegisterTime.Year, RegisterTime.Month, RegisterTime.Day, 5, 0, 0);
                DateTime nextDate = new DateTime();
                if (RegisterTime < receiveTime)
                {
                    nextDate = RegisterTime.AddDays(7);
                }
                else
                {
                    nextDate = RegisterTime.AddDays(8);
                }

                DateTime nextReceiveTime = new DateTime(nextDate.Year, nextDate.Month, nextDate.Day, 5, 0, 0);
                return nextReceiveTime;
            }
        }

        public DateTime EndReceiveTime
        {
            get
            {
                // The final reward window lasts two days after ReceiveTime.
                return ReceiveTime.AddDays(2);
            }
        }

        

        public List<HappySevenActivityInfo> AllHappySevenActivityInfo=new List<HappySevenActivityInfo>();


        //玩家领取了几个任务
        public ObscuredInt TaskReceiveNum
        {
            get
            {
                return
                    AllHappySevenActivityInfo.FindAll(t => t.IsReceived).Count;
            }
            
        }

        [SingletonData("InitEventListener", new string[] { })]
        public override void InitEventListener()
        {
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleTimeRelateEvent;
        }

        private void HandleTimeRelateEvent(JsonData data)
        {
            // The registration time is taken only when the payload carries it; otherwise the value
            // already set stays.
            if (((System.Collections.IDictionary)data).Contains("createdTime"))
            {
                var time = DateTime.Parse(data["createdTime"].ToString());
                RegisterTime = time;
            }
            // MinValue means no registration time is known yet (InitNewHeroData sets it), so no
            // day can be worked out.
            if (RegisterTime == DateTime.MinValue)
            {
                return;
            }

            // Marking the event closed before the refresh makes RefreshHappySeven skip its server
            // reward request.
            if (MonoSingleton<ServerManager>.Instance.CurrentServerTime > EndReceiveTime)
            {
                IsSevenDayClose = true;
            }
            RefreshHappySeven();
        }

        public void RefreshHappySeven()
        {
            var currentTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            // The anchor is 04:59:59 on the first event day. That is the previous calendar day
            // when registration came before 05:00, so each new OpenDay starts at 05:00.
            var receiveTime = new DateTime(RegisterTime.Year, RegisterTime.Month, RegisterTime.Day, 5, 0, 0);
            if (RegisterTime < receiveTime)
            {
                currentTime = RegisterTime.AddDays(-1);
                currentTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 4, 59, 59);
            }
            else
            {
                currentTime = new DateTime(RegisterTime.Year, RegisterTime.Month, RegisterTime.Day, 4, 59, 59);
            }

            // Example: registering on day D at 10:00 gives an anchor of D 04:59:59. At D+1 06:00
            // the gap is 1 day 1 hour, so OpenDay is 2; at D+1 04:00 the gap is 0 whole days, so
            // OpenDay stays 1.
            var deltatime = MonoSingleton<ServerManager>.Instance.CurrentServerTime - currentTime;
            OpenDay = deltatime.Days + 1;
            // From day 9 the activity counts as closed, which makes the final reward claimable
            // through GetAllReward.
            if (OpenDay > 8)
            {
                IsActivityClose = true;
            }
            // From day 11, a final reward not yet handled is requested from the server instead,
            // but only when at least one task was claimed; the event is closed either way.
            if(OpenDay>10&&!IsSevenDayClose)
            {
                if (TaskReceiveNum > 0)
                {
                    AskServerForReward();
                }
                IsSevenDayClose = true;
            }
            // Saves on every refresh, so the day and the flags persist even when nothing changed.
            Save();
        }

        [UsedImplicitly]
        public void AskServerForReward()
        {
            JsonData sendData = new JsonData();
            sendData["Id"] = (int)HappySevenRewardID;
            sendData["Num"] =(int) TaskReceiveNum;
            sendData["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("happySevenReward", sendData); 
        }


        [SingletonData("NewHeroData", new string[]{})]
        public override void InitNewHeroData()
        {
            // A new hero starts with no registration time and open flags, and the task list is
            // rebuilt from config, so no claims carry over.
            RegisterTime = DateTime.MinValue;
            IsActivityClose = false;
            IsSevenDayClose = false;
            AllHappySevenActivityInfo.Clear();
            foreach(var activity in MonoSingleton<LocalData>.Instance.HappySevenData){
                AllHappySevenActivityInfo.Add(new HappySevenActivityInfo(activity));
            }
        }

        [SingletonData("Init", new string[]{
        "IxdeZo.Data.ItemManager.InitLocalData",
        "IxdeZo.Data.EquipManager.InitLocalData",
        "IxdeZo.Data.GeniusManager.InitLocalData",
        "IxdeZo.Data.JewelManager.InitLocalData",
        "IxdeZo.Data.PetManager.InitLocalData",
        "IxdeZo.Data.FashionManager.InitLocalData"})]
        public override void InitLocalData()
        {
            AllHappySevenActivityInfo.Clear();
            foreach (var activity in MonoSingleton<LocalData>.Instance.HappySevenData)
            {
                AllHappySevenActivityInfo.Add(new HappySevenActivityInfo(activity));
            }
            
           

            // The set is not cleared here, so keys added by earlier calls remain alongside the new
            // ones.
            foreach (var happysevenActivity in AllHappySevenActivityInfo)
            {
                for (int i = 0; i < happysevenActivity.dataKeyArray.Count; i++)
                {
                    HappySevenKeys.Add(happysevenActivity.dataKeyArray[i]);
                }
            }
        }
        
        public void RefreshData()
        {
            foreach (var happSevenActivityInfo in AllHappySevenActivityInfo)
            {
                // Null and empty arguments are passed because GetData ignores them and only
                // recomputes progress and the new-finish flag.
                happSevenActivityInfo.GetData(null, string.Empty);
            }
        }

        public void ReceiveTask(BaseTaskInfo task)
        {
            
            // The task's own FinishTask runs before saving, so the saved data and the event
            // listeners both see the claimed state.
            task.FinishTask();
            Save();
            Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveSevenDay");
        }

        public void GetAllReward()
        {
            // The reward is claimable only from day 9 until the event is closed; a second call
            // reaches the else branch because IsSevenDayClose is set by then.
            if (!IsSevenDayClose&&IsActivityClose)
            {
                if (TaskReceiveNum > 0)
                {
                    // The reward is GeniusFrag items of ID HappySevenRewardID, one per claimed
                    // task: with ID 6 and 3 claimed tasks, the player gets 3 of item 6.
                    CommonRewardData rewarddata = new CommonRewardData(CommonRewardType.GeniusFrag,(int)HappySevenRewardID, (int)TaskReceiveNum);
                    RewardHelper.GetReward(rewarddata, RewardSourceType.Activity);
                    RewardHelper.RewardFigureOut("七天乐大奖", IxviVexDataLog.ChangeType.HappySevenReward, rewarddata);
                    RewardHelper.ShowCommonRewardPopup(rewarddata);
                }
                else
                {
                    MessageHelper.ShowShortMessage("没有可以领取的奖励哦！");
                }

                // The event closes even when nothing was granted, so the reward cannot be claimed
                // later.
                IsSevenDayClose = true;
                Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveSevenDay");
                Save();
            }
            else
            {
                MessageHelper.ShowShortMessage("还未能领取！");
            }
        }
        
        public void Save()
        {
            var HappySaveDataList=new List<HappySevenSaveData>();
            AllHappySevenActivityInfo.ForEach(task => HappySaveDataList.Add(task.GetSaveData()));
            var commonSaveData = new HappySevenDaySaveData()
            {
                OpenDay = OpenDay,
                IsActivityClose = IsActivityClose,
                IsSevenDayClose = IsSevenDayClose
            };
            // The shared state and the per-task list go under separate keys, which Load reads
            // back.
            LocalSaveDataManager.Instance.SaveHeroData("_CommonHappyData", commonSaveData);
            LocalSaveDataManager.Instance.SaveHeroData("_HappySevenData", HappySaveDataList);
            ServerDataManager.Instance.SaveHappySevenDayData(commonSaveData, HappySaveDataList);
        }

        [SingletonData("LoadData", new string[] { })]
        public void Load()
        {
            // Saved states are merged into the list built by InitLocalData; when nothing is saved,
            // the config defaults stay.
            var activitySaveList = LocalSaveDataManager.Instance.LoadHeroDataList<HappySevenSaveData>("_HappySevenData");
            if (activitySaveList != null)
            {
                foreach (var item in activitySaveList)
                {
                    // A saved ID that is missing from the config is skipped.
                    var info = AllHappySevenActivityInfo.Find(t => t.ID == item.Id);
                    if (info != null)
                        info.RefreshData(item);
                }
            }
            var commonsavedata = LocalSaveDataManager.Instance.LoadHeroData<HappySevenDaySaveData>("_CommonHappyData");
            // Without saved shared state, OpenDay and the flags keep their current values.
            if (commonsavedata != null)
            {
                OpenDay = commonsavedata.OpenDay;
                IsActivityClose = commonsavedata.IsActivityClose;
                IsSevenDayClose = commonsavedata.IsSevenDayClose;
            }
        }

        public void LoadFromServer(JsonData data)
        {
            // The payload must hold happySevenData with CommonHappyData and HappySevenData, each
            // as JSON text. The shared state is applied before the task states.
            var j = data["happySevenData"];
            var commonData = JsonHelper.Deserialize<HappySevenDaySaveData>(j["CommonHappyData"].ToString());
            OpenDay = commonData.OpenDay;
            IsActivityClose = commonData.IsActivityClose;
            IsSevenDayClose = commonData.IsSevenDayClose;
            var activitySaveList = JsonHelper.JsonToClasses<HappySevenSaveData>(j["HappySevenData"].ToString());
            foreach (var item in activitySaveList)
            {
                var info = AllHappySevenActivityInfo.Find(t => t.ID == item.Id);
                if (info != null)
                    info.RefreshData(item);
            }
        }
    }
}
