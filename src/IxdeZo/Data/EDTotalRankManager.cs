/*
 * Keeps six server leaderboards and the power ranking chests. Each board is requested through Ask,
 * which sends a request only when its last reply is at least RefreshInterval old by server time.
 * Otherwise Ask casts the same "Data" event at once, so pages handle a fresh board and a kept
 * board the same way. OnServerMessage parses each reply into a new list, writes the current hero's
 * rank, and stamps the board's time. The chests are built from the local table by InitLocalData,
 * follow the hero's total power through the "TotalPower" event, and have their received flags
 * saved locally and to the server. InitLocalData has to run before Load or LoadFromServer, because
 * restoring only touches chests that already exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The leaderboards (power, stage, bonus, guild power, activity power, PVP damage) asked from
    /// the server and kept for RefreshInterval, the power ranking activity's chests (rows
    /// PowerRankChestList, opened by the hero's total power) and the rank reward tables (rows
    /// PowerRankRewardList and PvpDamageRewardList).
    /// Requests: "getPowerRank", "getStageRank", "getBonusRank", "getGuildPowerRank",
    /// "getActivityPowerRank", "getPvpDamageRank" {HeroUUID}; each reply carries its list and
    /// myRank (see the handlers below), and the same key is cast on "Data" when it is in.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class EDTotalRankManager : Singleton<EDTotalRankManager>
    {
        /// <summary>
        /// A leaderboard is asked again only after this time.
        /// </summary>
        public static readonly TimeSpan RefreshInterval = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Every collection is created here, so pages and the handlers never meet a null list
        /// before the first reply or table load. ResetRankData then makes the first Ask for each
        /// board go to the server.
        /// </summary>
        public EDTotalRankManager()
        {
            AllRankChestInfo = new Dictionary<int, RankChestInfo>();
            PowerRankRewardInfo = new List<RankRewardInfo>();
            PvpDamageRewardInfo = new List<RankRewardInfo>();
            PowerRank = new List<PvpSimpleInfo>();
            StageRank = new List<PvpSimpleInfo>();
            BonusRank = new List<PvpSimpleInfo>();
            ActivityPowerRank = new List<ActivityPowerInfo>();
            PvpDamageRank = new List<PvpDamageAccountInfo>();
            GuildTotalPowerRank = new List<GuildTotalPowerInfo>();
            ResetRankData();
        }

        #region state

        /// <summary>
        /// Keyed by chest ID, with one chest per ID: table rows that share an ID are merged into
        /// one chest by InitLocalData.
        /// </summary>
        public Dictionary<int, RankChestInfo> AllRankChestInfo { get; set; }
        public List<RankRewardInfo> PowerRankRewardInfo { get; set; }
        public List<RankRewardInfo> PvpDamageRewardInfo { get; set; }

        /// <summary>
        /// Each reply replaces these lists instead of filling them, so a caller holding an earlier
        /// list keeps the old entries.
        /// </summary>
        public List<PvpSimpleInfo> PowerRank { get; set; }
        public List<PvpSimpleInfo> StageRank { get; set; }
        public List<PvpSimpleInfo> BonusRank { get; set; }
        public List<ActivityPowerInfo> ActivityPowerRank { get; set; }
        public List<PvpDamageAccountInfo> PvpDamageRank { get; set; }
        public List<GuildTotalPowerInfo> GuildTotalPowerRank { get; set; }
        /// <summary>
        /// Null when the guild reply has no "myGuild" object.
        /// </summary>
        public GuildTotalPowerInfo MyGuild { get; set; }

        /// <summary>
        /// Server time of each board's last reply. DateTime.MinValue means the next Ask always
        /// sends.
        /// </summary>
        public DateTime TotalPowerRefreshTime { get; set; }
        public DateTime TotalStageRefreshTime { get; set; }
        public DateTime TotalBonusRefreshTime { get; set; }
        public DateTime TotalPvpDamageRefreshTime { get; set; }
        public DateTime GuildTotalPowerRefreshTime { get; set; }
        public DateTime ActivityPowerRefreshTime { get; set; }

        /// <summary>
        /// A power ranking chest is reached and not taken.
        /// </summary>
        public bool HasPowerRankPrice
        {
            get
            {
                // Returns true on the first completed, unreceived chest. With no chests, or all
                // taken, it is false.
                foreach (var chest in AllRankChestInfo.Values)
                {
                    if (chest.IsCompleted && !chest.IsReceived)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        #region events

        public void Register(string eventName)
        {
            // EventHandler ignores the event name and data, so every registered event ends in
            // RefreshPowerFight.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, eventName);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Any change of the hero's power moves the chests.
        /// </summary>
        public void EventHandler(string eventName, Hashtable data)
        {
            RefreshPowerFight();
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // EquipInfo casts "TotalPower" after a piece is worn or taken off, which moves the
            // chests' current value.
            Register("TotalPower");
            // All server replies arrive through this one event, and OnServerMessage picks out the
            // leaderboard commands.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
        }

        public void OnServerMessage(string comm, JsonData data)
        {
            // Unknown commands return before CastEvent, so only the six leaderboard replies fire
            // "Data" from here.
            switch (comm)
            {
                case "getPowerRank":
                    PowerRank = ReadSimpleList(data, "powerRank");
                    PowerRank.ForEach(h => h.PowerRank = h.CurrentPvpRank);
                    // Left unchanged when the reply has no "myRank", so the hero keeps the
                    // previous rank.
                    SetMyRank(data, r => User.Me.CurHero.PowerRank = r);
                    // Stamped after parsing. An Ask for this board within the next minute is
                    // answered from this list.
                    TotalPowerRefreshTime = Now;
                    break;
                case "getStageRank":
                    StageRank = ReadSimpleList(data, "stageRank");
                    StageRank.ForEach(h => h.StageRank = h.CurrentPvpRank);
                    SetMyRank(data, r => User.Me.CurHero.StageRank = r);
                    TotalStageRefreshTime = Now;
                    break;
                case "getBonusRank":
                    BonusRank = ReadSimpleList(data, "bonusRank");
                    BonusRank.ForEach(h => h.BonusRank = h.CurrentPvpRank);
                    SetMyRank(data, r => User.Me.CurHero.BonusRank = r);
                    TotalBonusRefreshTime = Now;
                    break;
                case "getGuildPowerRank":
                    // Replaced even when the reply lacks "guildRank" or it is not an array,
                    // leaving an empty board.
                    GuildTotalPowerRank = new List<GuildTotalPowerInfo>();
                    if (Has(data, "guildRank") && data["guildRank"].IsArray)
                    {
                        for (int i = 0; i < data["guildRank"].Count; i++)
                        {
                            GuildTotalPowerRank.Add(ReadGuild(data["guildRank"][i]));
                        }
                    }
                    // A "myGuild" value that is missing or not an object clears the kept guild to
                    // null.
                    MyGuild = Has(data, "myGuild") && data["myGuild"].IsObject ? ReadGuild(data["myGuild"]) : null;
                    GuildTotalPowerRefreshTime = Now;
                    break;
                case "getActivityPowerRank":
                    ActivityPowerRank = new List<ActivityPowerInfo>();
                    if (Has(data, "activityPowerRank") && data["activityPowerRank"].IsArray)
                    {
                        JsonData list = data["activityPowerRank"];
                        for (int i = 0; i < list.Count; i++)
                        {
                            ActivityPowerRank.Add(new ActivityPowerInfo(list[i]["HeroUUID"].ToString(), list[i]["Name"].ToString(), int.Parse(list[i]["Rank"].ToString())));
                        }
                    }
                    SetMyRank(data, r => User.Me.CurHero.PowerRank = r);
                    ActivityPowerRefreshTime = Now;
                    break;
                case "getPvpDamageRank":
                    PvpDamageRank = new List<PvpDamageAccountInfo>();
                    if (Has(data, "pvpDamageRank") && data["pvpDamageRank"].IsArray)
                    {
                        JsonData list = data["pvpDamageRank"];
                        for (int i = 0; i < list.Count; i++)
                        {
                            PvpDamageRank.Add(new PvpDamageAccountInfo(list[i]["HeroUUID"].ToString(), list[i]["Name"].ToString(),
                                int.Parse(list[i]["Rank"].ToString()), int.Parse(list[i]["PvpDamageAccount"].ToString())));
                        }
                    }
                    SetMyRank(data, r => User.Me.CurHero.PvpDamageRank = r);
                    TotalPvpDamageRefreshTime = Now;
                    break;
                default:
                    return;
            }
            // The command name travels as the event data, so a listening page can tell which board
            // arrived. Ask casts the same pair on its kept path.
            Singleton<MessageManager>.Instance.CastEvent("Data", comm);
        }

        private static DateTime Now
        {
            // Uses the server's clock, so the refresh window does not depend on the device's time.
            get { return MonoSingleton<ServerManager>.Instance.CurrentServerTime; }
        }

        private static bool Has(JsonData data, string key)
        {
            // False for null data, for non-object data such as an array, for an absent key, and
            // for a key whose value is null. JsonData is cast to IDictionary to test whether the
            // key is present.
            return data != null && data.IsObject && ((IDictionary)data).Contains(key) && data[key] != null;
        }

        private static void SetMyRank(JsonData data, Action<int> set)
        {
            // For example, "myRank": "12" calls set(12). The value is parsed from its text, so a
            // number or a numeric string both work.
            if (Has(data, "myRank"))
            {
                set(int.Parse(data["myRank"].ToString()));
            }
        }

        private static int ReadInt(JsonData data, string key)
        {
            // Missing keys read as 0. For example, {"Power":"3500"} gives 3500 for "Power" and 0
            // for "CurLevel".
            return Has(data, key) ? int.Parse(data[key].ToString()) : 0;
        }

        private static List<PvpSimpleInfo> ReadSimpleList(JsonData data, string key)
        {
            List<PvpSimpleInfo> result = new List<PvpSimpleInfo>();
            // An absent or non-array key gives an empty list rather than null.
            if (!Has(data, key) || !data[key].IsArray)
            {
                return result;
            }
            JsonData list = data[key];
            for (int i = 0; i < list.Count; i++)
            {
                JsonData item = list[i];
                // Enum.Parse accepts the type's name or its numeric text. A name that HeroType
                // does not have throws ArgumentException.
                HeroType type = (HeroType)Enum.Parse(typeof(HeroType), item["HeroType"].ToString());
                PvpSimpleInfo info = new PvpSimpleInfo(item["HeroUUID"].ToString(), ReadInt(item, "Power"), item["Name"].ToString(), type,
                    ReadInt(item, "CurLevel"), ReadInt(item, "Rank"), ReadInt(item, "CardType"), ReadInt(item, "Privilege"),
                    ReadInt(item, "UpgradeLevel"), ReadInt(item, "CurMaxStage"), ReadInt(item, "BonusScore"));
                result.Add(info);
            }
            return result;
        }

        private static GuildTotalPowerInfo ReadGuild(JsonData item)
        {
            // Fields the item lacks come out as 0, or as an empty string for the name and member
            // text.
            return new GuildTotalPowerInfo()
            {
                Rank = ReadInt(item, "Rank"),
                GuildId = ReadInt(item, "GuildId"),
                GuildIcon = ReadInt(item, "GuildIcon"),
                GuildName = Has(item, "GuildName") ? item["GuildName"].ToString() : string.Empty,
                GuildLevel = ReadInt(item, "GuildLevel"),
                Power = ReadInt(item, "Power"),
                GuildMember = Has(item, "GuildMember") ? item["GuildMember"].ToString() : string.Empty,
            };
        }

        #endregion

        #region requests

        /// <summary>
        /// Asks the server for a leaderboard, or tells the pages at once when the kept one is recent.
        /// </summary>
        private void Ask(string eventName, DateTime lastTime)
        {
            // Example: the last reply was at 10:00:30 and now is 10:01:10, so 40 s is under one
            // minute and the kept list is announced. After a reset, Now minus MinValue is huge, so
            // the request is sent.
            if (Now - lastTime < RefreshInterval)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", eventName);
                return;
            }
            // The request carries only the current hero's UUID. The reply comes back through
            // OnServerMessage under the same command.
            JsonData json = new JsonData();
            json["HeroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send(eventName, json, eventName);
        }

        public void GetPowerRank()
        {
            Ask("getPowerRank", TotalPowerRefreshTime);
        }

        public void GetStageRank()
        {
            Ask("getStageRank", TotalStageRefreshTime);
        }

        public void GetBonusRank()
        {
            Ask("getBonusRank", TotalBonusRefreshTime);
        }

        public void GetGuildPowerRank()
        {
            Ask("getGuildPowerRank", GuildTotalPowerRefreshTime);
        }

        public void GetActivityPowerRank()
        {
            Ask("getActivityPowerRank", ActivityPowerRefreshTime);
        }

        public void GetPvpDamageRank()
        {
            Ask("getPvpDamageRank", TotalPvpDamageRefreshTime);
        }

        /// <summary>
        /// Forgets the kept leaderboards (on login), so the next look asks the server.
        /// </summary>
        public void ResetRankData()
        {
            // Only the times are cleared. The lists stay, so pages still show the old boards until
            // the new replies arrive.
            TotalPowerRefreshTime = DateTime.MinValue;
            TotalStageRefreshTime = DateTime.MinValue;
            TotalBonusRefreshTime = DateTime.MinValue;
            TotalPvpDamageRefreshTime = DateTime.MinValue;
            GuildTotalPowerRefreshTime = DateTime.MinValue;
            ActivityPowerRefreshTime = DateTime.MinValue;
        }

        #endregion

        #region power ranking chests

        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            LocalData local = MonoSingleton<LocalData>.Instance;
            // Cleared first, so a second call rebuilds the chests instead of merging rewards into
            // the old ones.
            AllRankChestInfo.Clear();
            foreach (var row in local.PowerRankChestList)
            {
                RankChestInfo chest = new RankChestInfo(row);
                // Example: two table rows with ID 3 and rewards A and B give one chest 3 with
                // rewards A and B. The other fields come from the first row.
                if (AllRankChestInfo.ContainsKey(chest.ID))
                {
                    AllRankChestInfo[chest.ID].RewardList.AddRange(chest.RewardList);
                }
                else
                {
                    AllRankChestInfo.Add(chest.ID, chest);
                }
            }
            // One reward entry per table row, in table order. The lists are rebuilt on every call.
            PowerRankRewardInfo = new List<RankRewardInfo>();
            local.PowerRankRewardList.ForEach(row => PowerRankRewardInfo.Add(new RankRewardInfo(row)));
            PvpDamageRewardInfo = new List<RankRewardInfo>();
            local.PvpDamageRewardList.ForEach(row => PvpDamageRewardInfo.Add(new RankRewardInfo(row)));
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // The chest set from the table stays. Only the per-hero progress and received flags
            // are cleared, and then every board's time is cleared too.
            foreach (var chest in AllRankChestInfo.Values)
            {
                chest.IsReceived = false;
                chest.CurrentValue = 0;
            }
            ResetRankData();
        }

        /// <summary>
        /// Pushes the hero's total power into the chests.
        /// </summary>
        public void RefreshPowerFight()
        {
            // Events can arrive before a hero is loaded, and then the chests are left as they are.
            if (User.Me == null || User.Me.CurHero == null)
            {
                return;
            }
            // The total power is truncated to int. Every chest gets the same value, and
            // IsCompleted is judged against it.
            int power = (int)User.Me.CurHero.TotalPower;
            bool changed = false;
            foreach (var chest in AllRankChestInfo.Values)
            {
                // "FinalAttriChange" is cast only when at least one chest's value moved. For
                // example, a repeated event with the same power casts nothing.
                if (chest.CurrentValue != power)
                {
                    chest.CurrentValue = power;
                    changed = true;
                }
            }
            if (changed)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", "FinalAttriChange");
            }
        }

        /// <summary>
        /// A new version of the power ranking: the chests can be taken again.
        /// </summary>
        public void ResetPowerRankData()
        {
            foreach (var chest in AllRankChestInfo.Values)
            {
                chest.IsReceived = false;
            }
            // The activity board is asked from the server again on the next Ask.
            ActivityPowerRefreshTime = DateTime.MinValue;
            // The cleared flags are saved at once, so a reload does not restore the old received
            // state.
            Save();
        }

        /// <summary>
        /// Opens a reached power ranking chest.
        /// </summary>
        public void GetChestReward(RankChestInfo chest)
        {
            // A chest that is already received is ignored silently. A chest that is not reached
            // shows a message and gives nothing.
            if (chest == null || chest.IsReceived)
            {
                return;
            }
            if (!chest.IsCompleted)
            {
                MessageHelper.ShowShortMessage("战斗力未达到要求！");
                return;
            }
            // The flag is set before the rewards are given, and the chest is saved after them.
            chest.IsReceived = true;
            RewardHelper.GetReward(chest.RewardList, RewardSourceType.Activity);
            RewardHelper.RewardFigureOut("战力排行宝箱", chest.RewardList, IxviVexDataLog.ChangeType.FinishOtherTask);
            RewardHelper.ShowCommonRewardPopup(chest.RewardList);
            // the pet activity's chests open here too; they are saved with the pet activity
            if (Singleton<PetActivityManager>.Instance.AllPetChestInfo.ContainsValue(chest))
            {
                Singleton<PetActivityManager>.Instance.Save();
            }
            else
            {
                Save();
            }
            // Pages listen for "GetActivityReward" to redraw the chests and the HasPowerRankPrice
            // mark.
            Singleton<MessageManager>.Instance.CastEvent("Data", "GetActivityReward");
        }

        public void Save()
        {
            List<EDActivitySaveData> list = new List<EDActivitySaveData>();
            // One save record per chest in the dictionary, from GetSaveData.
            foreach (var chest in AllRankChestInfo.Values)
            {
                list.Add(chest.GetSaveData());
            }
            // The same records go to the local hero save and to the server.
            LocalSaveDataManager.Instance.SaveHeroData("_PowerRankReward", list);
            Singleton<ServerDataManager>.Instance.SavePowerRankReward(list);
        }

        /// <summary>
        /// Only IsReceived is restored. CurrentValue comes back from RefreshPowerFight. Saved IDs
        /// that no longer have a chest are skipped, and a null list leaves every chest as it is.
        /// </summary>
        private void SetSaveData(List<EDActivitySaveData> list)
        {
            if (list == null)
            {
                return;
            }
            foreach (var saved in list)
            {
                RankChestInfo chest;
                if (AllRankChestInfo.TryGetValue(saved.ID, out chest))
                {
                    chest.IsReceived = saved.IsReceived;
                }
            }
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            // Needs InitLocalData to have filled AllRankChestInfo first, or nothing is restored.
            SetSaveData(LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("_PowerRankReward"));
        }

        public void LoadFromServer(JsonData jsonData)
        {
            // A server save without "powerRankReward" leaves the current flags unchanged.
            if (!((IDictionary)jsonData).Contains("powerRankReward"))
            {
                return;
            }
            JsonData saved = jsonData["powerRankReward"];
            if (((IDictionary)saved).Contains("PowerRankReward"))
            {
                // The saved records arrive as JSON text, which is turned back into
                // EDActivitySaveData objects before restoring.
                SetSaveData(JsonHelper.JsonToClasses<EDActivitySaveData>(saved["PowerRankReward"].ToString()));
            }
        }

        #endregion
    }
}
