// Stands in for the game server's state and its core events (login, heroes, sessions, saves); part of
// the game server's stand-in (see Program.cs). Everything is kept in memory and lost on exit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using LitJson;

namespace GameServer
{
    public class Account
    {
        public string UserName, UserId, LoginType, DeviceId;
        public int CurDistrict = 1;
        public List<Hero> Heroes = new List<Hero>();
    }

    public class Hero
    {
        public string UUID, Name, Type;
        public Account Owner;
        public int UserHeroId, DistrictId;
        public DateTime Created, LastTime, LastDaily;
        public string Key, Stamp;           // the signature key and stamp of the current hero session
        public Session Online;
        public Dictionary<string, JsonData> Saves = new Dictionary<string, JsonData>();
        public string Tick = "";
        public List<JsonData> Records = new List<JsonData>();
        public List<string> Received = new List<string>();   // the events its sessions sent, in order
        public bool IsRevival;
        // the parts of the saves other players see
        public int Level = 1, Power, UpgradeLevel, Gold, Diamond, Privilege, CardType;
        public double Strength, Agility, Intelligence, Spirit, Stamina, Luck;
        // server-side modules
        public List<Mail> Mails = new List<Mail>();
        public Dictionary<string, FriendLink> Friends = new Dictionary<string, FriendLink>();
        public List<FriendRequest> Requests = new List<FriendRequest>();
        public List<string> BlackList = new List<string>();
        public int PvpRank, TopPvpRank, PvpDailyReward;
        public List<JsonData> PvpRecords = new List<JsonData>();
        public List<string> PvpBattleList = new List<string>();
        public Guild Guild;
        public int RemainDonateChance = 1, MyDonateLevelToday, HPLevel, DMGLevel, GuildGiftSendCount;
        public bool NeedGuildBossRewardRefresh;
        public int PetScore, PetActivityVersion;
        public Adventure Adv = new Adventure();
        public bool MonthCardToday, UltraCardToday;
        public int WorldBossChance = 3, WorldBossEncourage, GuildBossChance = 3, GuildBossEncourage;
        public double WorldBossDamage;
        public string WorldBossFighting, GuildBossFighting;
        public bool GuildBossRankRewardTaken;
        public HashSet<string> UsedCodes = new HashSet<string>();
        public int InvadeScore = 1000, PvpWins, PvpLosses, ChatRoom = -1, RedPackSharesToday;
        public long PvpDamage;
        public string InvadeEnemy;          // the hero handed out by the last askInvade
        public bool InvadeIsInvader;
    }

    public class Adventure
    {
        public int LeftThrowTime = 10, ThrowTimeToday, RecoverTimeToday, DragonBallNum;
        public DateTime LastRecover = DateTime.UtcNow;
    }

    public class Mail
    {
        public string Id, Title, Text, Sender, Tag = "System";
        public DateTime SendTime;
        public bool IsReceived;
        public JsonData Rewards = World.Arr();
    }

    public class FriendLink { public int Likability; public DateTime SentDay, ReceivedDay; public bool CoinWaiting; }
    public class FriendRequest { public string Id, From; public DateTime Time; }

    public partial class World
    {
        public readonly List<Session> Sessions = new List<Session>();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Hero> Heroes = new Dictionary<string, Hero>();
        public readonly List<string> LogUploads = new List<string>();
        public string DistrictUrl;
        public string BulletinText1 = "欢迎来到测试服务器。", BulletinText2 = "本服务器为本地替身，数据只保存在内存中。";
        public string AnnouncementTitle = "公告", AnnouncementText = "欢迎来到测试服务器。";
        public int WaitingCapacity = 1000, MinVersionCode;
        int nextUserId = 10000, nextMailId = 1, nextRequestId = 1;

        public static DateTime Now => DateTime.UtcNow;
        public static string Stamp(DateTime t) => ((long)(t - DateTime.UnixEpoch).TotalSeconds).ToString(CultureInfo.InvariantCulture);
        public static string DateText(DateTime t) => t.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        public static DateTime Today => DateTime.Now.Date;

