/*
 * Holds the client-side state of the world boss mode and keeps it in step with the server. Request
 * methods send JSON messages carrying the hero UUID through ServerManager. OnServerMessage matches
 * replies by event name and passes payloads to the Deal methods, which parse them into the public
 * fields and lists. During a fight, combat log events on the "Stage" channel add up in
 * LastFightDamageCount, which EndWorldBossFight uploads, turns into an attend reward and then
 * clears. Courage essence and the per-boss kill prize flags are saved locally and to the server,
 * and the load methods restore them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Stage;
using IxdeZo.Utils;
using LitJson;
using FensaVel;
using FensaVel.UI;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp]
    [Hotfix]
    public class WorldBossManager : Singleton<WorldBossManager>
    {
        public List<WorldBossInfo> AllWorldBossInfoList = new List<WorldBossInfo>();
        /// <summary>
        /// One flag per boss entry in LocalData.WorldBossDataList, matched by index. Saving writes
        /// each flag with a one-based PriceId, and loading restores the flags in list order.
        /// </summary>
        public List<bool> BossKillPrizeRecordList = new List<bool>();

        /// <summary>
        /// Backing store for the courage essence count. The reset and load code write this field
        /// directly, so on those paths no CourageEssence event is raised and nothing is saved.
        /// </summary>
        private ObscuredInt myCourageEssenceNumber;

        public WorldBossInfo CurSelectWorldBoss { get; set; }

        public ObscuredInt MyCourageEssenceNumber
        {
            get { return myCourageEssenceNumber; }
            // Every assignment, even of an unchanged value, raises a Data/CourageEssence event
            // with the old and new values. It then saves the whole module data locally, and also
            // to the server when kill prize flags exist.
            set
            {
                int oldValue = myCourageEssenceNumber;
                myCourageEssenceNumber = value;
                Singleton<MessageManager>.Instance.CastEvent("Data", "CourageEssence",
                    MMUIHelper.Hash(new object[]
                    {
                        "oldValue", oldValue,
                        "newValue", value
                    }));
                SaveWorldBossModuleCommonData();
            }
        }

        public bool IsWorldBossAvailable;

        public ObscuredDouble MyGuildTotalDamage;

        /// <summary>
        /// Starts at 10 until DealWorldBossData overwrites it with the server's myGuildRank.
        /// </summary>
        public int MyGuildCurRank = 10;

        public ObscuredInt ChallengeChanceRemain;

        public ObscuredDouble MyTotalDamage;

        public int MyCurRank;

        /// <summary>
        /// Sum of damage in the current fight, built up by CountFightDamage. It is zeroed when a
        /// fight start succeeds and again at the end of EndWorldBossFight.
        /// </summary>
        public ObscuredDouble LastFightDamageCount;

        /// <summary>
        /// Number of encouragements bought so far. A successful encourage reply also uses it as the
        /// index into the cost table.
        /// </summary>
        public ObscuredInt EncourageCount = 0;

        public WorldBossSimpleData CurWorldBossData = new WorldBossSimpleData();

        public List<WorldBossGuildRankShowData> GuildRankDataList = new List<WorldBossGuildRankShowData>();

        public List<WorldAttenderInfo> WorldRankDataList = new List<WorldAttenderInfo>();

        /// <summary>
        /// Each value is turned to text and then parsed, so a missing key or a badly formed number
        /// throws before the later fields are set. After the RefreshWorldBossData event, boss infos
        /// are built if needed. CurSelectWorldBoss becomes the info whose LevelID equals the
        /// server's bossID; if several match the last one wins, and if none match it keeps its
        /// previous value.
        /// </summary>
        private void DealWorldBossData(JsonData data)
        {
            JsonData content = data;

            IsWorldBossAvailable = bool.Parse(content["isFightAvailable"].ToString());
            MyGuildTotalDamage = double.Parse(content["myGuildTotalDMG"].ToString());
            ChallengeChanceRemain = int.Parse( content["chanceRemain"].ToString());
            MyTotalDamage =  double.Parse(content["myTotalDMG"].ToString());
            EncourageCount = int.Parse( content["encourageCount"].ToString());
            MyGuildCurRank = int.Parse( content["myGuildRank"].ToString());
            MyCurRank =  int.Parse(content["myRank"].ToString());
            JsonData currentWorldBossData = content["curWorldBossInfo"];
            CurWorldBossData = new WorldBossSimpleData();
            CurWorldBossData.BossType = int.Parse(currentWorldBossData["bossType"].ToString());
            CurWorldBossData.BossID =  int.Parse(currentWorldBossData["bossID"].ToString());
            CurWorldBossData.HPRemain = double.Parse(currentWorldBossData["hpRemain"].ToString());
            CurWorldBossData.totalHP = double.Parse( currentWorldBossData["totalHP"].ToString());

            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshWorldBossData");


            PrepareLocalData();
            foreach (var worldBossInfo in Singleton<WorldBossManager>.Instance.AllWorldBossInfoList)
            {
                if (worldBossInfo.LevelID == CurWorldBossData.BossID)
                {
                    Singleton<WorldBossManager>.Instance.CurSelectWorldBoss = worldBossInfo;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list in server order. The rank shown comes from each entry's own rank
        /// field, not from its position in the array.
        /// </summary>
        private void DealWorldBossGuildRankData(JsonData rankList)
        {
            GuildRankDataList.Clear();
            for (int index = 0; index < rankList.Count; index++)
            {
                JsonData currentGuildRankData = rankList[index];
                WorldBossGuildRankShowData worldBossGuildRankShowData = new WorldBossGuildRankShowData();
                    worldBossGuildRankShowData.GuildIconID = int.Parse(currentGuildRankData["iconID"].ToString());
                    worldBossGuildRankShowData.GuildRank =  int.Parse(currentGuildRankData["rank"].ToString());
                    worldBossGuildRankShowData.GuildName = currentGuildRankData["name"].ToString();
                    worldBossGuildRankShowData.GuildLevel =int.Parse(currentGuildRankData["level"].ToString());
                    worldBossGuildRankShowData.TotalPower =int.Parse(currentGuildRankData["totalPower"].ToString());
                    worldBossGuildRankShowData.TotalDMG = double.Parse(currentGuildRankData["totalDamage"].ToString());
                    GuildRankDataList.Add(worldBossGuildRankShowData);
            }
        }
        /// <summary>
        /// Unlike the guild list, damageRank here is the one-based position in the server array, so
        /// entry 0 gets rank 1.
        /// </summary>
        private void DealWorldRankData(JsonData rankList)
        {
            WorldRankDataList.Clear();
            for (int index = 0; index < rankList.Count; index++)
            {
                JsonData currentWorldRankData = rankList[index];
                var wai = new WorldAttenderInfo(currentWorldRankData);
                wai.damageRank = index + 1;
                WorldRankDataList.Add(wai);
            }
        }

        /// <summary>
        /// OnServerMessage handles a getWorldBossRankData event by filling WorldRankDataList and
        /// opening the damage popup.
        /// </summary>
        public void AskForWorldBossRankData()
        {
            JsonData askData = new JsonData();
            askData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("getWorldBossRankData", askData, "getWorldBossRankData");
        }

        public void AskForWorldBossGuildRankData()
        {
            JsonData askDat = new JsonData();
            askDat["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("getWorldBossGuildRankData", askDat, "getWorldBossGuildRankData");
        }

        /// <summary>
        /// Damage and boss ID are sent as strings. No reply name is passed, and OnServerMessage has
        /// no case for this event.
        /// </summary>
        public void UploadWorldBossFightDamage(double damage, int ID)
        {
            JsonData askData = new JsonData();
            askData["myUUID"] = User.Me.CurHero.HeroUUID;
            askData["damage"] = damage.ToString();
            askData["bossID"] = ID.ToString();
            MonoSingleton<ServerManager>.Instance.Send("worldBossFightDamageData", askData);
        }


        /// <summary>
        /// When a worldBossFightStart event succeeds, OnServerMessage starts the stage. On failure
        /// it shows the error, and in both cases it requests fresh module data.
        /// </summary>
        public void StartWorldBossFight(int ID)
        {
            JsonData askData = new JsonData();
            askData["myUUID"] = User.Me.CurHero.HeroUUID;
            askData["bossID"] = ID.ToString();
            MonoSingleton<ServerManager>.Instance.Send("worldBossFightStart", askData, "worldBossFightStart");
        }


        public void GetWorldBossModuleData()
        {
            JsonData askData = new JsonData();
            askData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("getWorldBossModuleData", askData, "getWorldBossModuleData");
        }



        /// <summary>
        /// The diamond cost is deducted only on the client, and only when a successful reply
        /// arrives.
        /// </summary>
        public void EncourageWorldBossFight()
        {
            JsonData askData = new JsonData();
            askData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("encourageWorldBossFight", askData, "encourageWorldBossFight");
        }


        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Server replies, account resets and Stage channel events all feed this manager. The
            // Stage listener is what fills LastFightDamageCount.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent +=
                OnServerMessage;
            Singleton<AccountManager>.Instance.ResetEvent +=
                HandleLoginOrRefreshEvent;
            Singleton<MessageManager>.Instance.AddListener(CountFightDamage, "Stage");
        }

        /// <summary>
        /// The damage of a world boss fight: the hero's hits on the boss, from the combat log.
        /// </summary>
        private void CountFightDamage(string key, System.Collections.Hashtable hash)
        {
            // Only NewCombatLog events count, and only while StageShell flags a world boss fight
            // in progress.
            if (key == "NewCombatLog" && Singleton<StageShell>.Instance.m_FightingWorldBoss)
            {
                CombatLog log = hash["newValue"] as CombatLog;
                // Adds the DamageValue of every log whose target is a Monster.
                if (log.TargetRole is IxdeZo.Role.Monster)
                {
                    LastFightDamageCount += log.DamageValue;
                }
            }
        }

        /// <summary>
        /// Each event name is tested in its own if. Every reply case reads isSuccess before
        /// touching its payload, and a failure shows the server's error text.
        /// </summary>
        private void OnServerMessage(string eventName, JsonData data)
        {

            // Server push that clears all kill prize flags and saves them.
            if (eventName == "needRefreshWorldBossReward")
            {
                RefreshWorldBossReward();
            }

            if (eventName == "getWorldBossModuleData")
            {
                if ((bool) data["isSuccess"])
                {
                    DealWorldBossData(data["worldBossData"]);
                }
                else
                {
                    MessageHelper.ShowShortMessage(data["error"].ToString());
                }
            }

            if (eventName == "getWorldBossRankData")
            {
                if ((bool) data["isSuccess"])
                {
                    DealWorldRankData(data["worldBossRankData"]);
                    Singleton<MMUIManager>.Instance.OpenWindow("WorldBossDamagePopup");
                }
                else
                {
                    MessageHelper.ShowShortMessage(data["error"].ToString());
                }
            }

            if (eventName == "getWorldBossGuildRankData")
            {
                if ((bool) data["isSuccess"])
                {
                    DealWorldBossGuildRankData(data["worldBossGuildRankData"]);
                }
                else
                {
                    MessageHelper.ShowShortMessage(data["error"].ToString());
                }
            }

            if (eventName == "encourageWorldBossFight")
            {
                if ((bool) data["isSuccess"])
                {
                    // The cost is looked up before the count is incremented. With EncourageCount
                    // 0, the first table entry is charged and the count becomes 1, so the next
                    // encourage uses entry 1.
                    var encourageCostData = new EncourageCostDataObscured(
                        MonoSingleton<LocalData>.Instance.WorldBossEncourageCostDataList[EncourageCount]);
                    HeroInfo curUser = User.Me.CurHero;
                    curUser.Diamond -= encourageCostData.CurCost;
                    EncourageCount += 1;
                    Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshWorldBossData");
                }
                else
                {
                    MessageHelper.ShowShortMessage(data["error"].ToString());
                }
            }

            if (eventName == "worldBossFightStart")
            {
                if ((bool) data["isSuccess"])
                {
                    // Module data is requested again and the damage counter is zeroed before the
                    // stage starts, so only hits from this fight are summed.
                    GetWorldBossModuleData();
                    LastFightDamageCount = 0;
                    Singleton<StageShell>.Instance.StartWorldBossFight();
                    Singleton<MMUIManager>.Instance.CloseWindow("WorldBossWindow");
                    Singleton<MMUIManager>.Instance.OpenWindow("FightWindow");
                }
                else
                {
                    MessageHelper.ShowShortMessage(data["error"].ToString());
                    // A refused start still requests fresh module data.
                    GetWorldBossModuleData();
                }
            }
        }

        private void HandleLoginOrRefreshEvent(JsonData data)
        {
            // The payload must carry needRefreshCommonData as a boolean. When it is true, the kill
            // prize flags are cleared and saved.
            bool needRefreshCommonData = (bool) data["needRefreshCommonData"];
            if (needRefreshCommonData)
            {
                RefreshWorldBossReward();
            }
        }

        /// <summary>
        /// The window opens at once. The module data it shows arrives later through the
        /// getWorldBossModuleData reply.
        /// </summary>
        public void OpenBaseWindow()
        {
            Singleton<WorldBossManager>.Instance.GetWorldBossModuleData();
            Singleton<MMUIManager>.Instance.OpenWindow("WorldBossWindow");
        }

        private void PrepareLocalData()
        {
            // Boss infos are rebuilt from LocalData only when the list holds zero or one entries.
            // With two or more entries, the existing objects are kept.
            if (AllWorldBossInfoList.Count <= 1)
            {
                AllWorldBossInfoList.Clear();
                for (int i = 0; i < MonoSingleton<LocalData>.Instance.WorldBossDataList.Count; i++)
                {
                    WorldBossInfo worldBossInfo = new WorldBossInfo(MonoSingleton<LocalData>.Instance.WorldBossDataList[i]);
                    AllWorldBossInfoList.Add(worldBossInfo);
                }
            }
        }

        /// <summary>
        /// The order of steps matters. Damage is uploaded and the reward is worked out from
        /// LastFightDamageCount before the counter is zeroed; clearing it first would upload 0 and
        /// grant only tiers that need no damage. CurSelectWorldBoss must already be set.
        /// </summary>
        public void EndWorldBossFight()
        {
            UploadWorldBossFightDamage(LastFightDamageCount, CurSelectWorldBoss.LevelID);
            GetAttendReward();
            LastFightDamageCount = 0d;
            Singleton<MessageManager>.Instance.CastEvent("Stage", "WorldBossClear");
        }

        public void GetAttendReward()
        {
            WorldBossAttendRewardDataObscured getRewardData = null;
            // Every tier whose NeedValue the damage reaches overwrites the choice, so the last
            // qualifying tier in list order wins. For example, with NeedValues 100, 500 and 1000
            // in that order and 600 damage, the 500 tier is chosen.
            foreach (var worldBossAttendRewardData in MonoSingleton<LocalData>.Instance.WorldBossAttendRewardDataList)
            {
                if ((double)LastFightDamageCount >= worldBossAttendRewardData.NeedValue)
                {
                    getRewardData = new WorldBossAttendRewardDataObscured(worldBossAttendRewardData);
                }
            }

            List<CommonRewardData> commonRewardList = new List<CommonRewardData>();
            if (getRewardData != null)
            {
                // A prize slot whose value is 0 is skipped. Otherwise the PrizeType text is parsed
                // into CommonRewardType, and the prize is granted right away through RewardHelper.
                if ((int)getRewardData.PrizeValue1 != 0)
                {
                    CommonRewardData commonRewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), getRewardData.PrizeType1),
                        getRewardData.PrizeID1,
                        getRewardData.PrizeValue1);
                    commonRewardList.Add(commonRewardData);
                    RewardHelper.GetReward(commonRewardData, RewardSourceType.WorldBoss);
                }

                if ((int)getRewardData.PrizeValue2 != 0)
                {
                    CommonRewardData commonRewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), getRewardData.PrizeType2),
                        getRewardData.PrizeID2,
                        getRewardData.PrizeValue2);
                    commonRewardList.Add(commonRewardData);
                    RewardHelper.GetReward(commonRewardData, RewardSourceType.WorldBoss);
                }

                // The popup opens only when at least one prize was granted.
                if (commonRewardList.Count > 0)
                {
                    int worldBossId = CurSelectWorldBoss.LevelID;
                    // curProgress is this fight's share of total HP, and progress is the share
                    // left after it. With HPRemain 800, totalHP 1000 and 300 damage, curProgress
                    // is 0.3 and progress is 0.8 - 0.3 = 0.5. With 900 damage progress would be
                    // -0.1, so it is clamped to 0.
                    float curProgress = (float)(LastFightDamageCount / CurWorldBossData.totalHP);
                    float progress = (float)(CurWorldBossData.HPRemain / CurWorldBossData.totalHP) - curProgress;
                    if (progress < 0)
                    {
                        progress = 0;
                    }
                    Singleton<MMUIManager>.Instance.OpenWindow("WorldBossAttendRewardPopup",
                        MMUIHelper.Hash(new object[]
                        {
                            "RewardList", commonRewardList,
                            "progress", progress,
                            "curProgress", curProgress,
                            "totalDamage", LastFightDamageCount
                        }));
                }
            }
        }

        /// <summary>
        /// Sets one false flag per boss and zeroes courage essence directly, with no event and no
        /// save. Callers save afterwards when they need to.
        /// </summary>
        public void ResetWorldBossModuleData()
        {
            BossKillPrizeRecordList.Clear();
            for (int i = 0; i < MonoSingleton<LocalData>.Instance.WorldBossDataList.Count; i++)
            {
                BossKillPrizeRecordList.Add(false);
            }
            myCourageEssenceNumber = 0;
        }

        /// <summary>
        /// Unlike ResetWorldBossModuleData, this keeps courage essence and saves at once.
        /// </summary>
        public void RefreshWorldBossReward()
        {
            BossKillPrizeRecordList.Clear();
            for (int i = 0; i < MonoSingleton<LocalData>.Instance.WorldBossDataList.Count; i++)
            {
                BossKillPrizeRecordList.Add(false);
            }
            SaveWorldBossModuleCommonData();
        }

        public void SaveWorldBossModuleCommonData()
        {
            WorldBossModuleSaveData worldBossModuleSaveData = new WorldBossModuleSaveData();
            worldBossModuleSaveData.MyCourageMedalNumber = myCourageEssenceNumber;
            worldBossModuleSaveData.BossKillPrizeRecordList.Clear();
            for (int i = 0; i < BossKillPrizeRecordList.Count; i++)
            {
                RewardSaveData rewardSaveData = new RewardSaveData();
                rewardSaveData.IsGet = BossKillPrizeRecordList[i];
                // PriceId is one-based, so the flag at index 0 is saved as 1. The load methods
                // ignore it and restore the flags by order.
                rewardSaveData.PriceId = i + 1;
                worldBossModuleSaveData.BossKillPrizeRecordList.Add(rewardSaveData);
            }
            LocalSaveDataManager.Instance.SaveHeroData("_WorldBossRewardSaveData", worldBossModuleSaveData);
            // Always saved locally, but sent to the server only when there is at least one flag.
            if (BossKillPrizeRecordList.Count != 0)
            {
                Singleton<ServerDataManager>.Instance.SaveWorldBossData(worldBossModuleSaveData);
            }
        }

        /// <summary>
        /// Server data replaces both courage essence and the flags. The flags follow the order of
        /// killRewardRecord, and the setter event is bypassed.
        /// </summary>
        public void LoadWorldBossModuleCommonDataFromServer(JsonData data)
        {
            var commonData = data["worldBossSaveData"];
            myCourageEssenceNumber = int.Parse(commonData["myCourageEssence"].ToString());
            var bossKillRewardRecordList = JsonHelper.JsonToClasses<RewardSaveData>(commonData["killRewardRecord"].ToString());
            BossKillPrizeRecordList.Clear();
            foreach (var rewardSaveData in bossKillRewardRecordList)
            {
                BossKillPrizeRecordList.Add(rewardSaveData.IsGet);
            }
        }

        [SingletonData("LoadData")]
        public void LoadWorldBossModuleCommonData()
        {
            // Without a local save the hero is treated as new. Flags are reset to one false per
            // boss, courage is set to 0, and that state is saved at once.
            if (LocalSaveDataManager.Instance.ContainsKey("_WorldBossRewardSaveData"))
            {
                WorldBossModuleSaveData worldBossModuleSaveData = LocalSaveDataManager.Instance.LoadHeroData<WorldBossModuleSaveData>("_WorldBossRewardSaveData");
                myCourageEssenceNumber = worldBossModuleSaveData.MyCourageMedalNumber;
                BossKillPrizeRecordList.Clear();
                foreach (RewardSaveData rewardSaveData in worldBossModuleSaveData.BossKillPrizeRecordList)
                {
                    BossKillPrizeRecordList.Add(rewardSaveData.IsGet);
                }
            }
            else
            {
                InitNewHeroData();
                SaveWorldBossModuleCommonData();
            }
        }

        [SingletonData("NewHeroData")]
        public void InitNewHeroData()
        {
            ResetWorldBossModuleData();
        }
    }

}
