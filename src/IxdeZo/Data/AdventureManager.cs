/*
 * Runs the dice-board adventure mode: it builds maps from local grid data, moves the hero's grid
 * position by dice throws, grants rewards on plain grids and queues events for event or totem
 * grids, and persists map, grid and queued events both locally and to the server. Throw requests
 * go to the server first through the Server_ methods and the recover or wish requests.
 * OnServerMessage applies each successful reply by updating throw counts, restarting the recovery
 * countdown and then running the matching local throw. Grid 100 is the end of a map, and CheckEnd
 * moves to the next map id or wraps to map 1.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using FensaVel.Helper;
using FensaVel.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Singleton that owns all adventure state. Grid 100 is treated as the last grid of every map
    /// by each throw method and by CheckEnd.
    /// </summary>
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class AdventureManager : Singleton<AdventureManager>
    {
        /// <summary>
        /// Keyed by map id. Each value holds the grids of that map, keyed by grid id, and is filled
        /// only by InitLocalData.
        /// </summary>
        public Dictionary<int, AdventureMap> MapList = new Dictionary<int, AdventureMap>();
        /// <summary>
        /// Starts at 30 for new heroes. It is overwritten from server data and from every
        /// successful throw or recover reply.
        /// </summary>
        public ObscuredInt LeftThrowTime = 30;         // 当前剩余的抛骰子次数
        /// <summary>
        /// Seconds until the next throw recovers. RefreshCounter loads this into ThrowCounter, so a
        /// new value takes effect only when the counter is rebuilt.
        /// </summary>
        public ObscuredFloat TimeToNextRecover = 600f;    // 下次恢复骰子次数的倒计时  
        public TimeCounter ThrowCounter;          // 骰子次数恢复计时器
        public ObscuredInt CurGridId;             // 当前Grid位置
        public ObscuredInt CurMapId;              // 当前Map对应的编号
        /// <summary>
        /// Result of the last single or special throw. ClearOldData resets it to null at the start
        /// of each throw.
        /// </summary>
        public ThrowResult CachedSingleResult;    // 缓存的单次结果
        public ObscuredInt NextRecoverCost;       // 下次恢复的钻石消耗
        public ObscuredInt DragonBallNum;         // 收集的龙珠个数
        public ObscuredInt RecoverTimeToday;      // 今日恢复骰子次数
        public ObscuredInt ThrowTimeToday;        // 今日剩余骰子次数
        /// <summary>
        /// Resolved results of the last ten-throw, in throw order. TenThrow fills it and
        /// CheckAllMissedEvents reads it.
        /// </summary>
        public List<ThrowResult> CachedTenResultList = new List<ThrowResult>();   // Cache抽十次的结果
        /// <summary>
        /// Events still waiting for the player. Landed ones are free, while skipped ones from a
        /// ten-throw need diamonds. This list is saved with the map and grid.
        /// </summary>
        public List<CachedAdvEvent> CachedEventList = new List<CachedAdvEvent>();    // Cache到目前为止抽到的包含事件群
        /// <summary>
        /// Dice rolled ahead by CreateTenResult before the ten-throw request. TenThrow replays the
        /// first throwTime of them once the server replies.
        /// </summary>
        public List<BaseThrowResult> CachedTenThrowResult = new List<BaseThrowResult>();    

        // 事件类格子列表
        public List<AdvGridType> EventGridTypes = new List<AdvGridType>()
        {
            AdvGridType.Businessman, AdvGridType.Fight, AdvGridType.Question
        };

        // 图腾类格子列表
        public List<AdvGridType> TotemGridTypes= new List<AdvGridType>()
        {
            AdvGridType.Totem_HP, AdvGridType.Totem_Attack,
            AdvGridType.Totem_Tenacity, AdvGridType.Totem_Hit,
            AdvGridType.Totem_Dodge, AdvGridType.Totem_Critical
        };

        /// <summary>
        /// Looks up CurMapId in MapList. The dictionary indexer throws if the id was never loaded,
        /// so CurMapId must always name a loaded map.
        /// </summary>
        public AdventureMap CurMap         // 当前地图
        {
            get
            {
                return MapList[CurMapId];
            }
        }

        /// <summary>
        /// True once the remaining throws reach the configured maximum. The recovery countdown
        /// skips its refresh request in that case.
        /// </summary>
        public bool IsThrowTimeFull
        {
            get
            {
                return LeftThrowTime >= MonoSingleton<UniData>.Instance.MaxThrowTime;
            }
        }

        /// <summary>
        /// Each row of AdventureMapDataList describes one grid. Rows that share a MapId end up in
        /// the same AdventureMap.
        /// </summary>
        [SingletonData("Init")]
        public override void InitLocalData()
        {
            foreach (AdventureMapData advMapData in MonoSingleton<LocalData>.Instance.AdventureMapDataList)
            {
                AddToMap(advMapData);
            }
        }

        /// <summary>
        /// Defaults for a hero with no save: map 1, grid 1, 30 throws, and a 600-second recovery
        /// timer (10 * 60, the same as the field initializer).
        /// </summary>
        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            CurMapId = 1;
            CurGridId = 1;
            LeftThrowTime = 30;
            TimeToNextRecover = 10 * 60;
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Singleton<AccountManager>.Instance.ServerDataEvent += GetThrowRelateData;
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
        }

        /// <summary>
        /// Reads the throw counters from the account's server data. If "adventureData" is absent,
        /// all current values are left unchanged.
        /// </summary>
        private void GetThrowRelateData(JsonData data)
        {
            if (data.ContainsKey("adventureData"))
            {
                JsonData adventureData = data["adventureData"];
                LeftThrowTime = adventureData["leftThrowTime"].ToInt();
                // The countdown value is read as an int here, but as a float in OnServerMessage.
                TimeToNextRecover = adventureData["timeToNextRecover"].ToInt();
                NextRecoverCost = adventureData["nextRecoverCost"].ToInt();
                DragonBallNum = adventureData["dragonBallNum"].ToInt();
                RecoverTimeToday = adventureData["recoverTimeToday"].ToInt();
                ThrowTimeToday = adventureData["throwTimeToday"].ToInt();
            }
        }

        /// <summary>
        /// Persists only the map id, grid id and queued events. Throw counts, recovery time and
        /// dragon balls are not part of this record and come back from server data instead.
        /// </summary>
        public void SaveAdventureData()
        {
            List<CachedAdvEventSaveData> cachedEventSaveDataList = new List<CachedAdvEventSaveData>();

            foreach(CachedAdvEvent cachedEvent in CachedEventList)
            {
                cachedEventSaveDataList.Add(cachedEvent.GetSaveData());
            }

            AdventureSaveData sd = new AdventureSaveData()
            {
                MapId = CurMapId,
                GridId = CurGridId,
                CachedEvnets = cachedEventSaveDataList
            };
            // The same record goes to local storage under "_AdventureData" and to the server, so
            // the two copies stay in step after each save.
            LocalSaveDataManager.Instance.SaveHeroData("_AdventureData", sd);

            ServerDataManager.Instance.SaveAdventureData(sd);
        }

        /// <summary>
        /// Restores map, grid and queued events from the local save. With no save, it writes
        /// defaults at once so the key exists on the next load.
        /// </summary>
        [SingletonData("LoadData")]
        public void LoadAdventureData()
        {
            if(LocalSaveDataManager.Instance.ContainsKey("_AdventureData"))
            {
                AdventureSaveData sd = LocalSaveDataManager.Instance.LoadHeroData<AdventureSaveData>("_AdventureData");
                CurMapId = sd.MapId;
                CurGridId = sd.GridId;
                CachedEventList.Clear();
                foreach(CachedAdvEventSaveData cachedEventSaveData in sd.CachedEvnets)
                {
                    CachedEventList.Add(new CachedAdvEvent(cachedEventSaveData));
                }

                // A save taken while standing on grid 100 is moved on to the next map here,
                // instead of waiting for the next throw attempt.
                CheckEnd();
            }
            else
            {
                InitNewHeroData();
                SaveAdventureData();
            }
        }

        /// <summary>
        /// Same restore as LoadAdventureData, but the record is a JSON string under
        /// "CommonAdventureData". If that key is missing, the defaults are saved and overwrite both
        /// the local and the server copy.
        /// </summary>
        public void LoadAdventureDataFromServer(JsonData data)
        {
            if (data.ContainsKey("CommonAdventureData"))
            {
                AdventureSaveData sd = JsonHelper.Deserialize<AdventureSaveData>(data["CommonAdventureData"].ToString());

                CurMapId = sd.MapId;
                CurGridId = sd.GridId;
                CachedEventList.Clear();
                foreach (CachedAdvEventSaveData cachedEventSaveData in sd.CachedEvnets)
                {
                    CachedEventList.Add(new CachedAdvEvent(cachedEventSaveData));
                }

                CheckEnd();
            }
            else
            {
                InitNewHeroData();
                SaveAdventureData();
            }
        }

        public void RefreshData()
        {
            RefreshCounter();
        }

        // 根据地图数据创建AdventureMap实例
        private void AddToMap(AdventureMapData advMapData)
        {
            // Only the first row for a MapId sets the map's name and background. Later rows with
            // that id just add grids.
            if(!MapList.ContainsKey(advMapData.MapId))
                MapList.Add(advMapData.MapId, new AdventureMap(advMapData.MapId, advMapData.MapName, advMapData.MapBgName));

            AdventureGrid advGrid = new AdventureGrid(advMapData.GridId, advMapData.GridType);

            MapList[advMapData.MapId].AddNewGrid(advGrid);
        }

        /// <summary>
        /// Builds a fresh countdown on every call, so each server reply restarts timing from its
        /// TimeToNextRecover. On reaching 0, it asks the server to refresh unless throws are
        /// already full. That reply arrives in OnServerMessage, which calls this method again and
        /// starts the next cycle.
        /// </summary>
        public void RefreshCounter()
        {
            ThrowCounter = TimeCounter.NewCounter(CounterTypeEnum.Down);
            // Clears any events on the counter before adding this one, so the zero callback is the
            // only event registered on it.
            ThrowCounter.ClearEventList();
            ThrowCounter.AddCounterEvent(0, () =>
            {
                if (LeftThrowTime < MonoSingleton<UniData>.Instance.MaxThrowTime)
                    SendRefreshRequest();
            }, false);
            ThrowCounter.SetUpdateEvent(() =>
            {
                Singleton<MessageManager>.Instance.CastEvent("Adventure", "UpdateRecoverTime");
            });
            ThrowCounter.SetValue(TimeToNextRecover);
            ThrowCounter.Start();
        }

        /// <summary>
        /// Called at the start of every throw, so events left unfinished from an earlier throw are
        /// dropped, including unpaid missed ones.
        /// </summary>
        private void ClearOldData()
        {
            CachedEventList.Clear();
            CachedSingleResult = null;
            CachedTenResultList.Clear();
        }

        /// <summary>
        /// Runs after the server accepts a single throw. At grid 100 it only advances the map.
        /// Otherwise it rolls 1 to 6, because Random.Range with ints excludes the upper bound.
        /// </summary>
        public void SingleThrow()
        {
            if (CurGridId == 100)
            {
                CheckEnd();
                return;
            }
            ClearOldData();
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");

            // The roll is capped at the distance left. For example, at grid 97 a roll of 5 gives
            // dis 3 and num 3, which lands exactly on grid 100.
            int dis = 100 - CurGridId;
            int r = UnityEngine.Random.Range(1, 7);
            int num = r >= dis ? dis : r;
            int gridId = CurGridId + num;
            AdventureGrid grid = CurMap.GridMap[gridId];

            CachedSingleResult = new ThrowResult(num, grid.GridType, gridId);
            // Moves CurGridId and either grants the grid's reward or queues its event. The save
            // that follows then records the new position.
            CheckThrowResult(CachedSingleResult);

            SaveAdventureData();

            Singleton<MessageManager>.Instance.CastEvent("Adventure", "SingleThrow", MMUIHelper.Hash("newValue", 1));
        }

        /// <summary>
        /// Replays the dice pre-rolled by CreateTenResult, limited to the count the server charged.
        /// It stops early on reaching grid 100. The moves are not capped here, because
        /// CreateTenResult already capped each roll against the position it tracked while rolling.
        /// </summary>
        public void TenThrow(int throwNum)
        {
            if (CurGridId == 100)
            {
                CheckEnd();
                return;
            }
            ClearOldData();
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");

            for (int i = 0; i < throwNum && i < CachedTenThrowResult.Count; i++)
            {
                int num = CachedTenThrowResult[i].DiceNum;
                int gridId = CurGridId + num;
                AdventureGrid grid = CurMap.GridMap[gridId];
                ThrowResult tempResult = new ThrowResult(num, grid.GridType, gridId);
                CachedTenResultList.Add(tempResult);
                CheckThrowResult(tempResult);
                if (CurGridId == 100)
                    break;
            }
            // Runs after all moves, so it sees the full list of landed grids when it looks for
            // skipped event grids.
            CheckAllMissedEvents();

            SaveAdventureData();

            Singleton<MessageManager>.Instance.CastEvent("Adventure", "TenThrow", MMUIHelper.Hash("newValue", throwNum));
        }

        /// <summary>
        /// Same as SingleThrow, but the step count comes from the server reply instead of a roll.
        /// For example, at grid 98 a num of 6 is cut to 2.
        /// </summary>
        public void SpecialThrow(int num)
        {
            if (CurGridId == 100)
            {
                CheckEnd();
                return;
            }
            ClearOldData();
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");

            int dis = 100 - CurGridId;
            int r = num;
            num = r >= dis ? dis : r;
            int gridId = CurGridId + num;
            AdventureGrid grid = CurMap.GridMap[gridId];

            CachedSingleResult = new ThrowResult(num, grid.GridType, gridId);
            CheckThrowResult(CachedSingleResult);
            SaveAdventureData();
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "SingleThrow", MMUIHelper.Hash("newValue", 1));
        }

        /// <summary>
        /// Returns the dice values of the last ten-throw, for display. The array is empty after a
        /// single or special throw, since ClearOldData empties the list.
        /// </summary>
        public int[] GetTenThrowNums()
        {
            int[] num = new int[CachedTenResultList.Count];
            for (int i = 0; i < CachedTenResultList.Count; i++)
                num[i] = CachedTenResultList[i].DiceNum;
            return num;
        }

        // 到达终点时进行相关的清理、刷新，进入下一地图
        public void CheckEnd()
        {
            if (CurGridId == 100)
            {
                ChangeToNextMap();
                Singleton<MessageManager>.Instance.CastEvent("Adventure", "GotoNextMap");
            }
        }

        /// <summary>
        /// Moves to the next map id if it exists. After the highest consecutive id, it wraps to map
        /// 1 grid 1.
        /// </summary>
        private void ChangeToNextMap()
        {
            if(MapList.ContainsKey(CurMapId + 1))
            {
                CurMapId++;
                CurGridId = 1;
            }
            else
            {
                CurMapId = 1;
                CurGridId = 1;
            }
        }

        /// <summary>
        /// Pre-rolls at most min(10, LeftThrowTime) dice from a local copy of the grid, stopping at
        /// grid 100. For example, from grid 95 the rolls 3 and 6 become 3 and 2, giving only two
        /// entries.
        /// </summary>
        private void CreateTenResult()
        {
            CachedTenThrowResult.Clear();
            int curGridId = CurGridId;
            for(int i = 0;i < 10 && i < LeftThrowTime; i++)
            {
                int dis = 100 - curGridId;
                int r = UnityEngine.Random.Range(1, 7);
                int num = r >= dis ? dis : r;
                curGridId = curGridId + num;
                CachedTenThrowResult.Add(new BaseThrowResult(num));
                if (curGridId == 100)
                    break;
            }
        }
        
        /// <summary>
        /// Adds the dice value to CurGridId before anything else, so callers must pass a DiceNum
        /// that keeps the position within the map.
        /// </summary>
        private void CheckThrowResult(ThrowResult throwResult)
        {
            CurGridId += throwResult.DiceNum;

            if (EventGridTypes.Contains(throwResult.GridType)
                || TotemGridTypes.Contains(throwResult.GridType))
            {
                // 特殊格子：包含事件格子或图腾格子

                throwResult.IsSpecial = true;
                // An event reached by landing on it is free. Question grids fix their random
                // question now, so it stays the same until the event is finished.
                CachedAdvEvent tempEvent = new CachedAdvEvent();
                tempEvent.GridType = throwResult.GridType;
                tempEvent.NeedDiamond = false;              // 初始不消耗钻石
                tempEvent.Price = 0;                        // 初始钻石消耗为0
                if (tempEvent.GridType == AdvGridType.Question)
                    tempEvent.CachedQuestionInfo = Singleton<AdvEventManager>.Instance.GetRandomQuestion();
                CachedEventList.Add(tempEvent);
            }
            else
            {
                // 普通格子：空格、胜利格和终点

                CommonRewardData tempReward = Singleton<AdvRewardManager>.Instance.GetNormalGridReward(throwResult.GridType);

                // Normal-grid rewards are granted immediately when not null. The reward is also
                // kept on the result so the UI can show what was gained.
                throwResult.CachedReward = tempReward;
                throwResult.IsSpecial = false;

                if (tempReward != null)
                    RewardHelper.GetReward(tempReward, RewardSourceType.Other);
            }
        }

        // 完成了任意特殊事件/图腾事件
        public void FinishEvent(CachedAdvEvent cachedEvent)
        {
            if(CachedEventList.Contains(cachedEvent))
            {
                CachedEventList.Remove(cachedEvent);
                Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");
                SaveAdventureData();
            }            
        }

        // 购买错过的特殊事件
        public void BuyMissEvent(CachedAdvEvent cachedEvent)
        {
            HeroInfo heroInfo = User.Me.CurHero;
            heroInfo.Diamond = heroInfo.Diamond - cachedEvent.Price;
            cachedEvent.NeedDiamond = false;
            foreach(CachedAdvEvent advEvent in CachedEventList)
            {
                if (advEvent.NeedDiamond)
                    advEvent.UpdateCost();
            }
            SaveAdventureData();
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "UpdateEventCost");
        }

        // 检测遗漏的特殊事件格子
        public void CheckAllMissedEvents()
        {
            if (CachedTenResultList.Count > 0)
            {
                List<int> containedGridId = new List<int>();
                CachedTenResultList.ForEach(t => containedGridId.Add(t.GridId));

                // The start of the walk is recovered from the first result. For example, starting
                // at 10 with dice 3 and 4 gives results at 13 and 17, so the start is 10 and the
                // end is 17.
                int startGridId = CachedTenResultList[0].GridId - CachedTenResultList[0].DiceNum;
                int endGridId = CachedTenResultList[CachedTenResultList.Count - 1].GridId;

                List<AdventureGrid> missedEventGrids = CurMap.GetMissedEventGridGroups(startGridId, endGridId, containedGridId);

                foreach (AdventureGrid grid in missedEventGrids)
                {
                    CachedAdvEvent tempEvent = new CachedAdvEvent();
                    tempEvent.GridType = grid.GridType;
                    tempEvent.NeedDiamond = true;
                    tempEvent.Price = MonoSingleton<UniData>.Instance.MissEventBaseCost;
                    if (tempEvent.GridType == AdvGridType.Question)
                        tempEvent.CachedQuestionInfo = Singleton<AdvEventManager>.Instance.GetRandomQuestion();
                    CachedEventList.Add(tempEvent);
                }
            }
        }

        // 检测问答事件结果
        public CommonRewardData CheckQuestionReward(string chooseAnswer, AdvQuestionInfo questionInfo)
        {
            CommonRewardData cachedReward;

            if (questionInfo.RightAnswer == chooseAnswer)
                cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleWinReward();
            else
                cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleLoseReward();

            RewardHelper.GetReward(cachedReward, RewardSourceType.Other);

            return cachedReward;
        }

        // 检测战斗结果
        public CommonRewardData CheckFightReward(FightResult fightResult)
        {
            CommonRewardData cachedReward;

            if(fightResult.IsWin)
                cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleWinReward();
            else
                cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleLoseReward();

            RewardHelper.GetReward(cachedReward, RewardSourceType.Other);

            return cachedReward;
        }

        // 检测被抢结果
        public CommonRewardData CheckBusinessRobReward()
        {
            CommonRewardData cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleLoseReward();

            RewardHelper.GetReward(cachedReward, RewardSourceType.Other);

            return cachedReward;
        }

        // 检测支付结果
        public CommonRewardData CheckBusinessPayReward()
        {
            CommonRewardData cachedReward = Singleton<AdvRewardManager>.Instance.GetSingleWinReward();

            RewardHelper.GetReward(cachedReward, RewardSourceType.Other);

            return cachedReward;
        }

        #region 发送请求相关

        // 发送刷新请求，为刷新倒计时
        public void SendRefreshRequest()
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("refreshAdvData", jd, "refreshAdvData");
        }

        public void Server_SingleThrow()
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("singleThrow", jd, "singleThrow");      // 发送单次抛骰请求
        }

        /// <summary>
        /// CreateTenResult must run before sending, because the request carries the number of
        /// pre-rolled dice. TenThrow later replays those same rolls, so CachedTenThrowResult must
        /// not change until the reply arrives.
        /// </summary>
        public void Server_TenThrow()
        {
            CreateTenResult();
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            jd["throwTime"] = CachedTenThrowResult.Count;
            MonoSingleton<ServerManager>.Instance.Send("tenThrow", jd, "tenThrow");
        }

        public void Server_SpecialThrow(int num)
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            jd["throwNum"] = num;
            MonoSingleton<ServerManager>.Instance.Send("specialThrow", jd, "specialThrow");
        }


        // 恢复骰子次数一次
        public void RecoverThrowTime()
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("recoverThrowTime", jd, "recoverThrowTime");
        }

        // 使用道具恢复骰子次数一次
        public void UseRecoverItem()
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("useRecoverItem", jd, "useRecoverItem");
        }

        // 龙珠祈愿
        public void DragonWish()
        {
            JsonData jd = new JsonData();
            jd["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("wishDragon", jd, "wishDragon");
        }

        /// <summary>
        /// The six throw and recover replies share the isSuccess check. A failed reply changes
        /// nothing and triggers no UI event. Successful replies update throw time and the countdown
        /// first, then run the matching local step.
        /// </summary>
        public void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "refreshAdvData" || eventName == "singleThrow"
                    || eventName == "tenThrow" || eventName == "specialThrow"
                        || eventName == "useRecoverItem" || eventName == "recoverThrowTime")
            {
                bool isSuccess = (bool)data["isSuccess"];
                if (isSuccess)
                {
                    LeftThrowTime = data["leftThrowTime"].ToInt();
                    TimeToNextRecover = data["timeToNextRecover"].ToFloat();

                    RefreshCounter();

                    if (eventName == "singleThrow")
                    {
                        ThrowTimeToday = data["throwTimeToday"].ToInt();
                        // The local move happens only after the server has accepted and counted
                        // the throw.
                        SingleThrow();
                    }
                    else if (eventName == "tenThrow")
                    {
                        int costThrow = data["throwTime"].ToInt();
                        ThrowTimeToday = data["throwTimeToday"].ToInt();
                        // throwTime is the number of throws the server charged. TenThrow uses at
                        // most that many of the pre-rolled dice.
                        TenThrow(costThrow);
                    }
                    else if(eventName == "specialThrow")
                    {
                        int throwNum = data["throwNum"].ToInt();
                        ThrowTimeToday = data["throwTimeToday"].ToInt();
                        HeroInfo heroInfo = User.Me.CurHero;
                        // The special throw price is deducted locally after the server accepts,
                        // then the server-chosen step count is applied.
                        heroInfo.Diamond = heroInfo.Diamond - MonoSingleton<UniData>.Instance.SpecialThrowPrice;
                        SpecialThrow(throwNum);
                    }
                    else if(eventName == "useRecoverItem")
                    {
                        User.Me.CurHero.RemoveItem(ItemManager.Instance.GetItemInfoByID(54), 1);
                        Singleton<MessageManager>.Instance.CastEvent("Adventure", "RecoverThrowTime");
                    }
                    else if(eventName == "recoverThrowTime")
                    {
                        // The diamond cost and the next recovery price both come from the reply
                        // rather than from NextRecoverCost.
                        int costDiamond = data["costDiamond"].ToInt();
                        HeroInfo heroInfo = User.Me.CurHero;
                        heroInfo.Diamond = heroInfo.Diamond - costDiamond;
                        NextRecoverCost = data["nextRecoverCost"].ToInt();
                        RecoverTimeToday = data["recoverTimeToday"].ToInt();

                        Singleton<MessageManager>.Instance.CastEvent("Adventure", "RecoverThrowTime");
                    }
                }
            }
            else if (eventName == "dragonBall")
            {
                DragonBallNum = data["ballNum"].ToInt();
                Singleton<MessageManager>.Instance.CastEvent("Adventure", "GetDragonBall");
            }
            else if(eventName == "wishDragon")
            {
                // Claims the reward cached in AdvRewardManager and resets the ball count to 0
                // without reading the reply.
                Singleton<AdvRewardManager>.Instance.GetCachedReward();
                DragonBallNum = 0;
                Singleton<MessageManager>.Instance.CastEvent("Adventure", "DragonWishOver");
            }
        }

        #endregion
    }
}