        public static JsonData Obj() { var d = new JsonData(); d.SetJsonType(JsonType.Object); return d; }
        public static JsonData Arr() { var d = new JsonData(); d.SetJsonType(JsonType.Array); return d; }
        public static JsonData Arr(IEnumerable<JsonData> items) { var a = Arr(); foreach (var i in items) a.Add(i); return a; }
        public static JsonData Ok(bool ok = true) { var d = Obj(); d["isSuccess"] = ok; return d; }
        public static JsonData Fail(string error) { var d = Ok(false); d["error"] = error; d["errorCode"] = 999; d["errorInfo"] = error; return d; }
        public static string Str(JsonData d, string k, string def = "") => d != null && d.IsObject && d.ContainsKey(k) && d[k] != null ? (d[k].IsString ? (string)d[k] : d[k].ToJson()) : def;
        public static int Int(JsonData d, string k, int def = 0) => int.TryParse(Str(d, k, ""), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : double.TryParse(Str(d, k, ""), NumberStyles.Any, CultureInfo.InvariantCulture, out var f) ? (int)f : def;
        public static double Dbl(JsonData d, string k) => double.TryParse(Str(d, k, ""), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static bool Bool(JsonData d, string k) => Str(d, k, "false").Trim('"').ToLowerInvariant() == "true";
        public static JsonData Copy(JsonData d)
        {
            if (d == null) return null;
            if (d.IsObject) { var o = Obj(); foreach (var k in d.Keys) o[k] = Copy(d[k]); return o; }
            if (d.IsArray) { var a = Arr(); for (int i = 0; i < d.Count; i++) a.Add(Copy(d[i])); return a; }
            if (d.IsString) return new JsonData((string)d);
            if (d.IsBoolean) return new JsonData((bool)d);
            if (d.IsInt) return new JsonData((int)d);
            if (d.IsLong) return new JsonData((long)d);
            if (d.IsDouble) return new JsonData((double)d);
            return JsonMapper.ToObject(d.ToJson());
        }
        public static string Hash(string s) { using var md5 = MD5.Create(); return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2"))); }

        // ---- the envelope and its signature ----

        /// <summary>
        /// The client (ServerManager.CheckKey) takes md5 (lowercase hex) of data.ToJson().ToUpper() with every
        /// backslash removed, and compares it with RC4.Decrypt(sign, PassKey). Here sign = Base64(RC4(key = UTF-8
        /// bytes of PassKey, plain = UTF-8 bytes of that md5 hex)); RC4.Decrypt does Base64 decode, RC4, UTF-8.
        /// </summary>
        public static string Sign(string dataJson, string key)
        {
            var md5 = Hash(dataJson.ToUpper().Replace("\\", string.Empty));
            return Convert.ToBase64String(Rc4(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(md5)));
        }

        public static byte[] Rc4(byte[] key, byte[] data)
        {
            var s = new byte[256];
            for (int i = 0; i < 256; i++) s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                (s[i], s[j]) = (s[j], s[i]);
            }
            var o = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255; j = (j + s[i]) & 255;
                (s[i], s[j]) = (s[j], s[i]);
                o[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return o;
        }

        public string Envelope(Session to, string eventName, JsonData data)
        {
            var env = Obj();
            env["eventName"] = eventName;
            env["data"] = data;
            var h = to.Hero;
            if (eventName == "selectHero" || eventName == "createHero")
            {
                // The client reads key and stamp from every reply to these two, failed ones too.
                env["key"] = h?.Key ?? to.SpareKey;
                env["stamp"] = h?.Stamp ?? to.SpareKey;
            }
            if (h != null && h.Key != null)
                env["sign"] = Sign(data.ToJson(), h.Key);
            return env.ToJson();
        }

        // ---- dispatch ----

        delegate JsonData Handler(Session s, JsonData d, List<Outgoing> push);
        readonly Dictionary<string, Handler> handlers = new Dictionary<string, Handler>();
        readonly Dictionary<string, string> replyName = new Dictionary<string, string>
        {
            { "newLogout", "logout" },
            { "getGuildMainDataWithoutMemberList", "getGuildMainData" },
            { "initGuildMainDataWithoutMemberList", "initGuildMainData" },
        };

        public World()
        {
            handlers["login"] = Login;
            handlers["getWaitingStatus"] = GetWaitingStatus;
            handlers["createHero"] = CreateHero;
            handlers["selectHero"] = SelectHero;
            handlers["refresh"] = Refresh;
            handlers["reConnect"] = ReConnect;
            handlers["heartBeat"] = HeartBeat;
            handlers["newLogout"] = Logout;
            handlers["switchOut"] = SwitchOut;
            handlers["recoveryData"] = (s, d, p) => { var r = Ok(s.Hero != null); if (s.Hero != null) r["recoveryData"] = RecoveryData(s.Hero); return r; };
            handlers["setDataTick"] = (s, d, p) => { if (s.Hero != null && Str(d, "heroUUID", s.Hero.UUID) == s.Hero.UUID) s.Hero.Tick = Str(d, "tick"); return null; };
            handlers["changeName"] = ChangeName;
            handlers["verifyAccount"] = (s, d, p) => Ok(Str(d, "token").Length > 0 || Str(d, "sdkUserID").Length > 0);
            handlers["userBehavior"] = (s, d, p) => null;
            handlers["cheatSuspection"] = (s, d, p) => { Console.WriteLine("cheatSuspection from " + s.Hero?.UUID + ": " + d.ToJson()); return null; };
            foreach (var e in SaveEvents) handlers[e] = Save;
            // draw results and claimed rewards are kept as a log, not restored
            handlers["recordDrawing"] = handlers["happySevenReward"] = (s, d, p) => { s.Hero?.Records.Add(With(Copy(d), "event", CurrentEvent)); return null; };
            RegisterModules();
            RegisterActivities();
        }

        public List<Outgoing> OnMessage(Session s, string text)
        {
            var outs = new List<Outgoing>();
            var msg = JsonMapper.ToObject(text);
            var name = Str(msg, "eventName");
            var data = msg.ContainsKey("data") ? msg["data"] : Obj();
            if (name != "heartBeat") Console.WriteLine("<- " + name + " " + (text.Length > 300 ? text.Substring(0, 300) + "..." : text));
            lock (this)
            {
                if (!handlers.TryGetValue(name, out var h))
                {
                    Console.WriteLine("   (no handler for " + name + ")");
                    return outs;
                }
                // Requests after select carry the stamp handed out with the key; a stale one is refused.
                if (s.Hero != null && msg.ContainsKey("stamp") && Str(msg, "stamp") != s.Hero.Stamp && name != "selectHero" && name != "createHero")
                {
                    outs.Add(new Outgoing(s, replyName.TryGetValue(name, out var rn0) ? rn0 : name, Fail("stamp")));
                    return outs;
                }
                CurrentEvent = name;
                if (lastWorldDay < Today) NewWorldDay();
                // any request of a hero session after a switchOut shows the hero online again
                if (s.Hero != null && s.Hero.Online == null && name != "switchOut" && name != "heartBeat") s.Hero.Online = s;
                var reply = h(s, data, outs);
                s.Hero?.Received.Add(name);
                if (reply != null)
                    outs.Insert(0, new Outgoing(s, replyName.TryGetValue(name, out var rn) ? rn : name, reply));
            }
            return outs;
        }

        public void OnDisconnect(Session s)
        {
            if (s.Hero != null && s.Hero.Online == s)
            {
                s.Hero.Online = null;
                s.Hero.LastTime = Now;
            }
        }

        public static readonly TimeSpan HeartBeatTimeout = TimeSpan.FromSeconds(60);

        /// <summary>A ping every 20 s; a session whose client has not answered one for HeartBeatTimeout is closed.</summary>
        public async Task PingLoop()
        {
            for (int tick = 1; ; tick++)
            {
                await Task.Delay(TimeSpan.FromSeconds(1));
                List<Session> all;
                lock (this) all = Sessions.ToList();
                foreach (var s in all)
                {
                    if (Now - s.LastPong >= HeartBeatTimeout) { await s.Drop("heartbeat timeout"); continue; }
                    if (tick % 20 != 0) continue;
                    var d = Obj(); d["type"] = "ping";
                    await s.Send("heartBeat", d);
                }
            }
        }

        JsonData HeartBeat(Session s, JsonData d, List<Outgoing> push)
        {
            if (Str(d, "type") == "pong") { s.LastPong = Now; return null; }
            var r = Obj(); r["type"] = "pong";
            return r;
        }

        // ---- accounts and districts ----

        Account AccountOf(string userName)
        {
            if (!Accounts.TryGetValue(userName, out var a))
            {
                a = new Account { UserName = userName, UserId = (nextUserId++).ToString() };
                Accounts[userName] = a;
            }
            return a;
        }

        public JsonData DistrictList(string userName)
        {
            lock (this)
            {
                Accounts.TryGetValue(userName, out var a);
                var r = Obj();
                var dis = Obj();
                dis["DisId"] = 1;
                dis["DisName"] = "1服 本地";
                dis["DisState"] = 2;      // DistrictState value: the district is open and has room
                dis["DisUrl"] = DistrictUrl;
                r["DistrictList"] = Arr(new[] { dis });
                r["MyDistrictList"] = Arr(a != null && a.Heroes.Count > 0 ? a.Heroes.Select(h => h.DistrictId).Distinct().Select(i => new JsonData(i)) : new JsonData[0]);
                r["MyCurDistrict"] = 1;
                r["RecomDistrictList"] = Arr(new[] { new JsonData(1) });
                return r;
            }
        }

        /// <summary>A guest account (named by the device id) is moved to the SDK account.</summary>
        public string Bind(string oldName, string newName, string loginType)
        {
            lock (this)
            {
                if (string.IsNullOrEmpty(oldName) || string.IsNullOrEmpty(newName)) return "参数错误";
                if (!Accounts.TryGetValue(oldName, out var guest)) return "游客账号不存在";
                if (Accounts.TryGetValue(newName, out var other) && other.Heroes.Count > 0) return "该账号已有角色，无法绑定";
                Accounts.Remove(oldName);
                guest.UserName = newName;
                guest.LoginType = loginType;
                Accounts[newName] = guest;
                return null;
            }
        }

        JsonData Login(Session s, JsonData d, List<Outgoing> push)
        {
            var userName = Str(d, "userName");
            if (userName.Length == 0) { var f = Fail("账号名为空"); return f; }
            bool isRegister = !Accounts.ContainsKey(userName);
            var a = AccountOf(userName);
            a.LoginType = Str(d, "loginType");
            a.DeviceId = Str(d, "deviceId");
            a.CurDistrict = Int(d, "districtId", 1);
            if (Int(d, "versionCode") < MinVersionCode)
            {
                var old = Ok(false); old["errorCode"] = 0; old["url"] = "http://127.0.0.1:" + Program.Port + "/apk/none.apk";
                return old;
            }
            s.Account = a;
            s.DeviceId = a.DeviceId;
            var r = Ok();
            r["userHeroInfo"] = Arr(a.Heroes.Where(h => h.DistrictId == a.CurDistrict).Select(HeroBase));
            r["userId"] = a.UserId;
            r["isRegister"] = isRegister;
            return r;
        }

        JsonData HeroBase(Hero h)
        {
            var b = Obj();
            b["HeroUUID"] = h.UUID;
            b["HeroType"] = h.Type;
            b["UserHeroId"] = h.UserHeroId.ToString();
            b["UserHeroLevel"] = h.Level.ToString();
            b["UserHeroPower"] = h.Power.ToString();
            b["UserHeroName"] = h.Name;
            b["Strength"] = h.Strength; b["Agility"] = h.Agility; b["Intelligence"] = h.Intelligence;
            b["Spirit"] = h.Spirit; b["Stamina"] = h.Stamina; b["Luck"] = h.Luck;
            b["IsUpgrade"] = h.UpgradeLevel > 0;
            b["IsRevival"] = h.IsRevival;
            b["FSData"] = h.Saves.TryGetValue("heroFashionData", out var fs) ? Str(fs, "WearFashionData", "[]") : "[]";
            b["BodyId"] = 0;
            return b;
        }

        int OnlineHeroes => Heroes.Values.Count(h => h.Online != null);

        JsonData GetWaitingStatus(Session s, JsonData d, List<Outgoing> push)
        {
            if (s.Account == null) return Fail("请先登录");
            var w = Obj();
            int online = OnlineHeroes;
            bool wait = online >= WaitingCapacity;
            w["NeedWaiting"] = wait;
            w["IsCreateHero"] = Bool(d, "IsCreate");
            w["WaitingPos"] = (wait ? online - WaitingCapacity + 1 : 0).ToString();
            w["AllWaitingNum"] = Math.Max(0, online - WaitingCapacity + 1).ToString();
            w["PreTime"] = (wait ? (online - WaitingCapacity + 1) * 10 : 0).ToString();
            var r = Ok();
            r["waitingData"] = w;
            return r;
        }

        static readonly string[] HeroTypes = { "Warrior", "Mage", "Archer", "Knight" };

        JsonData CreateHero(Session s, JsonData d, List<Outgoing> push)
        {
            var a = s.Account;
            if (a == null || Str(d, "userId") != a.UserId) return Fail("请先登录");
            var name = Str(d, "userHeroName").Trim();
            var type = Str(d, "heroType");
            if (name.Length == 0) return Fail("名字不能为空");
            if (!HeroTypes.Contains(type)) return Fail("职业错误");
            if (Heroes.Values.Any(h => h.Name == name)) return Fail("该名字已被使用");
            if (a.Heroes.Count(h => h.DistrictId == Int(d, "districtId", 1)) >= 4) return Fail("角色数量已达上限");
            if (s.Hero != null) GoOffline(s);
            var hero = new Hero
            {
                UUID = Guid.NewGuid().ToString("N"), Name = name, Type = type, Owner = a,
                UserHeroId = a.Heroes.Count + 1, DistrictId = Int(d, "districtId", 1),
                Created = Now, LastTime = Now, LastDaily = Today,
            };
            hero.PvpRank = hero.TopPvpRank = Heroes.Count + arenaGuards.Count + 1;
            a.Heroes.Add(hero);
            Heroes[hero.UUID] = hero;
            GoOnline(s, hero);
            SendMail(hero, "欢迎", "欢迎来到游戏，" + hero.Name + "！", "系统", Arr(new[] { Reward("Gold", 0, 1000), Reward("Diamond", 0, 500) }), null);
            var r = Ok();
            r["HeroType"] = hero.Type;
            r["HeroUUID"] = hero.UUID;
            r["UserHeroName"] = hero.Name;
            r["curTime"] = Stamp(Now);
            r["lastTime"] = Stamp(hero.LastTime);
            AddSessionData(hero, r, false);
            return r;
        }

        void GoOnline(Session s, Hero h)
        {
            s.Hero = h;
            h.Online = s;
            h.Key = Guid.NewGuid().ToString("N").Substring(0, 16);
            h.Stamp = Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        void GoOffline(Session s)
        {
            var h = s.Hero;
            if (h == null) return;
            if (h.Online == s) { h.Online = null; h.LastTime = Now; }
            h.Key = null; h.Stamp = null;
            s.Hero = null;
        }

        JsonData SelectHero(Session s, JsonData d, List<Outgoing> push)
        {
            var a = s.Account;
            if (a == null) return Fail("请先登录");
            var hero = a.Heroes.FirstOrDefault(h => h.UUID == Str(d, "HeroUUID"));
            if (hero == null) return Fail("角色不存在");
            if (hero.Online != null && hero.Online != s && !hero.Online.Closed)
            {
                // Another client holds this hero: the newer login wins, the other is told so.
                push.Add(new Outgoing(hero.Online, "loginElsewhere", Obj()));
                hero.Online.Hero = null;
            }
            if (s.Hero != null && s.Hero != hero) GoOffline(s);
            var lastTime = hero.LastTime;
            GoOnline(s, hero);
            // Full data goes back when the client asks for it, or when the server holds a save newer than the
            // client's local one (its tick is behind the last setDataTick), and only if there is something saved.
            bool behind = long.TryParse(hero.Tick, out var serverTick) && long.TryParse(Str(d, "tick"), out var clientTick) && clientTick < serverTick;
            bool needAll = (Bool(d, "NeedAllData") || behind) && hero.Saves.Count > 0;
            var r = Ok();
            r["HeroType"] = hero.Type;
            r["HeroUUID"] = hero.UUID;
            r["UserHeroName"] = hero.Name;
            r["NeedAllData"] = needAll;
            if (needAll) r["recoveryData"] = RecoveryData(hero);
            r["lastTime"] = Stamp(lastTime);
            r["curTime"] = Stamp(Now);
            AddSessionData(hero, r, true);
            return r;
        }

        JsonData Refresh(Session s, JsonData d, List<Outgoing> push)
        {
            var hero = s.Hero;
            if (hero == null || hero.UUID != Str(d, "myUUID")) { var f = Fail("角色未登录"); return f; }
            var r = Ok();
            r["lastTime"] = Stamp(hero.LastTime);
            r["curTime"] = Stamp(Now);
            AddSessionData(hero, r, true);
            return r;
        }

        JsonData ReConnect(Session s, JsonData d, List<Outgoing> push)
        {
            if (!Heroes.TryGetValue(Str(d, "myUUID"), out var hero)) return Fail("角色不存在");
            if (hero.Online != null && hero.Online != s && !hero.Online.Closed && hero.Owner.DeviceId != Str(d, "deviceId"))
            {
                var f = Ok(false); f["errorCode"] = 2; return f;   // logged in on another device
            }
            // The client keeps its key and stamp across the reconnect: the hero session goes on.
            s.Account = hero.Owner;
            s.DeviceId = Str(d, "deviceId");
            s.Hero = hero;
            hero.Online = s;
            return Ok();
        }

        JsonData Logout(Session s, JsonData d, List<Outgoing> push)
        {
            GoOffline(s);
            s.Account = null;
            return Ok();
        }

        JsonData SwitchOut(Session s, JsonData d, List<Outgoing> push)
        {
            if (s.Hero != null && s.Hero.UUID == Str(d, "HeroUUID") && s.Hero.Online == s)
            {
                s.Hero.LastTime = Now;
                s.Hero.Online = null;
            }
            return null;
        }

        JsonData ChangeName(Session s, JsonData d, List<Outgoing> push)
        {
            var h = s.Hero;
            var name = Str(d, "NewName").Trim();
            if (h == null || h.UUID != Str(d, "HeroUUID")) return Fail("角色未登录");
            if (name.Length == 0) return Fail("名字不能为空");
            if (Heroes.Values.Any(o => o != h && o.Name == name)) return Fail("该名字已被使用");
            h.Name = name;
            var r = Ok(); r["newName"] = name;
            return r;
        }

        /// <summary>The fields the ServerDataEvent/ResetEvent subscribers read from the create/select/refresh reply.</summary>
        void AddSessionData(Hero h, JsonData r, bool dailyCheck)
        {
            bool newDay = dailyCheck && h.LastDaily < Today;
            if (newDay) DailyReset(h);
            r["needRefreshCommonData"] = newDay;
            r["needRefreshStore"] = newDay;
            r["needRefreshGuildBossReward"] = h.NeedGuildBossRewardRefresh;
            h.NeedGuildBossRewardRefresh = false;
            r["createdTime"] = DateText(h.Created);
            r["DressLastRefreshTime"] = h.Saves.TryGetValue("dressStoreData", out var ds) ? Str(ds, "LastRefreshTime") : "";
            r["privilegeInfo"] = PrivilegeInfo(h);
            r["purchaseData"] = "[]";     // billing answers unpaid: no purchase recorded
            r["isCardOpen"] = true;
            var card = Obj();
            card["isMonthCardUser"] = false; card["isUltraCardUser"] = false;
            card["hasTodayMonthCardGet"] = h.MonthCardToday; card["hasTodayUltraCardGet"] = h.UltraCardToday;
            card["monthCardPurchaseTime"] = 0; card["ultraCardPurchaseTime"] = 0;
            card["monthCardEndDate"] = "";
            r["userCardInfo"] = card;
            r["emailData"] = Arr(h.Mails.Select(MailJson));
            r["FriendList"] = Arr(h.Friends.Keys.Where(Heroes.ContainsKey).Select(u => FriendJson(Heroes[u], h)));
            r["FriendRequestList"] = Arr(h.Requests.Where(q => Heroes.ContainsKey(q.From)).Select(q => RequestJson(q)));
            r["RecomFriendList"] = Arr(RecommendFriends(h).Select(o => RecomJson(o, h)));
            r["guildSimpleData"] = GuildSimple(h);
            r["currentPvpRank"] = h.PvpRank;
            r["topPvpRank"] = h.TopPvpRank;
            r["adventureData"] = AdventureJson(h);
            var pa = Obj(); pa["MyScore"] = h.PetScore; pa["MyRank"] = PetRank(h);
            r["PetActivity"] = pa;
            var an = Obj(); an["title"] = AnnouncementTitle; an["content"] = AnnouncementText;
            r["announcement"] = an;
            AddActivities(r);
        }

        void DailyReset(Hero h)
        {
            h.LastDaily = Today;
            h.RemainDonateChance = DonateChances; h.MyDonateLevelToday = 0; h.GuildGiftSendCount = 0;
            h.MonthCardToday = h.UltraCardToday = false;
            h.WorldBossChance = 3; h.WorldBossEncourage = 0; h.GuildBossChance = 3; h.GuildBossEncourage = 0;
            h.Adv.ThrowTimeToday = 0; h.Adv.RecoverTimeToday = 0;
            h.RedPackSharesToday = 0;
            foreach (var f in h.Friends.Values) f.CoinWaiting = f.CoinWaiting && f.ReceivedDay == Today;
        }

        // ---- saves ----

        static readonly string[] SaveEvents =
        {
            "activityData", "adventureData", "commonStoreData", "dailyResetData", "developFund", "dressStoreData",
            "edStageChestData", "gameSettingData", "gameStatisticData", "geniusStoreData", "guiderData", "guildStoreData",
            "guildTaskCommonData", "guildTaskListData", "happySeven", "heroArtifactData", "heroAttriData", "heroCommonData",
            "heroDungeonData", "heroEquipData", "heroFashionData", "heroGeniusData", "heroItemData", "heroRefineData",
            "heroSkillData", "heroTotalAttri", "jewelTaskData", "magicCardData", "offlineRewardData", "petActivityData",
            "petData", "petDrawing", "petEgg", "petFrag", "petGift", "petSlot", "plateData", "powerRankReward",
            "privilegeRewardData", "purchaseActivityData", "purchaseSevenDaily", "saveAllJewelData", "saveBlackListData",
            "saveGameCountData", "saveGuildBossRewardData", "saveGuildCommonData", "saveWorldBossData", "signUpSaveData",
            "taskData", "teamSecretData", "timeLimitedGift", "totemData", "upgradeData", "weeklyActivityData",
            "worldStoreData", "saveEquipedJewelData", "saveBagJewelData", "saveTechBonus",
        };

        // recoveryData keys the loaders read that differ from the save's event name
        static readonly Dictionary<string, string> RecoveryKey = new Dictionary<string, string>
        {
            { "happySeven", "happySevenData" }, { "saveGuildCommonData", "guildSaveData" },
            { "saveGuildBossRewardData", "guildBossSaveData" }, { "saveWorldBossData", "worldBossSaveData" },
            { "saveGameCountData", "gameCountData" }, { "saveAllJewelData", "heroJewelData" }, { "jewelTaskData", "heroJewelData" },
            { "saveBlackListData", "blackListSaveData" },
            { "saveEquipedJewelData", "heroJewelData" }, { "saveBagJewelData", "heroJewelData" },
        };

        JsonData Save(Session s, JsonData d, List<Outgoing> push)
        {
            var h = s.Hero;
            if (h == null) return null;
            // arrays (artifact, refine, dungeon) carry HeroUUID in each element
            var owner = d.IsArray ? (d.Count > 0 ? Str(d[0], "HeroUUID", h.UUID) : h.UUID) : Str(d, "HeroUUID", Str(d, "myUUID", h.UUID));
            if (owner != h.UUID) return null;
            var name = CurrentEvent;
            var copy = Copy(d);
            if (copy.IsObject) foreach (var k in new[] { "HeroUUID", "myUUID" }) if (copy.ContainsKey(k)) copy.Remove(k);
            h.Saves[name] = copy;
            switch (name)
            {
                case "heroCommonData":
                    h.Level = Int(d, "CurLevel", h.Level); h.Power = Int(d, "CurrentPower", h.Power);
                    h.Gold = Int(d, "Gold", h.Gold); h.Diamond = Int(d, "Diamond", h.Diamond);
                    break;
                case "heroTotalAttri":
                    h.Strength = Dbl(d, "Strength"); h.Agility = Dbl(d, "Agility"); h.Intelligence = Dbl(d, "Intelligence");
                    h.Spirit = Dbl(d, "Spirit"); h.Stamina = Dbl(d, "Stamina"); h.Luck = Dbl(d, "Luck");
                    break;
                case "upgradeData":
                    try { h.UpgradeLevel = Int(JsonMapper.ToObject(Str(d, "UpgradeData", "{}")), "currentLevel"); } catch (JsonException) { }
                    break;
                case "saveBlackListData":
                    try { var bl = JsonMapper.ToObject(Str(d, "blackList", "[]")); if (bl.IsObject && bl.ContainsKey("BlackList")) bl = bl["BlackList"]; h.BlackList = bl.IsArray ? Enumerable.Range(0, bl.Count).Select(i => bl[i].IsObject ? Str(bl[i], "uuid", Str(bl[i], "HeroUUID")) : Str(bl, i.ToString())).ToList() : h.BlackList; } catch (Exception) { }
                    break;
                case "saveTechBonus":
                    break;
                case "recordPetActivity":
                    break;
            }
            return null;
        }

        string CurrentEvent;

        /// <summary>
        /// recoveryData for ServerDataManager.OnGetServerData: each save's data (HeroUUID taken out) under its event
        /// name (recoveryData["heroCommonData"]["Gold"], recoveryData["upgradeData"]["UpgradeData"], ...), the array
        /// saves (heroArtifactData, heroRefineData, heroDungeonData) as sent; again under the key a loader reads where
        /// that differs (RecoveryKey: happySevenData, guildSaveData, guildBossSaveData, worldBossSaveData, gameCountData,
        /// heroJewelData = saveAllJewelData + jewelTaskData fields); TotemData and CommonAdventureData also at the top.
        /// </summary>
        JsonData RecoveryData(Hero h)
        {
            var r = Obj();
            foreach (var kv in h.Saves)
            {
                r[kv.Key] = Copy(kv.Value);
                if (!RecoveryKey.TryGetValue(kv.Key, out var key)) continue;
                if (!r.ContainsKey(key)) r[key] = Obj();
                if (kv.Value.IsObject)
                    foreach (var f in kv.Value.Keys) r[key][f] = Copy(kv.Value[f]);
            }
            // loaders that read a save's field at the top level
            if (h.Saves.TryGetValue("totemData", out var t) && t.IsObject && t.ContainsKey("TotemData")) r["TotemData"] = Copy(t["TotemData"]);
            if (h.Saves.TryGetValue("adventureData", out var adv) && adv.IsObject && adv.ContainsKey("AdventureData")) r["CommonAdventureData"] = Copy(adv["AdventureData"]);
            // modules the hero never saved come back empty, in the shape of their saves (their loaders read them)
            if (!r.ContainsKey("magicCardData")) { var m = Obj(); m["MagicCardData"] = "[]"; r["magicCardData"] = m; }
            if (!r.ContainsKey("guildBossSaveData"))
            {
                var g = Obj(); g["guildRankRewardRecord"] = "False"; g["totalDamageRewardRecord"] = "[]"; g["killRewardRecord"] = "[]";
                r["guildBossSaveData"] = g;
            }
            if (!r.ContainsKey("worldBossSaveData")) { var w = Obj(); w["myCourageEssence"] = "0"; w["killRewardRecord"] = "[]"; r["worldBossSaveData"] = w; }
            r["HeroUUID"] = h.UUID;
            r["HeroType"] = h.Type;
            r["UserHeroName"] = h.Name;
            r["Tick"] = h.Tick;
            return r;
        }
    }
}
