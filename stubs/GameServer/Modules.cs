// Stands in for the game server's per-module events (mail, friends, PvP, adventure throws, guilds, world and
// guild boss, ranks, cards, orders); part of the game server's stand-in (see Program.cs). Answers are computed
// from what the clients sent and kept in memory; pushes go out only when another client's request causes them.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Each request event name maps to a handler that receives the session, the request data and a
    /// list for pushes to other clients, and RegisterModules fills that map and seeds the arena
    /// guards at the same time. Most handlers first resolve the caller's hero through Me, or
    /// through InGuild for guild events, and answer with Fail when that check does not pass. Guild,
    /// VIP-money and guild-leave state live in World's dictionaries, while throws, bosses, PvP and
    /// friends live on each Hero. NewWorldDay restores boss HP and clears the damage tables.
    /// BossDamage, buy and exceptionPvp return null and send no answer.
    /// </summary>
    public class Guild
    {
        public int Id, IconId, Level = 1, Exp, EntryPower;
        public string Name, Des, EntryTerm = "NoNeed";
        public List<string> Members = new List<string>();                   // hero uuids, leader first
        public Dictionary<string, string> Author = new Dictionary<string, string>();   // uuid -> Leader/ViceLeader/Member
        public List<(string name, string action)> Logs = new List<(string, string)>();
        public List<(string name, int level)> DonateLogs = new List<(string, int)>();
        public List<GiftRequest> Requests = new List<GiftRequest>();
        public Dictionary<int, double> BossHp = new Dictionary<int, double>();
        public Dictionary<string, double> BossDamage = new Dictionary<string, double>();
        public Dictionary<string, double> WorldBossDamage = new Dictionary<string, double>();
    }

    public class GiftRequest { public int Id, GeniusId, Cur, Total; public string Member; public DateTime Day; public Dictionary<string, int> Senders = new Dictionary<string, int>(); }

    public partial class World
    {
        const int MaxThrow = 10, ThrowRecoverSeconds = 1800, DonateChances = 1, BossChances = 3, EncourageLimit = 5;
        public static readonly int[] GuildBossIds = { 1, 2, 3 };
        public static readonly int[] VipThresholds = { 60, 300, 980, 1980, 3280, 6480, 10000, 20000, 50000, 100000 };
        public int WorldBossId = 1, WorldBossType = 1;
        public double WorldBossTotalHp = 10000000, WorldBossHp = 10000000;
        readonly Dictionary<int, Guild> guilds = new Dictionary<int, Guild>();
        readonly Dictionary<string, int> vipMoney = new Dictionary<string, int>();
        readonly Dictionary<string, DateTime> leftGuildAt = new Dictionary<string, DateTime>();
        int nextGuildId = 1, nextGiftId = 1, nextOrderId = 1;
        DateTime lastWorldDay = Today;

        /// <summary>A new day: the world boss and the guild bosses come back at full HP, their damage tables start over.</summary>
        void NewWorldDay()
        {
            lastWorldDay = Today;
            WorldBossHp = WorldBossTotalHp;
            foreach (var h in Heroes.Values) { h.WorldBossDamage = 0; h.GuildBossRankRewardTaken = false; }
            foreach (var g in guilds.Values)
            {
                g.WorldBossDamage.Clear(); g.BossDamage.Clear();
                g.BossHp = GuildBossIds.ToDictionary(i => i, i => BossTotal(i));
            }
        }

        void RegisterModules()
        {
            // mail
            handlers["getMailList"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "emailData", Arr(h.Mails.Select(MailJson))) : Fail("角色未登录");
            handlers["receiveMailReward"] = ReceiveMail;
            handlers["batchReceive"] = BatchReceive;
            // friends
            handlers["searchFriend"] = SearchFriend;
            handlers["sendFriendRequest"] = SendFriendRequest;
            handlers["addFriend"] = AddFriend;
            handlers["ignoreFriend"] = IgnoreFriend;
            handlers["deleteFriend"] = DeleteFriend;
            handlers["sendFriendCoin"] = SendFriendCoin;
            handlers["receiveFriendCoin"] = ReceiveFriendCoin;
            handlers["refreshRecomFriend"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "RecomFriendList", Arr(RecommendFriends(h).Select(o => RecomJson(o, h)))) : Fail("角色未登录");
            handlers["getSimpleInfo"] = GetSimpleInfo;
            handlers["chooseTeammate"] = ChooseTeammate;
            // pvp
            SeedArenaGuards();
            handlers["enterPvp"] = EnterPvp;
            handlers["refreshBattleList"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "battleList", Arr(BattleList(h).Select(SimpleJson))) : Fail("角色未登录");
            handlers["chooseOpponent"] = ChooseOpponent;
            handlers["exceptionPvp"] = (s, d, p) => null;
            handlers["endPvp"] = EndPvp;
            handlers["getPvpRank"] = GetPvpRank;
            handlers["getBattleRecord"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "pvpRecord", Arr(h.PvpRecords.AsEnumerable().Reverse().Select(Copy))) : Fail("角色未登录");
            // adventure
            foreach (var e in new[] { "refreshAdvData", "singleThrow", "tenThrow", "specialThrow", "useRecoverItem", "recoverThrowTime", "wishDragon" })
                handlers[e] = AdventureEvent;
            // cards, vip, orders, announcement, misc
            handlers["receiveMonthCard"] = (s, d, p) => Fail("您还不是月卡用户");   // billing answers unpaid: no card bought
            handlers["receiveUltraCard"] = (s, d, p) => Fail("您还不是至尊卡用户");
            handlers["vipValue"] = VipValue;
            handlers["getAnnouncement"] = (s, d, p) => { var an = Obj(); an["title"] = AnnouncementTitle; an["content"] = AnnouncementText; return With(Ok(), "announcement", an); };
            handlers["shakeHand"] = (s, d, p) => Ok(s.Hero != null && s.Hero.UUID == Str(d, "heroUUID"));
            handlers["upgradeHero"] = UpgradeHero;
            handlers["revivalHeroNew"] = RevivalHero;
            handlers["recordPetActivity"] = RecordPetActivity;
            handlers["getPetActivityRank"] = PetActivityRank;
            foreach (var e in new[] { "getOrderID", "getMiOrderID", "getIOSOrderID", "getQuickSDKOrderID", "getIxviVexOrderID", "getFanSDKOrderID", "getLinYouOrderID", "getYueWenOrderID", "getSamsungOrderID", "getSanxiangOrderID" })
                handlers[e] = GetOrderId;
            // No payment is ever confirmed: an order is never found paid ("buy" waits for a payment callback that never comes).
            foreach (var e in new[] { "queryOrder", "queryIOSOrder", "queryGooglePlayOrder" })
                handlers[e] = (s, d, p) => Fail("订单未支付");
            handlers["buy"] = (s, d, p) => { Console.WriteLine("   buy " + Str(d, "ProductId") + ": no paid order, no answer"); return null; };
            // guild
            handlers["createAGuild"] = CreateGuild;
            handlers["joinAGuild"] = JoinGuild;
            handlers["searchGuild"] = SearchGuild;
            handlers["getRecomGuildList"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "guildDataList", Arr(guilds.Values.Where(g => g.Members.Count < MaxMember(g)).OrderByDescending(GuildPower).Take(20).Select(GuildShow))) : Fail("角色未登录");
            handlers["exitGuild"] = ExitGuild;
            handlers["dissolveGuild"] = DissolveGuild;
            handlers["changeGuildSetting"] = ChangeGuildSetting;
            handlers["changeGuildLeader"] = (s, d, p) => GuildOrder(s, d, p, "changeGuildLeader");
            handlers["kickGuildMember"] = (s, d, p) => GuildOrder(s, d, p, "kickGuildMember");
            handlers["authorImprove"] = (s, d, p) => GuildOrder(s, d, p, "authorImprove");
            handlers["authorDemote"] = (s, d, p) => GuildOrder(s, d, p, "authorDemote");
            foreach (var e in new[] { "getMyGuildData", "getGuildMainDataWithoutMemberList", "initGuildMainDataWithoutMemberList", "getGuildMainData", "initGuildMainData", "getGuildDonateData", "initGuildDonateData",
                                      "getGuildTaskData", "initGuildTaskData", "getGuildBossData", "initGuildBossData", "getGuildTechData", "initGuildTechData" })
                handlers[e] = (s, d, p) => InGuild(s, d, out var h, out var g) ? With(Ok(), "guildData", GuildData(h, g)) : NotInGuild();
            handlers["getGuildGiftData"] = handlers["initGuildGiftData"] = (s, d, p) => InGuild(s, d, out var h, out var g) ? With(Ok(), "guildGiftData", GiftData(h, g)) : NotInGuild();
            handlers["getGuildMemberList"] = (s, d, p) => InGuild(s, d, out var h, out var g) ? With(Ok(), "guildMemberList", Arr(g.Members.Select(u => MemberJson(Heroes[u], g)))) : NotInGuild();
            handlers["guildDonate"] = GuildDonate;
            handlers["sendGeniusRequest"] = SendGeniusRequest;
            handlers["sendAGeniusFrag"] = SendGeniusFrag;
            handlers["learnGuildTech"] = LearnGuildTech;
            handlers["guildBossFightStart"] = (s, d, p) => BossStart(s, d, false);
            handlers["worldBossFightStart"] = (s, d, p) => BossStart(s, d, true);
            handlers["guildBossFightDamageData"] = (s, d, p) => BossDamage(s, d, p, false);
            handlers["worldBossFightDamageData"] = (s, d, p) => BossDamage(s, d, p, true);
            handlers["encourageGuildBossFight"] = (s, d, p) => Encourage(s, d, false);
            handlers["encourageWorldBossFight"] = (s, d, p) => Encourage(s, d, true);
            handlers["getGuildBossRankData"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "guildBossRankList", GuildRankList(g => g.BossDamage.Values.Sum())) : Fail("角色未登录");
            handlers["getGuildBossRankReward"] = GuildBossRankReward;
            handlers["getWorldBossModuleData"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "worldBossData", WorldBossData(h)) : Fail("角色未登录");
            handlers["getWorldBossRankData"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "worldBossRankData", Arr(Heroes.Values.Where(o => o.WorldBossDamage > 0).OrderByDescending(o => o.WorldBossDamage).Take(50).Select(AttenderJson))) : Fail("角色未登录");
            handlers["getWorldBossGuildRankData"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "worldBossGuildRankData", GuildRankList(g => g.WorldBossDamage.Values.Sum())) : Fail("角色未登录");
        }

        static JsonData With(JsonData d, string k, JsonData v) { d[k] = v; return d; }

        /// <summary>The session's hero, when the request names it (myUUID / HeroUUID / heroUUID) or names none.</summary>
        bool Me(Session s, JsonData d, out Hero h)
        {
            h = s.Hero;
            if (h == null) return false;
            var named = Str(d, "myUUID", Str(d, "heroUUID", ""));
            return named.Length == 0 || named == h.UUID;
        }

        void Push(List<Outgoing> push, Hero to, string eventName, JsonData data)
        {
            if (to.Online != null && !to.Online.Closed) push.Add(new Outgoing(to.Online, eventName, data));
        }

        // ---- mail ----

        public void SendMail(Hero to, string title, string text, string sender, JsonData rewards, List<Outgoing> push, string tag = "Normal")
        {
            to.Mails.Add(new Mail { Id = (nextMailId++).ToString(), Title = title, Text = text, Sender = sender, Tag = tag, SendTime = Now, Rewards = rewards ?? Arr() });
            if (push != null) Push(push, to, "newMail", Ok());
        }

        static JsonData Reward(string type, int id, int value) { var r = Obj(); r["Type"] = type; r["ID"] = id; r["Value"] = value; return r; }

        JsonData MailJson(Mail m)
        {
            var j = Obj();
            j["MailId"] = m.Id; j["MailTitle"] = m.Title; j["MailText"] = m.Text; j["SenderName"] = m.Sender;
            j["SendTime"] = DateText(m.SendTime); j["IsReceived"] = m.IsReceived; j["Tag"] = m.Tag;
            j["RewardInMailList"] = Copy(m.Rewards);
            return j;
        }

        JsonData ReceiveMail(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var m = h.Mails.FirstOrDefault(x => x.Id == Str(d, "mailId"));
            if (m == null) return Fail("邮件不存在");
            if (m.IsReceived) return Fail("邮件已领取");
            m.IsReceived = true;
            return With(Ok(), "mail", MailJson(m));
        }

        JsonData BatchReceive(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var list = h.Mails.Where(m => !m.IsReceived && m.Tag != "Purchase" && m.Tag != "Compensate").ToList();   // those two are claimed one by one
            var r = With(Ok(), "MailList", Arr(list.Select(MailJson)));
            list.ForEach(m => m.IsReceived = true);
            return r;
        }

        // ---- what other players see of a hero ----

        JsonData SimpleJson(Hero h)
        {
            var j = Obj();
            j["HeroUUID"] = h.UUID; j["Name"] = h.Name; j["HeroType"] = h.Type; j["Power"] = h.Power; j["CurLevel"] = h.Level;
            j["PvpRank"] = h.PvpRank; j["CardType"] = h.CardType; j["Privilege"] = h.Privilege; j["UpgradeLevel"] = h.UpgradeLevel;
            j["CurMaxStage"] = h.Saves.TryGetValue("heroCommonData", out var c) ? Int(c, "CurMaxStage") : 0;
            j["BonusScore"] = h.Saves.Values.Where(v => v.IsObject && v.ContainsKey("BonusScore")).Select(v => Int(v, "BonusScore")).FirstOrDefault();
            j["OfflineTime"] = Stamp(h.Online != null ? Now : h.LastTime);
            return j;
        }

        /// <summary>A hero's whole saved state for a fight against or beside him (opponent, teammate, profile).</summary>
        JsonData FullJson(Hero h)
        {
            var j = SimpleJson(h);
            foreach (var kv in h.Saves)
                if (kv.Value.IsObject)
                    foreach (var f in kv.Value.Keys)
                        if (!j.ContainsKey(f)) j[f] = Copy(kv.Value[f]);
            j["FashionData"] = h.Saves.TryGetValue("heroFashionData", out var fs) ? Str(fs, "WearFashionData", "[]") : "[]";
            j["HeroPetSlotData"] = h.Saves.TryGetValue("petSlot", out var ps) ? Str(ps, "PetSlotData", "[]") : "[]";
            if (!j.ContainsKey("GeniusData")) j["GeniusData"] = "[]";
            if (!j.ContainsKey("GeniusSlotData")) j["GeniusSlotData"] = "[]";
            var gd = Obj();
            gd["IsInGuild"] = h.Guild != null;
            gd["GuildIconID"] = h.Guild?.IconId ?? 0; gd["GuildLevel"] = h.Guild?.Level ?? 0; gd["GuildName"] = h.Guild?.Name ?? "";
            j["GuildData"] = gd;
            j["Strength"] = h.Strength; j["Agility"] = h.Agility; j["Intelligence"] = h.Intelligence;
            j["Spirit"] = h.Spirit; j["Stamina"] = h.Stamina; j["Luck"] = h.Luck;
            return j;
        }

        /// <summary>
        /// The snapshot a fight against or beside a hero is built from (InvadeHeroInfo.RefreshPVPData: opponent, teammate,
        /// invader): FullJson with GeniusData/SkillData as objects of their save's lists, AttriData, the worn equipment,
        /// refine, artifact, dungeon and jewel saves, the guild tech bonus the hero saved and his arena record.
        /// </summary>
        JsonData FightJson(Hero h)
        {
            var j = FullJson(h);
            JsonData Saved(string e) => h.Saves.TryGetValue(e, out var v) ? v : null;
            JsonData Part(string e, params string[] keys) { var o = Obj(); foreach (var k in keys) o[k] = Str(Saved(e), k, "[]"); return o; }
            JsonData List(string e) { var v = Saved(e); return v != null && v.IsArray ? Copy(v) : Arr(); }
            j["GeniusData"] = Part("heroGeniusData", "GeniusData", "GeniusSlotData");
            j["SkillData"] = Part("heroSkillData", "SkillData", "SkillSlotData");
            var attri = Obj();
            foreach (var k in new[] { "Strength", "Agility", "Intelligence", "Spirit", "Stamina", "Luck" }) attri[k] = Dbl(Saved("heroAttriData"), k);
            j["AttriData"] = attri;
            j["EquipData"] = Str(Saved("heroEquipData"), "WearEquipData", "[]");
            j["JewelData"] = Str(Saved("saveAllJewelData"), "EquipedJewelData", "[]");
            j["RefineData"] = List("heroRefineData");
            j["ArtifactData"] = List("heroArtifactData");
            j["HeroDungeonData"] = List("heroDungeonData");
            j["GuildData"]["HPbonusValue"] = h.Guild == null ? 0 : Dbl(Saved("saveTechBonus"), "HPBonus");
            j["GuildData"]["DMGbonusValue"] = h.Guild == null ? 0 : Dbl(Saved("saveTechBonus"), "DMGBonus");
            j["BonusScore"] = Bonus(h);
            j["WinCount"] = h.PvpWins; j["LoseCount"] = h.PvpLosses;
            return j;
        }

        JsonData AttenderJson(Hero h)
        {
            var j = SimpleJson(h);
            j["WorldBossDamage"] = (long)h.WorldBossDamage;
            j["GuildName"] = h.Guild?.Name ?? "";
            return j;
        }

        // ---- friends ----

        FriendLink Link(Hero a, Hero b) => a.Friends.TryGetValue(b.UUID, out var l) ? l : null;

        // ReceiveState as sent: 0 nothing to receive, 1 a coin is waiting, 2 received today.
        JsonData FriendJson(Hero f, Hero viewer)
        {
            var j = SimpleJson(f);
            var l = Link(viewer, f) ?? new FriendLink();
            j["Likability"] = l.Likability;
            j["IsSendToday"] = l.SentDay == Today;
            j["ReceiveState"] = l.CoinWaiting ? 1 : l.ReceivedDay == Today ? 2 : 0;
            return j;
        }

        JsonData RequestJson(FriendRequest q)
        {
            var j = SimpleJson(Heroes[q.From]);
            j["RequestId"] = q.Id;
            return j;
        }

        JsonData RecomJson(Hero o, Hero viewer)
        {
            var j = SimpleJson(o);
            j["isApply"] = o.Requests.Any(q => q.From == viewer.UUID);
            return j;
        }

        IEnumerable<Hero> RecommendFriends(Hero h) =>
            Heroes.Values.Where(o => o != h && o.DistrictId == h.DistrictId && !h.Friends.ContainsKey(o.UUID) && !h.BlackList.Contains(o.UUID))
                  .OrderBy(o => o.Online == null).ThenBy(o => Math.Abs(o.Level - h.Level)).Take(10);

        JsonData SearchFriend(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var key = Str(d, "HeroUUID");
            var o = Heroes.TryGetValue(key, out var byId) ? byId : Heroes.Values.FirstOrDefault(x => x.Name == key);
            if (o == null || o == h) return Fail("未找到该玩家");
            var r = RecomJson(o, h);
            r["isSuccess"] = true;
            return r;
        }

        static List<string> UuidList(JsonData d, string key)
        {
            var l = new List<string>();
            if (d.IsObject && d.ContainsKey(key) && d[key] != null && d[key].IsArray)
                for (int i = 0; i < d[key].Count; i++) l.Add(d[key][i].IsObject ? Str(d[key][i], "HeroUUID") : (string)d[key][i]);
            return l;
        }

        static JsonData UuidArr(IEnumerable<string> ids) => Arr(ids.Select(u => { var o = Obj(); o["HeroUUID"] = u; return o; }));

        JsonData SendFriendRequest(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var sent = new List<string>();
            foreach (var u in UuidList(d, "heroUUIDList"))
            {
                if (!Heroes.TryGetValue(u, out var o) || o == h || h.Friends.ContainsKey(u) || o.BlackList.Contains(h.UUID)) continue;
                if (o.Requests.All(q => q.From != h.UUID))
                {
                    var q = new FriendRequest { Id = (nextRequestId++).ToString(), From = h.UUID, Time = Now };
                    o.Requests.Add(q);
                    Push(p, o, "newFriendRequest", RequestJson(q));
                }
                sent.Add(u);
            }
            if (sent.Count == 0) return Fail("无法向该玩家发送好友请求");
            return With(Ok(), "HeroUUIDList", UuidArr(sent));
        }

        JsonData AddFriend(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var q = h.Requests.FirstOrDefault(x => x.Id == Str(d, "friendRequestId"));
            if (q == null || !Heroes.TryGetValue(q.From, out var o)) return Fail("好友请求已失效");
            h.Requests.Remove(q);
            o.Requests.RemoveAll(x => x.From == h.UUID);
            if (h.Friends.Count >= 50) return Fail("好友数量已达上限");
            h.Friends[o.UUID] = new FriendLink();
            o.Friends[h.UUID] = new FriendLink();
            Push(p, o, "newFriend", FriendJson(h, o));
            var r = FriendJson(o, h);
            r["isSuccess"] = true;
            r["friendRequestId"] = q.Id;
            return r;
        }

        JsonData IgnoreFriend(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var id = Str(d, "friendRequestId");
            h.Requests.RemoveAll(x => x.Id == id);
            return With(Ok(), "friendRequestId", id);
        }

        JsonData DeleteFriend(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var ids = UuidList(d, "heroUUIDList").Where(h.Friends.ContainsKey).ToList();
            foreach (var u in ids)
            {
                h.Friends.Remove(u);
                if (Heroes.TryGetValue(u, out var o)) o.Friends.Remove(h.UUID);
            }
            return With(Ok(), "HeroUUIDList", UuidArr(ids));
        }

        JsonData SendFriendCoin(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!Heroes.TryGetValue(Str(d, "HeroUUID"), out var o) || !h.Friends.ContainsKey(o.UUID)) return Fail("对方不是你的好友");
            var mine = h.Friends[o.UUID];
            if (mine.SentDay == Today) return Fail("今天已经赠送过了");
            mine.SentDay = Today;
            mine.Likability++;
            var theirs = o.Friends[h.UUID];
            theirs.Likability = mine.Likability;
            theirs.CoinWaiting = true;
            var r = Ok();
            r["HeroUUID"] = o.UUID;
            r["Likability"] = mine.Likability;
            return r;
        }

        JsonData ReceiveFriendCoin(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!Heroes.TryGetValue(Str(d, "HeroUUID"), out var o) || !h.Friends.TryGetValue(o.UUID, out var l)) return Fail("对方不是你的好友");
            if (!l.CoinWaiting) return Fail("没有可领取的友情币");
            l.CoinWaiting = false;
            l.ReceivedDay = Today;
            return With(Ok(), "HeroUUID", o.UUID);
        }

        JsonData GetSimpleInfo(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!Heroes.TryGetValue(Str(d, "HeroUUID"), out var o)) return Fail("未找到该玩家");
            var info = FullJson(o);
            info["IsRankData"] = Int(d, "IsRankData");
            var r = With(Ok(), "simpleInfo", info);
            r["IsRankData"] = Int(d, "IsRankData");
            return r;
        }

        JsonData ChooseTeammate(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!Heroes.TryGetValue(Str(d, "teammateUUID"), out var o) || o == h) return Fail("未找到该玩家");
            return With(Ok(), "teammate", FightJson(o));
        }

        // ---- pvp: a rank ladder over all heroes, a win over a better-ranked hero swaps the ranks ----

        IEnumerable<Hero> Ladder => Heroes.Values.Concat(arenaGuards.Values).OrderBy(x => x.PvpRank);

        // The ladder's first places are held by guards (NPCs: the client marks UUIDs shorter than 7
        // characters) until players beat them; a new hero starts below them.
        readonly Dictionary<string, Hero> arenaGuards = new Dictionary<string, Hero>();
        static readonly string[] GuardNames = { "铁壁", "疾风", "烈焰", "寒霜", "雷鸣", "暗影", "圣光", "巨岩", "飞羽", "孤狼" };

        void SeedArenaGuards()
        {
            var npc = new Account { UserId = "npc" };
            for (int i = 1; i <= GuardNames.Length; i++)
            {
                var g = new Hero
                {
                    UUID = "npc" + i, Name = "守卫·" + GuardNames[i - 1], Type = HeroTypes[i % HeroTypes.Length], Owner = npc,
                    Level = 12 - i, Power = 60 * (12 - i), Created = Now, LastTime = Now, LastDaily = Today,
                };
                g.PvpRank = g.TopPvpRank = i;
                var attri = Obj();   // the snapshot a fight against him is built from: weaker further down the ladder
                foreach (var k in new[] { "Strength", "Agility", "Intelligence", "Spirit", "Stamina", "Luck" }) attri[k] = 1.5 * (12 - i);
                g.Saves["heroAttriData"] = attri;
                arenaGuards[g.UUID] = g;
            }
        }

        Hero ArenaHero(string uuid) => Heroes.TryGetValue(uuid, out var h) ? h : arenaGuards.TryGetValue(uuid ?? "", out var g) ? g : null;

        List<Hero> BattleList(Hero h)
        {
            var above = Ladder.Where(o => o != h && o.PvpRank < h.PvpRank).Reverse().Take(5).ToList();
            if (above.Count < 3) above.AddRange(Ladder.Where(o => o != h && o.PvpRank > h.PvpRank).Take(3 - above.Count));
            return above;
        }

        static int RankDiamond(int rank) => Math.Max(10, 300 - rank * 2);
        static int RankHonour(int rank) => Math.Max(20, 1000 - rank * 5);

        JsonData EnterPvp(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var r = Ok();
            var dr = Obj(); dr["rewardDiamond"] = RankDiamond(h.PvpRank); dr["rewardHonour"] = RankHonour(h.PvpRank);
            r["dailyReward"] = dr;
            r["rewardDiamond"] = dr["rewardDiamond"]; r["rewardHonour"] = dr["rewardHonour"];
            r["currentPvpRank"] = h.PvpRank;
            r["topPvpRank"] = h.TopPvpRank;
            r["battleList"] = Arr(BattleList(h).Select(SimpleJson));
            return r;
        }

        JsonData ChooseOpponent(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var o = ArenaHero(Str(d, "opponentUUID"));
            if (o == null || o == h) return Fail("对手不存在");
            h.PvpBattleList = new List<string> { o.UUID };
            return With(Ok(), "opponent", FightJson(o));
        }

        JsonData EndPvp(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var o = ArenaHero(Str(d, "opponentUUID"));
            if (o == null || !h.PvpBattleList.Contains(o.UUID)) return Fail("对战已失效");
            h.PvpBattleList.Clear();
            bool win = Bool(d, "isWin");
            if (win) h.PvpWins++; else h.PvpLosses++;
            if (win) o.PvpLosses++; else o.PvpWins++;
            h.PvpDamage += Math.Max(0, Int(d, "PvpAccount"));
            int oldRank = h.PvpRank, oppOld = o.PvpRank, oldTop = h.TopPvpRank, topDiamond = 0;
            if (win && o.PvpRank < h.PvpRank) { (h.PvpRank, o.PvpRank) = (o.PvpRank, h.PvpRank); }
            if (h.PvpRank < h.TopPvpRank)
            {
                topDiamond = (oldTop - h.PvpRank) * 5;
                h.TopPvpRank = h.PvpRank;
                SendMail(h, "竞技场最高排名奖励", "你的竞技场最高排名提升到第" + h.PvpRank + "名。", "竞技场", Arr(new[] { Reward("Diamond", 0, topDiamond) }), p, "Normal");
            }
            AddRecord(h, o, win, oldRank - h.PvpRank);
            AddRecord(o, h, !win, oppOld - o.PvpRank);
            var r = Ok();
            r["currentRank"] = h.PvpRank;
            r["isWin"] = win;
            r["rewardDiamond"] = RankDiamond(h.PvpRank);
            r["rewardHonour"] = RankHonour(h.PvpRank);
            r["topRankDiamond"] = topDiamond;
            return r;
        }

        void AddRecord(Hero h, Hero other, bool win, int delta)
        {
            var j = SimpleJson(other);
            j["IsWin"] = win;
            j["PvpMeetTime"] = DateText(Now);
            j["RankDelta"] = delta;
            h.PvpRecords.Add(j);
            if (h.PvpRecords.Count > 20) h.PvpRecords.RemoveAt(0);
        }

        JsonData GetPvpRank(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) && Str(d, "HeroUUID") != s.Hero?.UUID) return Fail("角色未登录");
            var r = Ok();
            r["myRank"] = h.PvpRank;
            r["pvpRank"] = Arr(Ladder.Take(50).Select(SimpleJson));
            return r;
        }

        // ---- adventure throws: MaxThrow at most, one back every ThrowRecoverSeconds ----

        JsonData AdventureJson(Hero h)
        {
            var a = RecoverThrows(h);
            var j = Obj();
            j["leftThrowTime"] = a.LeftThrowTime;
            j["timeToNextRecover"] = TimeToNext(a);
            j["nextRecoverCost"] = RecoverCost(a);
            j["dragonBallNum"] = a.DragonBallNum;
            j["recoverTimeToday"] = a.RecoverTimeToday;
            j["throwTimeToday"] = a.ThrowTimeToday;
            return j;
        }

        Adventure RecoverThrows(Hero h)
        {
            var a = h.Adv;
            if (a.LeftThrowTime >= MaxThrow) { a.LastRecover = Now; return a; }
            while (a.LeftThrowTime < MaxThrow && (Now - a.LastRecover).TotalSeconds >= ThrowRecoverSeconds)
            {
                a.LeftThrowTime++;
                a.LastRecover = a.LastRecover.AddSeconds(ThrowRecoverSeconds);
            }
            if (a.LeftThrowTime >= MaxThrow) a.LastRecover = Now;
            return a;
        }

        static int TimeToNext(Adventure a) => a.LeftThrowTime >= MaxThrow ? 0 : Math.Max(0, ThrowRecoverSeconds - (int)(Now - a.LastRecover).TotalSeconds);
        static int RecoverCost(Adventure a) => 50 * (a.RecoverTimeToday + 1);

        JsonData AdventureEvent(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var a = RecoverThrows(h);
            var r = Ok();
            switch (CurrentEvent)
            {
                case "singleThrow":
                    if (a.LeftThrowTime < 1) return Fail("骰子次数不足");
                    if (a.LeftThrowTime >= MaxThrow) a.LastRecover = Now;
                    a.LeftThrowTime--; a.ThrowTimeToday++;
                    break;
                case "tenThrow":
                    {
                        int n = Math.Min(Math.Min(10, Math.Max(1, Int(d, "throwTime", 10))), a.LeftThrowTime);
                        if (n < 1) return Fail("骰子次数不足");
                        if (a.LeftThrowTime >= MaxThrow) a.LastRecover = Now;
                        a.LeftThrowTime -= n; a.ThrowTimeToday += n;
                        r["throwTime"] = n;
                        break;
                    }
                case "specialThrow":
                    {
                        int n = Int(d, "throwNum", 1);
                        if (n < 1 || n > 6) return Fail("点数错误");
                        a.ThrowTimeToday++;
                        r["throwNum"] = n;
                        break;
                    }
                case "useRecoverItem":
                    a.LeftThrowTime = Math.Min(MaxThrow * 2, a.LeftThrowTime + 5);
                    break;
                case "recoverThrowTime":
                    r["costDiamond"] = RecoverCost(a);
                    a.RecoverTimeToday++;
                    a.LeftThrowTime = Math.Max(a.LeftThrowTime, MaxThrow);
                    a.LastRecover = Now;
                    r["nextRecoverCost"] = RecoverCost(a);
                    r["recoverTimeToday"] = a.RecoverTimeToday;
                    break;
                case "wishDragon":
                    a.DragonBallNum = 0;
                    break;
            }
            r["leftThrowTime"] = a.LeftThrowTime;
            r["timeToNextRecover"] = TimeToNext(a);
            r["throwTimeToday"] = a.ThrowTimeToday;
            return r;
        }

        // ---- vip, upgrade, pet activity, orders ----

        JsonData PrivilegeInfo(Hero h)
        {
            vipMoney.TryGetValue(h.UUID, out var money);
            h.Privilege = VipThresholds.Count(t => money >= t);
            var pi = Obj(); pi["UserPrivilege"] = h.Privilege; pi["UserMoney"] = money;
            return pi;
        }

        JsonData VipValue(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            int v = Int(d, "vipValue");
            if (v <= 0) return Fail("数值错误");
            vipMoney[h.UUID] = (vipMoney.TryGetValue(h.UUID, out var m) ? m : 0) + v;
            return With(Ok(), "privilegeInfo", PrivilegeInfo(h));
        }

        JsonData UpgradeHero(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var ud = Obj(); ud["UpgradeData"] = Copy(d["UpgradeData"]); h.Saves["upgradeData"] = ud;
            if (d.ContainsKey("GameStatisticData")) { var gs = Obj(); gs["GameStatisticData"] = Copy(d["GameStatisticData"]); h.Saves["gameStatisticData"] = gs; }
            try { h.UpgradeLevel = Int(JsonMapper.ToObject(Str(d, "UpgradeData", "{}")), "currentLevel", h.UpgradeLevel + 1); } catch (JsonException) { h.UpgradeLevel++; }
            return Ok();
        }

        JsonData RevivalHero(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            // The snapshot replaces the stored modules it names; the client then logs out and selects again.
            foreach (var k in d.Keys)
                if (k != "HeroUUID") { var o = Obj(); o[k] = Copy(d[k]); foreach (var e in h.Saves.Where(kv => kv.Value.IsObject && kv.Value.ContainsKey(k)).Select(kv => kv.Key).ToList()) h.Saves[e][k] = Copy(d[k]); }
            h.IsRevival = true;
            return Ok();
        }

        JsonData RecordPetActivity(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            int version = Int(d, "ActivityVersion");
            if (version != h.PetActivityVersion) { h.PetActivityVersion = version; h.PetScore = 0; }
            if (Int(d, "BeforeScore") != h.PetScore) Console.WriteLine("   recordPetActivity: score " + Int(d, "BeforeScore") + " != stored " + h.PetScore);
            h.PetScore = Int(d, "AfterScore");
            return Ok();
        }

        int PetRank(Hero h) => h.PetScore <= 0 ? 0 : 1 + Heroes.Values.Count(o => o.PetActivityVersion == h.PetActivityVersion && o.PetScore > h.PetScore);

        JsonData PetActivityRank(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var list = Heroes.Values.Where(o => o.PetScore > 0 && o.PetActivityVersion == h.PetActivityVersion).OrderByDescending(o => o.PetScore).Take(50).ToList();
            var r = Ok();
            r["myRank"] = PetRank(h);
            r["pvpRank"] = Arr(list.Select((o, i) => { var j = Obj(); j["HeroUUID"] = o.UUID; j["Name"] = o.Name; j["Score"] = o.PetScore; j["CurrentRank"] = i + 1; return j; }));
            return r;
        }

        JsonData GetOrderId(Session s, JsonData d, List<Outgoing> p)
        {
            if (s.Hero == null) return Fail("角色未登录");
            var r = Copy(d);
            r["isSuccess"] = true;
            r["orderID"] = "LOCAL" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + (nextOrderId++).ToString("D4");
            r["notifyUrl"] = "http://127.0.0.1:" + Program.Port + "/pay/notify";
            r["gameID"] = "1";
            if (!r.ContainsKey("data")) r["data"] = r["orderID"];
            return r;
        }

        // ---- guilds ----

        static int NeedExp(Guild g) => 1000 * g.Level;
        static int MaxMember(Guild g) => 20 + 2 * (g.Level - 1);
        long GuildPower(Guild g) => g.Members.Where(Heroes.ContainsKey).Sum(u => (long)Heroes[u].Power);
        int GuildRank(Guild g) => 1 + guilds.Values.Count(o => GuildPower(o) > GuildPower(g));
        JsonData NotInGuild() { var f = Fail("你还没有加入帮会"); return f; }

        bool InGuild(Session s, JsonData d, out Hero h, out Guild g)
        {
            g = null;
            if (!Me(s, d, out h)) return false;
            g = h.Guild;
            return g != null;
        }

        JsonData GuildShow(Guild g)
        {
            var j = Obj();
            j["guildName"] = g.Name; j["guildIconID"] = g.IconId; j["guildLevel"] = g.Level; j["guildRank"] = GuildRank(g);
            j["guildTotalPower"] = GuildPower(g); j["entryPower"] = g.EntryPower; j["curMember"] = g.Members.Count;
            j["entryTerm"] = g.EntryTerm; j["curMaxMember"] = MaxMember(g); j["guildID"] = g.Id;
            return j;
        }

        JsonData GuildSimple(Hero h)
        {
            var g = h.Guild;
            var j = Obj();
            j["isInGuild"] = g != null;
            j["iconID"] = g?.IconId ?? 0; j["guildName"] = g?.Name ?? ""; j["GuildLevel"] = g?.Level ?? 0;
            j["HPLevel"] = h.HPLevel; j["DMGLevel"] = h.DMGLevel;
            j["remainDonateChance"] = h.RemainDonateChance; j["myDonateLevelToday"] = h.MyDonateLevelToday;
            return j;
        }

        /// <summary>GUILD_MAIN plus the donate, gift, boss and tech parts (getMyGuildData reads them all).</summary>
        JsonData GuildData(Hero h, Guild g)
        {
            var j = Obj();
            j["isInGuild"] = true;
            j["guildID"] = g.Id; j["guildName"] = g.Name; j["guildLevel"] = g.Level;
            j["curExp"] = g.Exp; j["needExp"] = NeedExp(g);
            j["curMember"] = g.Members.Count; j["curMaxMember"] = MaxMember(g);
            j["entryPower"] = g.EntryPower; j["entryTerm"] = g.EntryTerm; j["guildDes"] = g.Des; j["guildIconID"] = g.IconId;
            j["guildRank"] = GuildRank(g); j["guildTotalPower"] = GuildPower(g);
            j["leaderName"] = Heroes[g.Members[0]].Name;
            j["guildAuthor"] = g.Author[h.UUID];
            j["guildLogList"] = Arr(g.Logs.AsEnumerable().Reverse().Take(30).Select(l => { var o = Obj(); o["name"] = l.name; o["action"] = l.action; return o; }));
            j["guildShowData"] = GuildShow(g);
            j["remainDonateChance"] = h.RemainDonateChance;
            j["myDonateLevelToday"] = h.MyDonateLevelToday;
            j["guildDonateLogList"] = Arr(g.DonateLogs.AsEnumerable().Reverse().Take(30).Select(l => { var o = Obj(); o["name"] = l.name; o["level"] = l.level; return o; }));
            j["guildGiftData"] = GiftData(h, g);
            j["guildBossData"] = GuildBossData(h, g);
            j["HPLevel"] = h.HPLevel; j["DMGLevel"] = h.DMGLevel;
            return j;
        }

        JsonData MemberJson(Hero m, Guild g)
        {
            var j = Obj();
            j["HeroUUID"] = m.UUID; j["UserHeroName"] = m.Name; j["HeroType"] = m.Type; j["MemberAuthor"] = g.Author[m.UUID];
            j["CurLevel"] = m.Level; j["TotalLevel"] = m.UpgradeLevel; j["FightPower"] = m.Power; j["UpgradeLevel"] = m.UpgradeLevel;
            j["OffLineTime"] = Stamp(m.Online != null ? Now : m.LastTime); j["GuildBossDamage"] = (long)(g.BossDamage.TryGetValue(m.UUID, out var dm) ? dm : 0);
            j["Privilege"] = m.Privilege;
            return j;
        }

        void Join(Hero h, Guild g, string author)
        {
            g.Members.Add(h.UUID);
            g.Author[h.UUID] = author;
            g.Logs.Add((h.Name, author == "Leader" ? "Create" : "Join"));
            h.Guild = g;
        }

        void Leave(Hero h, string action, List<Outgoing> p)
        {
            var g = h.Guild;
            if (g == null) return;
            bool wasLeader = g.Members[0] == h.UUID;
            g.Members.Remove(h.UUID);
            g.Author.Remove(h.UUID);
            g.Requests.RemoveAll(r => r.Member == h.UUID);
            g.Logs.Add((h.Name, action));
            h.Guild = null;
            if (action == "Exit") leftGuildAt[h.UUID] = Now;   // a member who leaves waits before joining or founding again
            if (g.Members.Count == 0) { guilds.Remove(g.Id); return; }
            if (wasLeader)
            {
                // the vice leader with the most power, else the strongest member, takes over
                var next = g.Members.Select(u => Heroes[u]).OrderByDescending(m => g.Author[m.UUID] == "ViceLeader").ThenByDescending(m => m.Power).First();
                g.Members.Remove(next.UUID); g.Members.Insert(0, next.UUID);
                g.Author[next.UUID] = "Leader";
                Push(p, next, "becomeGuildLeader", With(Ok(), "guildData", GuildData(next, g)));
            }
        }

        JsonData CreateGuild(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var name = Str(d, "guildName").Trim();
            JsonData Code(int c, string e) { var f = Fail(e); f["errorCode"] = c; return f; }
            if (h.Guild != null) return Code(0, "你已经在帮会中");
            if (name.Length == 0) return Code(0, "帮会名不能为空");
            if (guilds.Values.Any(g => g.Name == name)) return Code(1, "该帮会名已经使用");
            if (leftGuildAt.TryGetValue(h.UUID, out var t) && (Now - t).TotalHours < 1) return Code(2, "你在短期内刚刚离开了一个帮会");
            var gd = new Guild { Id = nextGuildId++, Name = name, Des = Str(d, "guildDes"), IconId = Int(d, "badgeID"), EntryTerm = Str(d, "entryMode", "NoNeed"), EntryPower = Int(d, "needPower") };
            gd.BossHp = GuildBossIds.ToDictionary(i => i, i => BossTotal(i));
            guilds[gd.Id] = gd;
            Join(h, gd, "Leader");
            return With(Ok(), "guildData", GuildData(h, gd));
        }

        static double BossTotal(int id) => 1000000.0 * id;

        JsonData JoinGuild(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (h.Guild != null) return Fail("你已经在帮会中");
            if (!guilds.TryGetValue(Int(d, "targetGuildID"), out var g)) return Fail("帮会不存在");
            if (leftGuildAt.TryGetValue(h.UUID, out var t) && (Now - t).TotalHours < 1) return Fail("你在短期内刚刚离开了一个帮会，暂时无法加入");
            if (g.Members.Count >= MaxMember(g)) return Fail("该帮会人数已满");
            if (g.EntryTerm == "ReceiveNone") return Fail("该帮会暂不接受新成员");
            if (g.EntryTerm == "NeedPower" && h.Power < g.EntryPower) return Fail("战斗力未达到入会要求");
            Join(h, g, "Member");
            return With(Ok(), "guildData", GuildData(h, g));
        }

        JsonData SearchGuild(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) { var f = Fail("角色未登录"); f["errorCode"] = 0; return f; }
            var key = Str(d, "searchString").Trim();
            var found = guilds.Values.Where(g => g.Name.Contains(key) || g.Id.ToString() == key).OrderByDescending(GuildPower).Take(20).ToList();
            if (found.Count == 0) { var f = Fail("未找到帮会"); f["errorCode"] = 1; return f; }
            return With(Ok(), "guildDataList", Arr(found.Select(GuildShow)));
        }

        JsonData ExitGuild(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            Leave(h, "Exit", p);
            return Ok();
        }

        JsonData DissolveGuild(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            if (g.Author[h.UUID] != "Leader" || Int(d, "guildID", g.Id) != g.Id) return Fail("只有会长可以解散帮会");
            foreach (var u in g.Members.ToList())
            {
                var m = Heroes[u];
                m.Guild = null;
                if (m == h) continue;
                Push(p, m, "kickedFromGuild", Ok());
                SendMail(m, "帮会解散", "你所在的帮会【" + g.Name + "】已被会长解散。", "帮会", null, p);
            }
            guilds.Remove(g.Id);
            return Ok();
        }

        JsonData ChangeGuildSetting(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            if (g.Author[h.UUID] == "Member") return Fail("权限不足");
            g.IconId = Int(d, "badgeID", g.IconId);
            g.EntryTerm = Str(d, "entryMode", g.EntryTerm);
            g.EntryPower = Int(d, "needPower", g.EntryPower);
            g.Des = Str(d, "guildDes", g.Des);
            return With(Ok(), "guildData", GuildData(h, g));
        }

        JsonData GuildOrder(Session s, JsonData d, List<Outgoing> p, string order)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            var u = Str(d, "memberUUID");
            if (u == h.UUID || !g.Members.Contains(u)) return Fail("该成员不在帮会中");
            var m = Heroes[u];
            string mine = g.Author[h.UUID], theirs = g.Author[u];
            switch (order)
            {
                case "changeGuildLeader":
                    if (mine != "Leader") return Fail("只有会长可以移交会长");
                    g.Members.Remove(u); g.Members.Insert(0, u);
                    g.Author[u] = "Leader"; g.Author[h.UUID] = "Member";
                    Push(p, m, "becomeGuildLeader", With(Ok(), "guildData", GuildData(m, g)));
                    break;
                case "kickGuildMember":
                    if (mine == "Member" || theirs == "Leader" || (mine == "ViceLeader" && theirs == "ViceLeader")) return Fail("权限不足");
                    g.Members.Remove(u); g.Author.Remove(u); g.Requests.RemoveAll(r => r.Member == u);
                    g.Logs.Add((m.Name, "Kicked"));
                    m.Guild = null;
                    Push(p, m, "kickedFromGuild", Ok());
                    break;
                case "authorImprove":
                    if (mine != "Leader" || theirs != "Member") return Fail("权限不足");
                    if (g.Author.Values.Count(a => a == "ViceLeader") >= 2) return Fail("副会长人数已满");
                    g.Author[u] = "ViceLeader";
                    g.Logs.Add((m.Name, "Promoted"));
                    Push(p, m, "authorImproved", With(Ok(), "guildData", GuildData(m, g)));
                    break;
                case "authorDemote":
                    if (mine != "Leader" || theirs != "ViceLeader") return Fail("权限不足");
                    g.Author[u] = "Member";
                    g.Logs.Add((m.Name, "Demoted"));
                    Push(p, m, "authorDemoted", With(Ok(), "guildData", GuildData(m, g)));
                    break;
            }
            return With(Ok(), "guildData", GuildData(h, g));
        }

        JsonData GuildDonate(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            if (h.RemainDonateChance <= 0) { var f = Fail("今日已经进行过捐献"); f["errorCode"] = 1; return f; }
            h.RemainDonateChance--;
            int lvl = Int(d, "donateLvl", 1);
            h.MyDonateLevelToday = Math.Max(h.MyDonateLevelToday, lvl);
            g.Exp += Math.Max(0, Int(d, "getExp"));
            while (g.Exp >= NeedExp(g) && g.Level < 10) { g.Exp -= NeedExp(g); g.Level++; }
            g.DonateLogs.Add((h.Name, lvl));
            return Ok();
        }

        JsonData GiftData(Hero h, Guild g)
        {
            var j = Obj();
            // one request a day (GuildGiftWindow: "今日剩余请求次数: n/1")
            j["chanceRemain"] = g.Requests.Any(r => r.Member == h.UUID && r.Day == Today) ? 0 : 1;
            j["guildRequestList"] = Arr(g.Requests.Where(r => Heroes.ContainsKey(r.Member)).Select(r =>
            {
                var o = Obj();
                o["requestID"] = r.Id; o["geniusID"] = r.GeniusId; o["curNumber"] = r.Cur; o["totalNumber"] = r.Total;
                o["memberName"] = Heroes[r.Member].Name; o["memberUUID"] = r.Member;
                o["mySendCount"] = r.Senders.TryGetValue(h.UUID, out var c) ? c : 0;
                return o;
            }));
            return j;
        }

        JsonData SendGeniusRequest(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            if (g.Requests.Any(r => r.Member == h.UUID && r.Day == Today)) return Fail("你今天的请求机会已经用尽");
            if (g.Requests.Any(r => r.Member == h.UUID && r.Cur < r.Total)) return Fail("你已有一个未完成的请求");
            g.Requests.RemoveAll(r => r.Member == h.UUID);
            g.Requests.Add(new GiftRequest { Id = nextGiftId++, GeniusId = Int(d, "geniusID"), Total = Math.Max(1, Int(d, "totalNeed", 1)), Member = h.UUID, Day = Today });
            return Ok();
        }

        JsonData SendGeniusFrag(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            var r = g.Requests.FirstOrDefault(x => x.Id == Int(d, "requestID") && x.Member == Str(d, "memberUUID"));
            if (r == null || !Heroes.ContainsKey(r.Member)) return Fail("该请求已失效");
            if (r.Member == h.UUID) return Fail("不能向自己捐赠");
            if (r.Cur >= r.Total) return Fail("该请求已完成");
            if (h.GuildGiftSendCount >= 5) return Fail("今日捐赠次数已用完");
            int mine = r.Senders.TryGetValue(h.UUID, out var c) ? c : 0;
            if (mine >= Int(d, "upperLimit", int.MaxValue)) return Fail("已达到对该请求的捐赠上限");
            r.Senders[h.UUID] = mine + 1;
            r.Cur++;
            h.GuildGiftSendCount++;
            var to = Heroes[r.Member];
            SendMail(to, "帮会捐赠", h.Name + "向你捐赠了天赋碎片。", h.Name, Arr(new[] { Reward("GeniusFrag", r.GeniusId, 1) }), p);
            return With(Ok(), "sendGeniusID", r.GeniusId);
        }

        JsonData LearnGuildTech(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            int level = Int(d, "level");
            if (level > g.Level) return Fail("帮会等级不足");
            if (Str(d, "type").IndexOf("HP", StringComparison.OrdinalIgnoreCase) >= 0) h.HPLevel = Math.Max(h.HPLevel, level);
            else h.DMGLevel = Math.Max(h.DMGLevel, level);
            return Ok();
        }

        // ---- world boss (one for all) and guild boss (per guild) ----

        JsonData GuildBossData(Hero h, Guild g)
        {
            var j = Obj();
            j["myGuildTotalDMG"] = (long)g.BossDamage.Values.Sum();
            j["chanceRemain"] = h.GuildBossChance;
            j["myTotalDMG"] = (long)(g.BossDamage.TryGetValue(h.UUID, out var dm) ? dm : 0);
            j["encourageCount"] = h.GuildBossEncourage;
            j["fightAvailable"] = h.GuildBossChance > 0 && g.BossHp.Values.Any(v => v > 0);
            j["guildBossSimpleDataList"] = Arr(GuildBossIds.Select(i =>
            {
                var o = Obj(); var hp = g.BossHp.TryGetValue(i, out var v) ? v : BossTotal(i);
                o["bossID"] = i; o["hpRemain"] = (long)hp; o["isDefeated"] = hp <= 0; o["totalHP"] = (long)BossTotal(i);
                return o;
            }));
            return j;
        }

        JsonData WorldBossData(Hero h)
        {
            var j = Obj();
            var ranked = Heroes.Values.Where(o => o.WorldBossDamage > 0).OrderByDescending(o => o.WorldBossDamage).ToList();
            var granked = guilds.Values.Where(g => g.WorldBossDamage.Count > 0).OrderByDescending(g => g.WorldBossDamage.Values.Sum()).ToList();
            j["isFightAvailable"] = h.WorldBossChance > 0 && WorldBossHp > 0;
            j["myGuildTotalDMG"] = (long)(h.Guild?.WorldBossDamage.Values.Sum() ?? 0);
            j["chanceRemain"] = h.WorldBossChance;
            j["myTotalDMG"] = (long)h.WorldBossDamage;
            j["encourageCount"] = h.WorldBossEncourage;
            j["myGuildRank"] = h.Guild == null ? 0 : granked.IndexOf(h.Guild) + 1;
            j["myRank"] = ranked.IndexOf(h) + 1;
            var b = Obj();
            b["bossType"] = WorldBossType; b["bossID"] = WorldBossId; b["hpRemain"] = (long)Math.Max(0, WorldBossHp); b["totalHP"] = (long)WorldBossTotalHp;
            j["curWorldBossInfo"] = b;
            return j;
        }

        JsonData GuildRankList(Func<Guild, double> damage)
        {
            return Arr(guilds.Values.Where(g => damage(g) > 0).OrderByDescending(damage).Take(50).Select((g, i) =>
            {
                var o = Obj();
                o["iconID"] = g.IconId; o["rank"] = i + 1; o["name"] = g.Name; o["level"] = g.Level;
                o["totalPower"] = GuildPower(g); o["totalDamage"] = (long)damage(g);
                return o;
            }));
        }

        JsonData BossStart(Session s, JsonData d, bool world)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            int id = Int(d, "bossID");
            if (world)
            {
                if (id != WorldBossId || WorldBossHp <= 0) return Fail("世界BOSS已被击败");
                if (h.WorldBossChance <= 0) return Fail("今日挑战次数已用完");
                h.WorldBossChance--; h.WorldBossFighting = id.ToString();
            }
            else
            {
                var g = h.Guild;
                if (g == null) return NotInGuild();
                if (!g.BossHp.TryGetValue(id, out var hp) || hp <= 0) return Fail("该BOSS已被击败");
                if (h.GuildBossChance <= 0) return Fail("今日挑战次数已用完");
                h.GuildBossChance--; h.GuildBossFighting = id.ToString();
            }
            return Ok();
        }

        JsonData BossDamage(Session s, JsonData d, List<Outgoing> p, bool world)
        {
            if (!Me(s, d, out var h)) return null;
            var id = Str(d, "bossID");
            double dmg = Math.Max(0, Dbl(d, "damage"));
            if (world)
            {
                if (h.WorldBossFighting != id || WorldBossHp <= 0) return null;
                h.WorldBossFighting = null;
                dmg = Math.Min(dmg, WorldBossHp);
                WorldBossHp -= dmg;
                h.WorldBossDamage += dmg;
                if (h.Guild != null) h.Guild.WorldBossDamage[h.UUID] = (h.Guild.WorldBossDamage.TryGetValue(h.UUID, out var v) ? v : 0) + dmg;
                if (WorldBossHp <= 0)
                    foreach (var o in Heroes.Values.Where(o => o.WorldBossDamage > 0 && o != h)) Push(p, o, "needRefreshWorldBossReward", Ok());
            }
            else
            {
                var g = h.Guild;
                if (g == null || h.GuildBossFighting != id || !g.BossHp.TryGetValue(int.Parse(id), out var hp) || hp <= 0) return null;
                h.GuildBossFighting = null;
                dmg = Math.Min(dmg, hp);
                g.BossHp[int.Parse(id)] = hp - dmg;
                g.BossDamage[h.UUID] = (g.BossDamage.TryGetValue(h.UUID, out var v) ? v : 0) + dmg;
                if (hp - dmg <= 0)
                    foreach (var u in g.Members.Where(u => u != h.UUID))
                    {
                        Heroes[u].NeedGuildBossRewardRefresh = Heroes[u].Online == null;
                        Push(p, Heroes[u], "needRefreshGuildBossReward", Ok());
                    }
            }
            return null;
        }

        JsonData Encourage(Session s, JsonData d, bool world)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!world && h.Guild == null) return NotInGuild();
            ref int count = ref (world ? ref h.WorldBossEncourage : ref h.GuildBossEncourage);
            if (count >= EncourageLimit) return Fail("今日鼓舞次数已用完");
            count++;
            return Ok();
        }

        JsonData GuildBossRankReward(Session s, JsonData d, List<Outgoing> p)
        {
            if (!InGuild(s, d, out var h, out var g)) return NotInGuild();
            if (h.GuildBossRankRewardTaken) return Fail("奖励已经领取");
            var ranked = guilds.Values.Where(x => x.BossDamage.Count > 0).OrderByDescending(x => x.BossDamage.Values.Sum()).ToList();
            int rank = ranked.IndexOf(g) + 1;
            if (rank == 0) return Fail("帮会未上榜");
            h.GuildBossRankRewardTaken = true;
            SendMail(h, "帮会BOSS排行奖励", "你的帮会在帮会BOSS排行中获得第" + rank + "名。", "帮会", Arr(new[] { Reward("GuildGold", 0, Math.Max(50, 500 - 50 * (rank - 1))) }), p);
            return Ok();
        }
    }
}
