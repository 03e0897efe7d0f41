// Stands in for the game server's activity events (gift codes, the activity schedule, leaderboards, invasions,
// chat rooms and red packets); part of the game server's stand-in (see Program.cs). Gift codes and the schedule
// come from the command line or files read at start; the rest is computed from the heroes kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class RedPack
    {
        public int Id, Total, Count, RoomId = -1, GuildId;
        public bool IsGuild;
        public JsonData Line;
        public List<(string uuid, string name, int diamond)> Drawn = new List<(string, string, int)>();
        public HashSet<string> Taken = new HashSet<string>();
        public int Out => Drawn.Sum(x => x.diamond);
    }

    public partial class World
    {
        // CommonRewardType names: the client's Enum.Parse throws on any other
        static readonly string[] RewardTypes = { "Gold", "Diamond", "Honour", "Melten", "GuildGold", "CourageEssence", "VipValue", "Item", "Equip", "Genius", "GeniusFrag", "Jewel", "Pet", "PetFrag", "Fashion", "FashionReward" };
        const int ChatRoomCount = 5, ChatRoomCapacity = 50, ChatCacheLines = 50, RedPackDailyShares = 10, InvadeStartScore = 1000;
        readonly Dictionary<string, List<JsonData>> giftCodes = new Dictionary<string, List<JsonData>>(StringComparer.OrdinalIgnoreCase);
        JsonData activityList = Arr(), activityReward = Arr();
        int activityKey;
        readonly Dictionary<int, List<JsonData>> roomLines = new Dictionary<int, List<JsonData>>(), guildLines = new Dictionary<int, List<JsonData>>();
        readonly Dictionary<int, RedPack> redPacks = new Dictionary<int, RedPack>();
        readonly Random rnd = new Random();
        int nextRedPackId = 1;

        void RegisterActivities()
        {
            handlers["changeCode"] = ChangeCode;
            // leaderboards
            handlers["getPowerRank"] = (s, d, p) => HeroRank(s, d, "powerRank", o => o.Power, true);
            handlers["getStageRank"] = (s, d, p) => HeroRank(s, d, "stageRank", o => MaxStage(o), true);
            handlers["getBonusRank"] = (s, d, p) => HeroRank(s, d, "bonusRank", o => Bonus(o), false);
            handlers["getActivityPowerRank"] = (s, d, p) => ShortRank(s, d, "activityPowerRank", o => o.Power, null);
            handlers["getPvpDamageRank"] = (s, d, p) => ShortRank(s, d, "pvpDamageRank", o => o.PvpDamage, "PvpDamageAccount");
            handlers["getGuildPowerRank"] = GuildPowerRank;
            // invasion
            handlers["askInvade"] = AskInvade;
            handlers["invadeResult"] = InvadeResult;
            // chat rooms and red packets
            handlers["getChatRoomList"] = (s, d, p) => Me(s, d, out var h) ? With(Ok(), "chatRoomList", Arr(Enumerable.Range(1, ChatRoomCount).Select(RoomJson))) : Fail("角色未登录");
            handlers["enterInitChatRoom"] = EnterInitChatRoom;
            handlers["enterChatRoom"] = EnterChatRoom;
            handlers["getChatRoomCache"] = GetChatRoomCache;
            handlers["enterGuildChatRoom"] = (s, d, p) => InGuild(s, d, out var h, out var g) ? With(Ok(), "chatList", Arr(Lines(guildLines, g.Id).Select(Copy))) : NotInGuild();
            handlers["sendChatMessage"] = SendChatMessage;
            handlers["sendRedPack"] = SendRedPack;
            handlers["openRedPack"] = OpenRedPack;
            handlers["getRedPackDiamond"] = GetRedPackDiamond;
            handlers["checkRedPackRemain"] = CheckRedPackRemain;
        }

        // ---- gift codes: CODE -> rewards, each code once per hero ----

        /// <summary>A JSON file {"CODE": [{"Type":"Diamond","ID":0,"Value":100}, ...], ...}.</summary>
        public void LoadCodes(string path)
        {
            var j = JsonMapper.ToObject(File.ReadAllText(path));
            foreach (var code in j.Keys) AddCode(code, j[code]);
        }

        /// <summary>From the command line: CODE=Type:ID:Value[,Type:ID:Value...].</summary>
        public void AddCode(string spec)
        {
            var eq = spec.IndexOf('=');
            if (eq <= 0) throw new ArgumentException("--code wants CODE=Type:ID:Value[,...]: " + spec);
            var list = Arr();
            foreach (var part in spec.Substring(eq + 1).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = part.Split(':');
                if (f.Length != 3 || !int.TryParse(f[1], out var id) || !int.TryParse(f[2], out var v)) throw new ArgumentException("bad reward in --code: " + part);
                list.Add(Reward(f[0], id, v));
            }
            AddCode(spec.Substring(0, eq), list);
        }

        void AddCode(string code, JsonData rewards)
        {
            var list = new List<JsonData>();
            for (int i = 0; rewards != null && rewards.IsArray && i < rewards.Count; i++)
            {
                var t = Str(rewards[i], "Type");
                if (!RewardTypes.Contains(t)) { Console.WriteLine("gift code " + code + ": unknown reward type '" + t + "' left out"); continue; }
                list.Add(Reward(t, Int(rewards[i], "ID"), Int(rewards[i], "Value")));
            }
            giftCodes[code.Trim()] = list;
        }

        JsonData ChangeCode(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var code = Str(d, "changeCode").Trim();
            if (!giftCodes.TryGetValue(code, out var rewards)) return Fail("兑换码无效！");
            if (!h.UsedCodes.Add(code.ToUpperInvariant())) return Fail("该兑换码已经使用过了！");
            return With(Ok(), "rewardList", Arr(rewards.Select(Copy)));
        }

        // ---- the activity schedule, sent with create/select/refresh ----

        /// <summary>A JSON file {"activityKey": n, "activityList": [{Key, BeginDate, EndDate, Version, LimitCount, Discount,
        /// Discount2}], "activityReward": [{ID, ActivityName, RewardType, RewardId, RewardNum}]}, or just the activityList array.</summary>
        public void LoadActivities(string path)
        {
            var j = JsonMapper.ToObject(File.ReadAllText(path));
            var list = j.IsArray ? j : j.ContainsKey("activityList") ? j["activityList"] : null;
            activityList = Arr();
            for (int i = 0; list != null && list.IsArray && i < list.Count; i++)
                if (list[i].IsObject && Str(list[i], "Key").Length > 0) activityList.Add(Copy(list[i]));
                else Console.WriteLine("activity schedule: entry " + i + " has no Key, left out");
            if (j.IsObject && j.ContainsKey("activityReward") && j["activityReward"] != null && j["activityReward"].IsArray) activityReward = Copy(j["activityReward"]);
            if (j.IsObject) activityKey = Int(j, "activityKey");
        }

        void AddActivities(JsonData r)
        {
            r["activityKey"] = activityKey;
            r["activityList"] = Copy(activityList);
            r["activityReward"] = Copy(activityReward);
        }

        // ---- leaderboards ----

        static int MaxStage(Hero h) => h.Saves.TryGetValue("heroCommonData", out var c) ? Int(c, "CurMaxStage") : 0;
        static int Bonus(Hero h) => h.Saves.Values.Where(v => v.IsObject && v.ContainsKey("BonusScore")).Select(v => Int(v, "BonusScore")).FirstOrDefault();

        /// <summary>Heroes by score (highest first, then level); all of them, or only those with a score.</summary>
        List<Hero> Ranked(Func<Hero, long> score, bool all) =>
            Heroes.Values.Where(o => all || score(o) > 0).OrderByDescending(score).ThenByDescending(o => o.Level).ThenBy(o => o.Created).ToList();

        JsonData HeroRank(Session s, JsonData d, string key, Func<Hero, long> score, bool all)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var ranked = Ranked(score, all);
            var r = Ok();
            r[key] = Arr(ranked.Take(50).Select((o, i) => With(SimpleJson(o), "Rank", i + 1)));
            r["myRank"] = ranked.IndexOf(h) + 1;
            return r;
        }

        JsonData ShortRank(Session s, JsonData d, string key, Func<Hero, long> score, string scoreField)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var ranked = Ranked(score, scoreField == null);
            var r = Ok();
            r[key] = Arr(ranked.Take(50).Select((o, i) =>
            {
                var j = Obj(); j["HeroUUID"] = o.UUID; j["Name"] = o.Name; j["Rank"] = i + 1;
                if (scoreField != null) j[scoreField] = (int)Math.Min(int.MaxValue, score(o));
                return j;
            }));
            r["myRank"] = ranked.IndexOf(h) + 1;
            return r;
        }

        JsonData GuildPowerRank(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h) || Str(d, "HeroUUID", h?.UUID) != h.UUID) return Fail("角色未登录");
            var ranked = guilds.Values.OrderByDescending(GuildPower).ThenByDescending(g => g.Level).ThenBy(g => g.Id).ToList();
            JsonData Item(Guild g)
            {
                var j = Obj();
                j["Rank"] = ranked.IndexOf(g) + 1; j["GuildId"] = g.Id; j["GuildIcon"] = g.IconId; j["GuildName"] = g.Name; j["GuildLevel"] = g.Level;
                j["Power"] = (int)Math.Min(int.MaxValue, GuildPower(g)); j["GuildMember"] = g.Members.Count + "/" + MaxMember(g);
                return j;
            }
            var r = With(Ok(), "guildRank", Arr(ranked.Take(50).Select(Item)));
            if (h.Guild != null) r["myGuild"] = Item(h.Guild);
            r["myRank"] = h.Guild == null ? 0 : ranked.IndexOf(h.Guild) + 1;
            return r;
        }

        // ---- invasion: another hero's snapshot, as a ghost to attack or an invader to fight off ----

        JsonData AskInvade(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            // the strongest few near the hero's power (the arena's guards too), one of them at random
            var near = Heroes.Values.Concat(arenaGuards.Values).Where(o => o != h && o.Owner != h.Owner).OrderBy(o => Math.Abs((long)o.Power - h.Power)).Take(5).ToList();
            if (near.Count == 0) return Fail("暂时没有可以入侵的玩家");
            var enemy = near[rnd.Next(near.Count)];
            // an invader comes only where the client allows one (highest stage past 10), one time in four
            bool invader = MaxStage(h) > 10 && rnd.Next(4) == 0;
            h.InvadeEnemy = enemy.UUID;
            h.InvadeIsInvader = invader;
            var r = Ok();
            r["isInvader"] = invader;
            r["userName"] = enemy.Name;
            r["hero"] = FightJson(enemy);
            return r;
        }

        JsonData InvadeResult(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            bool defend = Bool(d, "isDefend"), win = Bool(d, "isWin");
            if (h.InvadeEnemy == null || h.InvadeEnemy != Str(d, "enemyUUID") || h.InvadeIsInvader != defend || !(ArenaHero(h.InvadeEnemy) is Hero e))
                return Fail("入侵已失效");
            h.InvadeEnemy = null;
            // the winner takes 10, more from a higher score and less from a lower one; no score goes below 0
            int delta = Math.Clamp(10 + (e.InvadeScore - h.InvadeScore) / 20, 2, 30);
            int mine = win ? delta : -Math.Min(delta, h.InvadeScore);
            h.InvadeScore += mine;
            e.InvadeScore = Math.Max(0, e.InvadeScore - (win ? delta : -delta));
            var r = Ok();
            r["isDefend"] = defend; r["isWin"] = win;
            r["myScore"] = h.InvadeScore; r["deltaScore"] = mine; r["enemyScore"] = e.InvadeScore;
            return r;
        }

        // ---- chat rooms (ChatRoomCount public rooms, one channel per guild) and red packets ----

        static List<JsonData> Lines(Dictionary<int, List<JsonData>> all, int id) => all.TryGetValue(id, out var l) ? l : all[id] = new List<JsonData>();
        int RoomCount(int id) => Heroes.Values.Count(o => o.Online != null && !o.Online.Closed && o.ChatRoom == id);

        JsonData RoomJson(int id)
        {
            var j = Obj();
            int n = RoomCount(id);
            j["roomID"] = id; j["roomName"] = "聊天室" + id;
            j["roomStatus"] = n < ChatRoomCapacity * 2 / 5 ? "low" : n < ChatRoomCapacity * 4 / 5 ? "medium" : "high";
            return j;
        }

        JsonData EnterInitChatRoom(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            h.ChatRoom = -1;
            h.ChatRoom = Enumerable.Range(1, ChatRoomCount).OrderBy(RoomCount).First();
            return With(RoomJson(h.ChatRoom), "isSuccess", true);
        }

        JsonData EnterChatRoom(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            int id = Int(d, "roomID", -1);
            if (id < 1 || id > ChatRoomCount) return Fail("聊天室不存在");
            if (h.ChatRoom != id && RoomCount(id) >= ChatRoomCapacity) return Fail("聊天室已满");
            h.ChatRoom = id;
            return With(RoomJson(id), "isSuccess", true);
        }

        JsonData GetChatRoomCache(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            int id = Int(d, "roomID", -1);
            if (id < 1 || id > ChatRoomCount) return Fail("聊天室不存在");
            var r = Ok();
            r["roomID"] = id;
            r["chatList"] = Arr(Lines(roomLines, id).Select(Copy));
            return r;
        }

        /// <summary>A line as the server keeps and sends it: the sender's fields from the server's record.</summary>
        JsonData LineJson(Hero h, JsonData d, bool guild)
        {
            var j = Obj();
            j["senderName"] = h.Name; j["senderUUID"] = h.UUID; j["senderLevel"] = PrivilegeInfo(h)["UserPrivilege"];
            j["heroType"] = h.Type; j["content"] = Str(d, "content"); j["sendTime"] = Stamp(Now);
            j["isGuildMsg"] = guild; j["chatLineType"] = "normal";
            if (!guild) j["roomID"] = h.ChatRoom;
            return j;
        }

        /// <summary>Keeps the line and pushes it to everyone in the room (or the guild), the sender too, save those who blacked him out.</summary>
        void Broadcast(List<Outgoing> p, Hero from, JsonData line, bool guild)
        {
            var lines = guild ? Lines(guildLines, from.Guild.Id) : Lines(roomLines, from.ChatRoom);
            lines.Add(line);
            if (lines.Count > ChatCacheLines) lines.RemoveAt(0);
            var to = guild ? from.Guild.Members.Where(Heroes.ContainsKey).Select(u => Heroes[u]) : Heroes.Values.Where(o => o.ChatRoom == from.ChatRoom);
            foreach (var o in to.Where(o => o == from || !o.BlackList.Contains(from.UUID)).ToList())
                Push(p, o, guild ? "newGuildChatMessage" : "newChatMessage", Copy(line));
        }

        /// <summary>The channel a line goes to: the guild's when it says so, else the room the hero is in.</summary>
        string Channel(Hero h, JsonData d, out bool guild)
        {
            guild = Bool(d, "isGuildMsg");
            if (guild) return h.Guild != null && Int(d, "guildID", h.Guild.Id) == h.Guild.Id ? null : "你还没有加入帮会";
            return h.ChatRoom >= 1 && Int(d, "roomID", h.ChatRoom) == h.ChatRoom ? null : "你不在这个聊天室中";
        }

        JsonData SendChatMessage(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var err = Channel(h, d, out var guild);
            if (err != null) return Fail(err);
            var text = Str(d, "content").Trim();
            if (text.Length == 0) return Fail("消息不能为空");
            if (text.Length > 200) return Fail("消息太长");
            var line = LineJson(h, d, guild);
            line["content"] = text;
            Broadcast(p, h, line, guild);
            return Ok();
        }

        JsonData PackLine(RedPack r)
        {
            var j = Copy(r.Line);
            j["redPackID"] = r.Id; j["redPackTotal"] = r.Total; j["attenderTotal"] = r.Count;
            return j;
        }

        JsonData SendRedPack(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            var err = Channel(h, d, out var guild);
            if (err != null) return Fail(err);
            int total = Int(d, "redPackTotal"), count = Int(d, "attenderTotal");
            var type = Str(d, "redPackType", "small");
            if (count < 1 || total < count) return Fail("红包金额或个数错误");
            if (type != "small" && type != "middle" && type != "large") return Fail("红包类型错误");
            if (h.Diamond < total) return Fail("元宝不足");
            h.Diamond -= total;
            var line = LineJson(h, d, guild);
            line["chatLineType"] = "redpack"; line["redPackType"] = type;
            var pack = new RedPack { Id = nextRedPackId++, Total = total, Count = count, IsGuild = guild, GuildId = guild ? h.Guild.Id : 0, RoomId = guild ? -1 : h.ChatRoom, Line = line };
            redPacks[pack.Id] = pack;
            Broadcast(p, h, PackLine(pack), guild);
            return With(Ok(), "total", total);
        }

        /// <summary>Opening draws the hero's share once (a random part of what is left, at least 1 for each share still out).</summary>
        JsonData OpenRedPack(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!redPacks.TryGetValue(Int(d, "redPackID"), out var r)) return Fail("红包不存在");
            if (r.IsGuild && h.Guild?.Id != r.GuildId) return Fail("你不是该帮会的成员");
            int mine;
            var drawn = r.Drawn.FindIndex(x => x.uuid == h.UUID);
            if (drawn >= 0) mine = r.Drawn[drawn].diamond;
            else if (r.Drawn.Count >= r.Count) mine = 0;
            else if (h.RedPackSharesToday >= RedPackDailyShares) mine = -1;
            else
            {
                int left = r.Total - r.Out, n = r.Count - r.Drawn.Count;
                mine = n == 1 ? left : rnd.Next(1, Math.Max(1, Math.Min(left - (n - 1), 2 * left / n)) + 1);
                r.Drawn.Add((h.UUID, h.Name, mine));
                h.RedPackSharesToday++;
            }
            var j = PackLine(r);
            j["curAttenderCount"] = r.Drawn.Count; j["curDiamondOut"] = r.Out;
            j["myDiamondCount"] = mine; j["isDiamondGet"] = r.Taken.Contains(h.UUID);
            j["logList"] = Arr(r.Drawn.Select(x => { var o = Obj(); o["name"] = x.name; o["diamondNum"] = x.diamond; return o; }));
            return With(Ok(), "redPack", j);
        }

        JsonData GetRedPackDiamond(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            if (!redPacks.TryGetValue(Int(d, "redPackID"), out var r)) return Fail("红包不存在");
            var share = r.Drawn.FirstOrDefault(x => x.uuid == h.UUID);
            if (share.uuid == null) return Fail("你没有抢到这个红包");
            if (share.diamond != Int(d, "diamond")) return Fail("红包金额不符");
            if (!r.Taken.Add(h.UUID)) return Fail("红包已经领取过了");
            h.Diamond += share.diamond;
            return With(Ok(), "diamond", share.diamond);
        }

        JsonData CheckRedPackRemain(Session s, JsonData d, List<Outgoing> p)
        {
            if (!Me(s, d, out var h)) return Fail("角色未登录");
            bool guild = Bool(d, "isGuild");
            if (guild && h.Guild == null) return NotInGuild();
            int room = Int(d, "roomID", h.ChatRoom);
            var left = redPacks.Values.Where(r => r.Drawn.Count < r.Count && (guild ? r.IsGuild && r.GuildId == h.Guild.Id : !r.IsGuild && r.RoomId == room));
            return With(Ok(), "redPackList", Arr(left.OrderBy(r => r.Id).Select(PackLine)));
        }
    }
}
