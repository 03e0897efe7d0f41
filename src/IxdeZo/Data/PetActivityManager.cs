/*
 * Runs a pet draw activity. InitLocalData builds chests, rank rewards and weighted draw pools from
 * table data, and PurchaseOnce or PurchaseTence spend diamonds or a daily free draw, grant
 * rewards, report the result and raise the score. The score is a server baseline in firstScore
 * plus points for each draw held in ActionList; a server sync through HandleTimeRelated sets a new
 * baseline and clears that list. Save, Load and LoadFromServer keep chest claim flags, the
 * free-draw flag and the version, and the loaders only touch chests already built from the tables.
 * Rank lists come from a server request whose reply is cached for a minute.
 */
#pragma warning disable 219, 414

namespace IxdeZo.Data
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using CodeStage.AntiCheat.ObscuredTypes;
    using LitJson;
    using XLua;
    using DG.Tweening;
    using System.Linq;
    using IxdeZo.UI;
    
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class PetActivityManager : Singleton<PetActivityManager>
    {
        /// <summary>
        /// Stored in save data and sent with every draw result; PetActivityInfo exposes it as its
        /// ActivityVersion.
        /// </summary>
        public int PetActivityVersion;
        /// <summary>
        /// Selects which rows of the rank, draw and super reward tables apply.
        /// </summary>
        public int activityType;
        ObscuredInt purchaseTimes;
        /// <summary>
        /// Last score received from the server; GetScore adds local draws on top of it.
        /// </summary>
        ObscuredInt firstScore;
        /// <summary>
        /// Latest total score, also copied into each chest's CurrentValue by RefreshScore.
        /// </summary>
        public ObscuredInt AllScore;
        public int MyRank;
        /// <summary>
        /// Points that a single draw adds in GetScore; tencescore below holds the points for a ten
        /// draw.
        /// </summary>
        ObscuredInt onceScore = 1;
        ObscuredInt tencescore = 10;
        public ObscuredInt PurchaseTimes
        {
            get
            {
                return purchaseTimes;
            }
            set
            {
                purchaseTimes = value;
            }
        }
        /// <summary>
        /// True when a free draw is waiting or when any chest is completed but not yet claimed.
        /// </summary>
        public bool HasNewPetActivity
        {
            get
            {
                if (IsDrawingFree)
                    return true;
                foreach (KeyValuePair<int, RankChestInfo> info in AllPetChestInfo)
                {
                    if (info.Value.IsCompleted && !info.Value.IsReceived)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        public ObscuredInt TencePrice
        {
            get
            {
                return MonoSingleton<UniData>.Instance.PetActivityTencePrice;
            }
        }
        public ObscuredInt OncePrice
        {
            get
            {
                return MonoSingleton<UniData>.Instance.PetActivityOncePrice;
            }
        }
        /// <summary>
        /// Set by the daily reset and cleared by the next PurchaseOnce, which then costs nothing.
        /// </summary>
        public bool IsDrawingFree { get; private set; }
        /// <summary>
        /// Chests keyed by ID; one ID can carry several reward rows.
        /// </summary>
        public Dictionary<int, RankChestInfo> AllPetChestInfo = new Dictionary<int, RankChestInfo>();
        private List<PetRankRewardInfo> rankRewardList = new List<PetRankRewardInfo>();
        public List<PetRankRewardInfo> RankRewardList
        {
            get
            {
                // FindAll returns a new filtered list on each access, so edits to the result don't
                // reach rankRewardList.
                return rankRewardList.FindAll(t => t.ActivityType == activityType);
            }
        }
        public List<PetActivityRewardInfo> PetRewardList = new List<PetActivityRewardInfo>();
        public List<PetActivityRewardInfo> SuperRewardList = new List<PetActivityRewardInfo>();
        /// <summary>
        /// Draws made since the last server score sync, kept in order.
        /// </summary>
        private List<PetActivityType> ActionList = new List<PetActivityType>();
        /// <summary>
        /// Minutes that a rank reply stays cached in GetPetActivityRank.
        /// </summary>
        int timeLimit = 1;
        /// <summary>
        /// Starts as the default DateTime (year 1), which fails the 1900 check, so the first rank
        /// request always goes to the server.
        /// </summary>
        DateTime ActivityPowerRefreshTime;
        public List<PetActivityRankInfo> PetActivityScoreRank = new List<PetActivityRankInfo>();
        /// <summary>
        /// Registers a PetActivityInfo with EDActivityManager under its button name and wires
        /// ResetActivity as its reset callback.
        /// </summary>
        public PetActivityManager()
        {
            PetActivityInfo PetAc = new PetActivityInfo();
            PetAc.ButtonName = "btn_petActivity";
            PetAc.ResetDataCallBack = ResetActivity;
            Singleton<EDActivityManager>.Instance.AllActivityDic.Add(PetAc.ButtonName, PetAc);
        }

        /// <summary>
        /// 初始化英雄数据
        /// </summary>
        public override void InitNewHeroData()
        {
            // With ActionList empty, GetScore returns firstScore alone.
            ActionList.Clear();
            AllPetChestInfo.Clear();
        }

        /// <summary>
        /// 初始化本地策划数据
        /// </summary>
        [SingletonData("Init",
            "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData",
            "IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Chest rows are merged by ID in GetRankChestReward; the other three tables map one
            // row to one entry.
            MonoSingleton<LocalData>.Instance.PetChestList.ForEach(t =>
            {
                GetRankChestReward(t);
            });
            MonoSingleton<LocalData>.Instance.PetRankList.ForEach(t =>
            {
                rankRewardList.Add(new PetRankRewardInfo(t));
            });
            MonoSingleton<LocalData>.Instance.PetRewardList.ForEach(t =>
            {
                PetRewardList.Add(new PetActivityRewardInfo(t));
            });
            MonoSingleton<LocalData>.Instance.SuperRewardList.ForEach(t =>
            {
                SuperRewardList.Add(new PetActivityRewardInfo(t));
            });
        }
        /// <summary>
        /// The first row with an ID creates the chest, and each later row with that ID appends only
        /// its first reward. Example: one row with ID 3 giving gems and another with ID 3 giving
        /// gold produce a single chest 3 that holds both rewards.
        /// </summary>
        void GetRankChestReward(EDActivityData data)
        {
            RankChestInfo rankChest = new RankChestInfo(data);
            if (AllPetChestInfo.ContainsKey(rankChest.ID))
            {
                AllPetChestInfo[data.ID].RewardList.Add(rankChest.RewardList[0]);
            }
            else
            {
                AllPetChestInfo.Add(rankChest.ID, rankChest);
            }
        }

        /// <summary>
        /// Asks the server for the leaderboard unless the last reply came less than timeLimit
        /// minutes ago. In that case it fires getPetActivityRank at once, so listeners reread
        /// PetActivityScoreRank. Example: a reply at 10:00:00 and a call at 10:00:40 give 0.67
        /// minutes, so no request is sent. The reply arrives through OnServerMessage.
        /// </summary>
        public void GetPetActivityRank()
        {
            if (ActivityPowerRefreshTime >= new DateTime(1900, 1, 1))
            {
                TimeSpan interval = MonoSingleton<ServerManager>.Instance.CurrentServerTime - ActivityPowerRefreshTime;
                if (interval.TotalMinutes < timeLimit)
                {
                    MessageManager.Instance.CastEvent("Data", "getPetActivityRank");
                    return;
                }
            }

            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;

            MonoSingleton<ServerManager>.Instance.Send("getPetActivityRank", json, "getPetActivityRank");
        }

        /// <summary>
        /// MyRank and the refresh time are set even when pvpRank is not an array; only a valid
        /// array clears and rebuilds PetActivityScoreRank and fires the event.
        /// </summary>
        void HandlerActivityPowerRank(JsonData data)
        {
            JsonData rankArray = data["pvpRank"];
            MyRank = int.Parse(data["myRank"].ToString());
            ActivityPowerRefreshTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            if (rankArray.GetJsonType() == JsonType.Array)
            {
                PetActivityScoreRank.Clear();
                for (int i = 0; i < rankArray.Count; ++i)
                {
                    string heroUuid = rankArray[i]["HeroUUID"].ToString();
                    string name = rankArray[i]["Name"].ToString();
                    // rank takes the Score key and score takes CurrentRank. The constructor lists
                    // rank before score, so passing score then rank stores CurrentRank in Rank and
                    // Score in Score.
                    int rank = int.Parse(rankArray[i]["Score"].ToString());
                    int score = int.Parse(rankArray[i]["CurrentRank"].ToString());
                    PetActivityRankInfo info = new PetActivityRankInfo(heroUuid, name, score, rank);
                    PetActivityScoreRank.Add(info);
                }

                MessageManager.Instance.CastEvent("Data", "getPetActivityRank");
            }
            else
            {
                Debug.LogError("Invalid jsonArray data when refresh recommend power rank request");
            }
        }

        /// <summary>
        /// 初始化事件监听
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Each call adds another handler to these four events, so this must run only once.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetPetActivity;
            Singleton<AccountManager>.Instance.ResetEvent += RefreshDrawingGenius;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleTimeRelated;
        }

        /// <summary>
        /// Takes the server's MyScore as the new baseline in both AllScore and firstScore and
        /// empties ActionList, so GetScore restarts from the server value. Chest rewards are then
        /// updated and the score is pushed to the chests.
        /// </summary>
        void HandleTimeRelated(JsonData json)
        {
            if (json.Contains("PetActivity"))
            {
                JsonData petActivity = json["PetActivity"];
                AllScore = (int)petActivity["MyScore"];
                firstScore = (int)petActivity["MyScore"];
                ActionList.Clear();
                MyRank = (int)petActivity["MyRank"];
                if (petActivity.Contains("chestReward"))
                {
                    GetActivityChest(petActivity["chestReward"]);
                }
                RefreshScore(AllScore);
            }
        }
        /// <summary>
        /// Resets only when needRefreshCommonData is present and true.
        /// </summary>
        public void RefreshDrawingGenius(JsonData json)
        {
            if (json.Contains("needRefreshCommonData"))
            {
                bool need = (bool)json["needRefreshCommonData"];
                if (need)
                {
                    ResetPetActivity();
                }
            }
        }

        /// <summary>
        /// Grants the daily free draw, tells listeners a new day began, and saves the flag.
        /// </summary>
        void ResetPetActivity()
        {
            IsDrawingFree = true;
            MessageManager.Instance.CastEvent("Data", "ActivityChangeNewDay");
            Save();
        }

        void OnServerMessage(string eventName, JsonData data)
        {
            switch (eventName)
            {
                case "getPetActivityRank":
                    HandlerActivityPowerRank(data);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// A server chest row replaces the reward list of a known chest, unlike the table load in
        /// GetRankChestReward, which appends. A chest the tables lack is added.
        /// </summary>
        void GetActivityChest(JsonData chestData)
        {
            string jsonStr = chestData.ToJson();
            List<ChestServerData> classes = JsonHelper.JsonToClasses<ChestServerData>(jsonStr);
            foreach (ChestServerData chest in classes)
            {
                RankChestInfo rankChest = new RankChestInfo(chest);
                if (AllPetChestInfo.ContainsKey(rankChest.ID))
                {
                    AllPetChestInfo[rankChest.ID].RewardList = rankChest.RewardList;
                }
                else
                {
                    AllPetChestInfo.Add(rankChest.ID, rankChest);
                }
            }
            RefreshScore(AllScore);
        }

        /// <summary>
        /// 一次购买
        /// </summary>
        public void PurchaseOnce()
        {
            // Diamonds and score are captured before spending, so the result report carries both
            // before and after values. A free draw clears the flag first, so the next call pays. A
            // paid draw happens only when IsCostAvailable returns true, and Save runs either way.
            ObscuredInt beforeDiamond = User.Me.CurHero.Diamond;
            ObscuredInt beforeScore = GetScore();
            if (IsDrawingFree)
            {
                IsDrawingFree = false;
                DrawingOnce(beforeScore, beforeDiamond, true);
                Save();
                return;
            }
            if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, OncePrice, "PetActivityOnce", 
                                             IxviVexDataLog.ConsumeChangeType.PetActivityOnce))
            {
                DrawingOnce(beforeScore, beforeDiamond);

            }
            Save();
        }
        void DrawingOnce(ObscuredInt beforeScore, ObscuredInt beforeDiamond, bool isFree = false)
        {
            ObscuredInt nowDiamond = User.Me.CurHero.Diamond;
            // The draw is added to ActionList before GetScore, so afterScore already includes it:
            // a before score of 37 gives an after score of 38.
            ActionList.Add(PetActivityType.Once);
            var reward = new List<CommonRewardData>();
            reward.Add(GetOneReward());
            ObscuredInt afterScore = GetScore();
            RewardHelper.GetReward(reward, RewardSourceType.ActivityOnce);
            // Every single draw also grants one of item 32, which stays outside the reward list
            // passed to the popup and the report.
            RewardHelper.GetReward(RewardHelper.GetCommonReward(CommonRewardType.Item, 32, 1), RewardSourceType.Other);
            RewardHelper.RewardFigureOut("活动单抽", reward, IxviVexDataLog.ChangeType.PetActivityOnce);
            RewardHelper.ShowPetDrawingPopUp(reward, PurchaseOnce, "PetActivity");
            ServerDataManager.Instance.SendPetActivityResult("PetActivityOnce", reward, beforeScore, afterScore, beforeDiamond, nowDiamond, isFree, PetActivityVersion);
            RefreshScore(afterScore);
            MessageManager.Instance.CastEvent("Data", "PetActivityOnce");
        }
        /// <summary>
        /// 十次购买
        /// </summary>
        public void PurchaseTence()
        {
            ObscuredInt beforeDiamond = User.Me.CurHero.Diamond;
            ObscuredInt beforeScore = GetScore();
            // Unlike PurchaseOnce there is no free path. The draw happens only when
            // IsCostAvailable returns true, and Save runs either way.
            if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, TencePrice, "PetActivityTence", 
                                             IxviVexDataLog.ConsumeChangeType.PetActivityTence))
            {
                ObscuredInt nowDiamond = User.Me.CurHero.Diamond;
                // Adding Tence before GetScore makes afterScore ten above beforeScore, for example
                // 38 to 48.
                ActionList.Add(PetActivityType.Tence);

                var reward = new List<CommonRewardData>();
                ObscuredInt afterScore = GetScore();
                reward = GetTenReward();
                RewardHelper.GetReward(reward, RewardSourceType.ActivityTence);
                // Ten of item 32 are granted alongside the draw, matching the one per draw in
                // DrawingOnce.
                RewardHelper.GetReward(RewardHelper.GetCommonReward(CommonRewardType.Item, 32, 10), RewardSourceType.Other);
                RewardHelper.RewardFigureOut("活动十连抽", reward, IxviVexDataLog.ChangeType.PetActivityTence);
                RewardHelper.ShowPetDrawingPopUp(reward, PurchaseTence, "PetActivity");
                ServerDataManager.Instance.SendPetActivityResult("PetActivityTence", reward, beforeScore, afterScore, beforeDiamond, nowDiamond, false, PetActivityVersion);
                RefreshScore(afterScore);  
                MessageManager.Instance.CastEvent("Data", "PetActivityTence");
            }
            Save();
        }
        /// <summary>
        /// Builds a weighted pool from the PetRewardList rows of the current activityType, lets
        /// RandomHelper pick one Id, and returns the reward of the first row with that Id.
        /// GetOneSuperReward does the same over SuperRewardList.
        /// </summary>
        CommonRewardData GetOneReward()
        {
            var randomList = new List<RandomObject>();
            var rewardList = PetRewardList.FindAll(t => t.ActivityType== activityType);
            foreach (var item in rewardList)
            {
                RandomObject random = new RandomObject();
                random.Id = item.Id;
                random.Weight = item.Weight;
                randomList.Add(random);
            }
            var list = RandomHelper.GetRandomList(randomList, 1);
            int id= list[0].Id;
            return rewardList.Find(t=>t.Id==id).PetReward;
        }
        CommonRewardData GetOneSuperReward()
        {
            var randomList = new List<RandomObject>();
            var superList = SuperRewardList.FindAll(t => t.ActivityType == activityType);
            foreach (var item in superList)
            {
                RandomObject random = new RandomObject();
                random.Id = item.Id;
                random.Weight = item.Weight;
                randomList.Add(random);
            }
            var list = RandomHelper.GetRandomList(randomList, 1);
            int id = list[0].Id;
            return superList.Find(t => t.Id == id).PetReward;
        }
        List<CommonRewardData> GetTenReward()
        {
            var reward = new List<CommonRewardData>();
            // Nine normal draws plus one super draw make ten rewards.
            for (int i = 0; i < 9; i++)

                reward.Add(GetOneReward());

            // Random.Range with int bounds excludes the upper bound, so the super reward lands at
            // index 0 to 8 and never last. With 3 it sits fourth, and the normal rewards after it
            // shift back by one.
            int random= UnityEngine.Random.Range(0, 9);

            reward.Insert(random,GetOneSuperReward());
            return reward;
        }
        /// <summary>
        /// Sets every chest's CurrentValue to the total score and tells listeners to refresh chest
        /// state.
        /// </summary>
        void RefreshScore(int score)
        {
            AllScore = score;
            foreach (KeyValuePair<int, RankChestInfo> info in AllPetChestInfo)
            {
                info.Value.CurrentValue = score;
            }
            MessageManager.Instance.CastEvent("Data", "PetActivityChest");
        }
        /// <summary>
        /// Adds the points for each recorded draw to the baseline. Example: firstScore 25 with
        /// ActionList Once, Tence, Once gives 25 + 1 + 10 + 1 = 37.
        /// </summary>
        ObscuredInt GetScore()
        {
            var score = firstScore;
            foreach (PetActivityType type in ActionList)
            {
                if (type == PetActivityType.Once)
                {
                    score += onceScore;
                }
                else
                {
                    score += tencescore;
                }
            }
            return score;
        }

        /// <summary>
        /// Called by EDActivityManager through ResetDataCallBack; clears every chest's claimed flag
        /// and saves.
        /// </summary>
        public void ResetActivity()
        {
            foreach (KeyValuePair<int, RankChestInfo> info in AllPetChestInfo)
            {
                info.Value.IsReceived = false;
            }
            Save();
        }

        /// <summary>
        /// Writes the chest claim flags, and the free-draw flag with the version, under two local
        /// keys, then sends both to the server in one call.
        /// </summary>
        public void Save()
        {
            List<EDActivitySaveData> petChestSaveDatas = new List<EDActivitySaveData>();
            foreach (KeyValuePair<int, RankChestInfo> info in AllPetChestInfo)
            {
                petChestSaveDatas.Add(info.Value.GetSaveData());
            }
            LocalSaveDataManager.Instance.SaveHeroData("PetActivityChestData", petChestSaveDatas);
            PetActivitySaveData saveData = new PetActivitySaveData();
            saveData.IsDrawingFree = IsDrawingFree;
            saveData.PetActivityVersion = PetActivityVersion;
            LocalSaveDataManager.Instance.SaveHeroData("PetActivityData", saveData);
            ServerDataManager.Instance.SavePetActivityData(petChestSaveDatas, saveData);
        }
        /// <summary>
        /// Applies saved claim flags only to chests already in AllPetChestInfo and drops unknown
        /// IDs. A missing list or record leaves the current values as they are.
        /// </summary>
        [SingletonData("LoadData")]
        public void Load()
        {
            List<EDActivitySaveData> petChestSaveDatas = LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("PetActivityChestData");
            if (petChestSaveDatas != null)
            {
                foreach (EDActivitySaveData saveData in petChestSaveDatas)
                {
                    if (AllPetChestInfo.ContainsKey(saveData.ID))
                        AllPetChestInfo[saveData.ID].IsReceived = saveData.IsReceived;
                }
            }
            PetActivitySaveData data = LocalSaveDataManager.Instance.LoadHeroData<PetActivitySaveData>("PetActivityData");
            if (data != null)
            {
                IsDrawingFree = data.IsDrawingFree;
                PetActivityVersion = data.PetActivityVersion;
            }
        }
        /// <summary>
        /// Mirrors Load using server JSON under petActivityData, and expects both PetActivityData
        /// and PetActivityChestData inside that object.
        /// </summary>
        public void LoadFromServer(JsonData data)
        {
            if (data.Contains("petActivityData"))
            {
                JsonData petActivity = data["petActivityData"];
                PetActivitySaveData saveData = JsonHelper.Deserialize<PetActivitySaveData>(petActivity["PetActivityData"].ToString());
                if (saveData != null)
                {
                    IsDrawingFree = saveData.IsDrawingFree;
                    PetActivityVersion = saveData.PetActivityVersion;
                }

                List<EDActivitySaveData> petChestSaveDatas = JsonHelper.JsonToClasses<EDActivitySaveData>(petActivity["PetActivityChestData"].ToString());
                if (petChestSaveDatas != null)
                {
                    foreach (EDActivitySaveData chestSaveData in petChestSaveDatas)
                    {
                        if (AllPetChestInfo.ContainsKey(chestSaveData.ID))
                            AllPetChestInfo[chestSaveData.ID].IsReceived = chestSaveData.IsReceived;
                    }
                }
            }
        }


    }
}
