/*
 * Keeps the client-side arena (PVP) state for the current hero and exchanges it with the game
 * server. Request methods such as EnterPvp, StartPvp and EndPvp send JSON keyed by the hero's
 * UUID. OnServerMessage routes each reply by key to a handler, which parses it into OpponentList,
 * RankList, RecordList, the reward fields or the hero's rank, then casts a "Data" event or opens a
 * window. During a fight, combat-log events on the "Stage" channel become "PvpDamageAccount"
 * events, and these build up tempPvpAccount, which EndPvp reports. InitEventListener must run
 * first, and InitNewHeroData clears the state when a new hero's data loads.
 */
using LitJson;
using System;
using System.Collections.Generic;
using FensaVel.UI;
using System.Collections;
using IxdeZo.Utils;
using IxdeZo.Stage;
using XLua;
using UnityEngine;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp]
    public class PvpManager : Singleton<PvpManager>
    {
        /// <summary>
        /// Running total of damage dealt in the current arena fight, fed by EventHandler. It is
        /// reset to zero when a fight starts (HandlerStartPvp) and when the end result arrives
        /// (HandlerEndPvp).
        /// </summary>
        private float tempPvpAccount = 0f;

        /// <summary>
        /// Server time of the last rank-list reply. GetPvpRank compares it with the current server
        /// time to decide whether to ask again.
        /// </summary>
        public DateTime PvpRankTime { get; set; }
        /// <summary>
        /// Subscribes EventHandler to the given MessageManager channel. InitEventListener calls it
        /// with "Data", the channel on which CountFightDamage casts its damage events.
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {

        }

        /// <summary>
        /// Only "PvpDamageAccount" is acted on; every other key on the channel is ignored. Each
        /// event adds its damage to the running total, so hits of 40 and 25.5 leave 65.5.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "PvpDamageAccount")
            {
                tempPvpAccount += (float)hash["newValue"];
                Debug.Log(tempPvpAccount.ToString());
            }
        }

        #region  Get,Set

        /// <summary>
        /// The opponent built by HandlerStartPvp for the fight in progress. It is set only there
        /// and cleared by InitNewHeroData.
        /// </summary>
        public PvpHeroInfo CurrentOpponent { get; private set; }
        /// <summary>
        /// Opponents the hero may challenge, rebuilt from "battleList" on each enterPvp or
        /// refreshBattleList reply.
        /// </summary>
        public List<PvpSimpleInfo> OpponentList = new List<PvpSimpleInfo>();

        /// <summary>
        /// Daily reward values. They are set from "dailyReward" on entering the arena and
        /// overwritten by the reward fields of each endPvp reply.
        /// </summary>
        public int RankRewardDiamond { get; set; }
        public int RankReawerdHonour { get; set; }
        /// <summary>
        /// Ranking table from the last valid getPvpRank reply; GetPvpRank may reuse it for up to a
        /// minute.
        /// </summary>
        public List<PvpSimpleInfo> RankList = new List<PvpSimpleInfo>();

        /// <summary>
        /// Battle history from the last valid getBattleRecord reply.
        /// </summary>
        public List<PvpRecordInfo> RecordList = new List<PvpRecordInfo>();

        #endregion
        private delegate void HandleServerCallBackDelegate(JsonData data);
        private HandleServerCallBackDelegate HandleServerCallBack;

        #region 事件相应系列函数及相应数据结构

        /// <summary>
        /// Resets the arena state for a newly loaded hero. Setting PvpRankTime to DateTime.MinValue
        /// makes the next GetPvpRank call go to the server instead of reusing a ranking from the
        /// previous hero.
        /// </summary>
        [SingletonDataAttribute("NewHeroData")]
        public override void InitNewHeroData()
        {
            OpponentList.Clear();
            RankList.Clear();
            CurrentOpponent = null;
            RecordList.Clear();
            RankRewardDiamond = 0;
            RankReawerdHonour = 0;
            PvpRankTime = DateTime.MinValue;
        }

        /// <summary>
        /// Connects the manager to server replies, login or refresh data, the "Data" channel and
        /// the "Stage" combat log. Each += adds another handler on every call, so calling this more
        /// than once would run every handler repeatedly.
        /// </summary>
        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefreshEvent;
            Register("Data");
            Singleton<MessageManager>.Instance.AddListener(CountFightDamage, "Stage");
        }

        // The arena fight's damage: the hero's hits on the opponent, from the combat log.
        private void CountFightDamage(string key, Hashtable hash)
        {
            // All three conditions must hold: the key is a new combat log, the stage reports an
            // arena fight in progress, and the log's target is a Monster. The damage is re-cast on
            // "Data" rather than added here, so it reaches the total through EventHandler.
            if (key == "NewCombatLog" && StageShell.Instance.m_FightingPVPEnemey && (hash["newValue"] as CombatLog).TargetRole is IxdeZo.Role.Monster)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", "PvpDamageAccount", MMUIHelper.Hash("newValue", (hash["newValue"] as CombatLog).DamageValue));
            }
        }

        /// <summary>
        /// Routes server replies by key. Each request this class sends and expects a reply to
        /// (enterPvp, refreshBattleList, chooseOpponent, endPvp, getPvpRank, getBattleRecord) has
        /// one branch here. The keys are checked by independent ifs, and unknown keys are ignored.
        /// </summary>
        public void OnServerMessage(string key, JsonData json)
        {
            if (key == "enterPvp")
            {
                HandlerEnterPvp(json);
            }
            if (key == "refreshBattleList")
            {
                HandlerRefreshPvpList(json);
            }
            if (key == "chooseOpponent")
            {
                HandlerStartPvp(json);
            }
            if (key == "endPvp")
            {
                HandlerEndPvp(json);
            }
            if (key == "getPvpRank")
            {
                HandlerPvpRank(json);
            }
            if (key == "getBattleRecord")
            {
                HandlerPvpRecord(json);
            }
        }

        /// <summary>
        /// Login or refresh data carries the hero's current and best arena ranks, which are copied
        /// onto the hero.
        /// </summary>
        public void HandleLoginOrRefreshEvent(JsonData json)
        {
            MyPvpInfoHandler(json);
        }

        /// <summary>
        /// Asks to enter the arena. The reply goes to HandlerEnterPvp, which fills the opponent
        /// list and opens the arena window.
        /// </summary>
        public void EnterPvp()
        {
            JsonData sendData = new JsonData();
            sendData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("enterPvp", sendData, "enterPvp");
        }

        /// <summary>
        /// Requests a new set of opponents; HandlerRefreshPvpList replaces OpponentList with the
        /// reply.
        /// </summary>
        public void RefreshPvpList()
        {
            JsonData sendData = new JsonData();
            sendData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("refreshBattleList", sendData, "refreshBattleList");
        }

        /// <summary>
        /// Checks the remaining daily challenges on the client before asking to fight. With zero or
        /// fewer left, nothing is sent and a short message is shown instead.
        /// </summary>
        public void StartPvp(PvpSimpleInfo opponentInfo)
        {
            if (DailyDataManager.Instance.LeftPvpRushTime > 0)
            {
                JsonData sendData = new JsonData();
                sendData["myUUID"] = User.Me.CurHero.HeroUUID;
                sendData["opponentUUID"] = opponentInfo.HeroUUID;
                MonoSingleton<ServerManager>.Instance.Send("chooseOpponent", sendData, "chooseOpponent");
            }
            else
            {
                MessageHelper.ShowShortMessage("挑战次数不足！");
            }
        }

        /// <summary>
        /// Uses up one daily challenge on the client at once, before any reply arrives, then
        /// reports the result. The damage total is sent truncated to an int (123.7 becomes 123),
        /// but only while TimeLimitedGiftManager reports IsInTotalPvpAccount; otherwise 0 is sent.
        /// </summary>
        public void EndPvp(PvpHeroInfo opponent, bool isWin)
        {
            DailyDataManager.Instance.LeftPvpRushTime--;

            JsonData data = new JsonData();
            data["myUUID"] = User.Me.CurHero.HeroUUID;
            data["opponentUUID"] = opponent.HeroUUID;
            data["isWin"] = isWin;
            if (TimeLimitedGiftManager.Instance.IsInTotalPvpAccount)
            {
                data["PvpAccount"] = (int)tempPvpAccount;
            }
            else
            {
                data["PvpAccount"] = 0;
            }
            MonoSingleton<ServerManager>.Instance.Send("endPvp", data, "endPvp");
        }

        public void GetPvpRecord()
        {
            JsonData sendData = new JsonData();
            sendData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("getBattleRecord", sendData, "getBattleRecord");
        }

        /// <summary>
        /// Rank data is cached for one minute of server time. A request is sent if PvpRankTime is
        /// before 1900 (DateTime.MinValue after InitNewHeroData) or if at least one minute has
        /// passed since the last reply. Otherwise the "getPvpRank" event is re-cast so listeners
        /// read the cached RankList; asking again 40 seconds after a reply gives 0.67 minutes and
        /// reuses the cache.
        /// </summary>
        public void GetPvpRank()
        {
            if (PvpRankTime < new DateTime(1900,1,1) || (MonoSingleton<ServerManager>.Instance.CurrentServerTime - PvpRankTime).TotalMinutes >= 1)
            {
                JsonData sendData = new JsonData();
                sendData["HeroUUID"] = User.Me.CurHero.HeroUUID;
                MonoSingleton<ServerManager>.Instance.Send("getPvpRank", sendData, "getPvpRank");
            }
            else
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", "getPvpRank");
            }
        }

        /// <summary>
        /// Rebuilds the opponent list and reads the daily reward and the hero's ranks. int.Parse
        /// throws FormatException if a value is not integer text, which stops the handler before
        /// the event and the window. The event is cast before PvpWindow opens.
        /// </summary>
        void HandlerEnterPvp(JsonData data)
        {
            OpponentList.Clear();

            JsonData rankRewardData = data["dailyReward"];
            RankRewardDiamond = int.Parse(rankRewardData["rewardDiamond"].ToString());
            RankReawerdHonour = int.Parse(rankRewardData["rewardHonour"].ToString());
            User.Me.CurHero.CurrentPvpRank = int.Parse(data["currentPvpRank"].ToString());
            User.Me.CurHero.TopPvpRank = int.Parse(data["topPvpRank"].ToString());

            JsonData battleList = data["battleList"];
            // Opponent entries use PvpSimpleInfo's JSON constructor, while the rank list goes
            // through CreateSimplePvpInfo.
            for (int i = 0; i < battleList.Count; ++i)
            {
                PvpSimpleInfo simpleInfo = new PvpSimpleInfo(battleList[i]);
                OpponentList.Add(simpleInfo);
            }

            Singleton<MessageManager>.Instance.CastEvent("Data", "enterPvp");
            Singleton<MMUIManager>.Instance.OpenWindow("PvpWindow");
        }

        /// <summary>
        /// Rebuilds the opponents the same way as HandlerEnterPvp, but without the reward and rank
        /// fields and without opening a window. Listeners learn of the change through the
        /// "refreshPvpList" event.
        /// </summary>
        void HandlerRefreshPvpList(JsonData data)
        {
            OpponentList.Clear();

            JsonData battleList = data["battleList"];
            for (int i = 0; i < battleList.Count; ++i)
            {
                PvpSimpleInfo simpleInfo = new PvpSimpleInfo(battleList[i]);
                OpponentList.Add(simpleInfo);
            }

            
            Singleton<MessageManager>.Instance.CastEvent("Data", "refreshPvpList");
        }

        void MyPvpInfoHandler(JsonData data)
        {
            User.Me.CurHero.CurrentPvpRank = int.Parse(data["currentPvpRank"].ToString());
            User.Me.CurHero.TopPvpRank = int.Parse(data["topPvpRank"].ToString());
        }

        /// <summary>
        /// Reply to chooseOpponent. On success, the opponent is built from the HeroManager entry
        /// for its HeroType with its arena data applied, the fight starts and the damage total
        /// resets. On failure, the server's "error" text is shown.
        /// </summary>
        void HandlerStartPvp(JsonData data)
        {
            bool isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                try
                {
                    JsonData opponentData = data["opponent"];
                    // Enum.Parse throws ArgumentException for a name that is not a HeroType
                    // member, which falls into the catch below.
                    HeroType type = (HeroType)Enum.Parse(typeof(HeroType), opponentData["HeroType"].ToString());
                    PvpHeroInfo opponentInfo = new PvpHeroInfo(Singleton<HeroManager>.Instance.HeroTypeDic[type].GetCopy());
                    opponentInfo.RefreshPVPData(opponentData);

                    CurrentOpponent = opponentInfo;

                    //Start PVP
                    StageShell.Instance.StartPVPFight();
                    // Resetting after StartPVPFight and before the fight window opens makes the
                    // total count only this fight's hits.
                    tempPvpAccount = 0f;

                    Singleton<MMUIManager>.Instance.OpenWindow("FightWindow");
                    Singleton<MessageManager>.Instance.CastEvent("Data", "startPvp");
                    // After the fight starts, an "exceptionPvp" message naming both heroes is
                    // sent. OnServerMessage has no branch for a reply to it.
                    JsonData sendData = data["opponent"];
                    string heroUUID = sendData["HeroUUID"].ToString();
                    JsonData senData = new JsonData();
                    senData["myUUID"] = User.Me.CurHero.HeroUUID;
                    senData["opponentUUID"] = heroUUID;
                    MonoSingleton<ServerManager>.Instance.Send("exceptionPvp", senData);
                }
                catch (Exception)
                {
                    // If anything in the block above throws, the same exceptionPvp message is
                    // sent, but no fight window opens. CurrentOpponent keeps its previous value if
                    // the throw came before it was set.
                    JsonData sendData = data["opponent"];
                    string heroUUID = sendData["HeroUUID"].ToString();
                    JsonData senData = new JsonData();
                    senData["myUUID"] = User.Me.CurHero.HeroUUID;
                    senData["opponentUUID"] = heroUUID;
                    MonoSingleton<ServerManager>.Instance.Send("exceptionPvp", senData);
                }
            }
            else
            {
                MessageHelper.ShowShortMessage(data["error"].ToString());
            }
        }

        /// <summary>
        /// Reply to endPvp. rankDelta compares the hero's best rank with the new rank, so a best of
        /// 50 and a new rank of 30 give 20. TopPvpRank is not changed here, so OldRank in tData is
        /// the best rank from before this fight.
        /// </summary>
        void HandlerEndPvp(JsonData data)
        {
            int currentRank = int.Parse(data["currentRank"].ToString());
            int topRankReward = int.Parse(data["topRankDiamond"].ToString());
            bool isWin = bool.Parse(data["isWin"].ToString());
            int rankDelta = User.Me.CurHero.TopPvpRank - currentRank;

            RankReawerdHonour = int.Parse(data["rewardHonour"].ToString());
            RankRewardDiamond = int.Parse(data["rewardDiamond"].ToString());

            topRankData tData = new topRankData()
            {
                CurrentRank = currentRank,
                RewardDiamond = topRankReward,
                OldRank = User.Me.CurHero.TopPvpRank,
                RankDelta = rankDelta
            };

            User.Me.CurHero.CurrentPvpRank = currentRank;
            tempPvpAccount = 0f;
            // A win with a top-rank diamond reward opens TopPvpRankPopup; any other result opens
            // PvpResultPopup. Both are delayed by 0.5 through TimeHelper, and the lambdas capture
            // tData and isWin.
            if (isWin && topRankReward > 0)
            {
                TimeHelper.StartDelayAction(() => { Singleton<MMUIManager>.Instance.OpenWindow("TopPvpRankPopup", MMUIHelper.Hash("topRankData", tData)); }, 0.5f);
            }
            else
            {
                TimeHelper.StartDelayAction(() => { Singleton<MMUIManager>.Instance.OpenWindow("PvpResultPopup", MMUIHelper.Hash("topRankData", tData, "isWin", isWin)); }, 0.5f);
            }
            if (isWin)
            {
                DataAnalysisManager.SharedInstance.OnPVPCompleted();
            }
            else
            {
                DataAnalysisManager.SharedInstance.OnPVPFailed();
            }
            // "PvpClear" on the Stage channel follows the Data event.
            Singleton<MessageManager>.Instance.CastEvent("Data", "endPvp");
            Singleton<MessageManager>.Instance.CastEvent("Stage", "PvpClear");
        }

        /// <summary>
        /// The list is replaced only when "pvpRecord" is a JSON array. Otherwise an error is
        /// logged, and the previous RecordList and its popup stay as they were.
        /// </summary>
        void HandlerPvpRecord(JsonData data)
        {
            JsonData recordArray = data["pvpRecord"];
            if (recordArray.GetJsonType() == JsonType.Array)
            {
                RecordList.Clear();
                for (int i = 0; i < recordArray.Count; ++i)
                {
                    JsonData recordData = recordArray[i];
                    PvpRecordInfo recordInfo = CreatePvpRecordInfo(recordData);
                    RecordList.Add(recordInfo);
                }

                Singleton<MessageManager>.Instance.CastEvent("Data", "getPvpRecord");
                Singleton<MMUIManager>.Instance.OpenWindow("PvpRecordPopup");
            }
            else
            {
                UnityEngine.Debug.LogError("Invalid jsonArray data when refresh recommend friend request");
            }
        }

        /// <summary>
        /// The hero's rank and PvpRankTime are updated before the array check. So even a non-array
        /// reply starts a new one-minute cache window in GetPvpRank, while RankList keeps its old
        /// entries.
        /// </summary>
        void HandlerPvpRank(JsonData data)
        {
            JsonData recordArray = data["pvpRank"];
            User.Me.CurHero.CurrentPvpRank = int.Parse(data["myRank"].ToString());
            PvpRankTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;

            if (recordArray.GetJsonType() == JsonType.Array)
            {
                RankList.Clear();
                for (int i = 0; i < recordArray.Count; ++i)
                {
                    PvpSimpleInfo rankInfo = CreateSimplePvpInfo(recordArray[i]);
                    RankList.Add(rankInfo);
                }
                Singleton<MessageManager>.Instance.CastEvent("Data", "getPvpRank");
            }
            else
            {
                UnityEngine.Debug.LogError("Invalid jsonArray data when refresh recommend friend request");
            }
        }

        /// <summary>
        /// Builds a rank entry field by field. UpgradeLevel, CardType and Privilege are optional
        /// and default to 0, checked with Contains on the IDictionary view before reading; every
        /// other key is read unconditionally.
        /// </summary>
        private PvpSimpleInfo CreateSimplePvpInfo(JsonData data)
        {
            string heroUUID = data["HeroUUID"].ToString();
            string name = data["Name"].ToString();
            int curLevel = int.Parse(data["CurLevel"].ToString());
            HeroType type = (HeroType)System.Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            int power = int.Parse(data["Power"].ToString());
            int rank = int.Parse(data["PvpRank"].ToString());
            int upgradeLevel = 0;
            if (((IDictionary)data).Contains("UpgradeLevel"))
            {
                upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            }
            int cardType = 0;
            if (((IDictionary)data).Contains("CardType"))
            {
                cardType = int.Parse(data["CardType"].ToString());
            }
            int privilege = 0;
            if (((IDictionary)data).Contains("Privilege"))
            {
                privilege = int.Parse(data["Privilege"].ToString());
            }
            // "CurMaxStage" is passed as curProceedStage.
            int curProceedStage = int.Parse(data["CurMaxStage"].ToString());
            int bonusScore = int.Parse(data["BonusScore"].ToString());
            PvpSimpleInfo newInfo = new PvpSimpleInfo(heroUUID, power, name, type, curLevel, rank, cardType, privilege, upgradeLevel, curProceedStage, bonusScore);
            return newInfo;
        }

        /// <summary>
        /// Follows the same pattern as CreateSimplePvpInfo for history entries. It adds the win
        /// flag, meet time and rank change, and leaves out stage and bonus score.
        /// </summary>
        private PvpRecordInfo CreatePvpRecordInfo(JsonData data)
        {
            string heroUUID = data["HeroUUID"].ToString();
            string name = data["Name"].ToString();
            int curLevel = int.Parse(data["CurLevel"].ToString());
            HeroType type = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            int power = int.Parse(data["Power"].ToString());
            bool outcome = bool.Parse(data["IsWin"].ToString());
            // DateTime.Parse follows the current culture's formats, so the server's time text must
            // parse under that culture.
            DateTime meetTime = DateTime.Parse(data["PvpMeetTime"].ToString());
            int rankdelta = int.Parse(data["RankDelta"].ToString());
            int upgradeLevel = 0;
            if (((IDictionary)data).Contains("UpgradeLevel"))
            {
                upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            }
            int cardType = 0;
            if (((IDictionary)data).Contains("CardType"))
            {
                cardType = int.Parse(data["CardType"].ToString());
            }
            int privilege = 0;
            if (((IDictionary)data).Contains("Privilege"))
            {
                privilege = int.Parse(data["Privilege"].ToString());
            }
            PvpRecordInfo newInfo = new PvpRecordInfo(heroUUID, power, name, type, curLevel, meetTime, outcome, rankdelta, cardType, privilege, upgradeLevel);
            return newInfo;
        }
        #endregion
    }
    
}
