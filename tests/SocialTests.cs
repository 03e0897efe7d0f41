/*
 * Drives the game's social features end to end: mail, friends, chat and red packets, guild
 * founding, donations, tech, gifts, boss, tasks, announcements, behaviour logging and a dungeon
 * unlock rule. Round-trip tests log accounts in through SocialPlayers and then call the game's own
 * managers or click its NGUI windows. They pump frames until ServerManager.IsWaiting clears and
 * check the GameServer World, always under a lock on that World object. Offline tests only Load
 * and create a hero, then feed replies straight into OnServerMessage. Join and Rejoin first quit
 * the previous client, so its saves reach the server before the next login starts.
 */
using IxdeZo;
using IxdeZo.Data;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Players the server stand-in knows: each a fresh client that logs in and creates (or selects) a
    /// hero through AccountManager, as the login window does. The server keeps every hero between
    /// clients, so a second player is a second account played before or after the first.
    /// </summary>
    static class SocialPlayers
    {
        /// <summary>
        /// The client's ServerManager, whose IsWaiting flag every wait in this file keys on: Ask
        /// expects it set right after a request goes out and cleared once the reply is handled.
        /// </summary>
        public static ServerManager Server => MonoSingleton<ServerManager>.Instance;

        /// <summary>A new account and a new hero on it; setup runs after the data phase, before login.</summary>
        public static HeroInfo Join(string account, Action setup = null)
        {
            // An eight-hex-digit random suffix keeps account names distinct, since the server
            // keeps every hero between clients; "mail" becomes "mail" plus eight hex digits.
            string user = account + Guid.NewGuid().ToString("N").Substring(0, 8);
            LogIn(user, setup);
            // The hero name gets its own random suffix, so two Joins never ask for the same name.
            AccountManager.Instance.CreateHero(HeroType.Warrior, "H" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Both conditions are needed: CurHero can be set while the reply's follow-up handling
            // is still pending.
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null && !Server.IsWaiting), "no createHero reply");
            // Rejoin looks the account up here by hero UUID; a UUID not joined through this helper
            // makes its indexer throw KeyNotFoundException.
            Accounts[User.Me.CurHero.HeroUUID] = user;
            // The persistent path the hero was played on, so Rejoin restores from the same local
            // save.
            Devices[User.Me.CurHero.HeroUUID] = EngineLoop.PersistentPath;
            // Returns only after the login's own follow-up requests are answered, so the caller's
            // first Ask sees IsWaiting cleared.
            Settle();
            return User.Me.CurHero;
        }

        /// <summary>A fresh client selecting a hero made before (the login reply lists it).</summary>
        public static HeroInfo Rejoin(string uuid, Action setup = null)
        {
            // the same device: its local save is there, so the select restores from it
            LogIn(Accounts[uuid], () =>
            {
                // LogIn runs this after TestGame.Load, so this path, not the one the load left, is
                // the one the select reads from.
                EngineLoop.PersistentPath = Devices[uuid];
                // the save's key list is read again from that device's PlayerPrefs
                typeof(LocalSaveDataManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                // The caller's own setup runs last, after the device is restored.
                setup?.Invoke();
            });
            // The hero must be in the login reply's list; List.Find returns null otherwise, and
            // that null reaches SelectHero.
            HeroBaseData hero = User.Me.HeroBaseList.Find(h => h.HeroUUID == uuid);
            AccountManager.Instance.SelectHero(hero);
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null && !Server.IsWaiting), "no selectHero reply");
            Settle();
            return User.Me.CurHero;
        }

        /// <summary>
        /// Hero UUID to account name; static, so it outlives a single test and lets later tests
        /// rejoin heroes made earlier in the process.
        /// </summary>
        static readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
        /// <summary>
        /// Hero UUID to the PersistentPath that hero was played on.
        /// </summary>
        static readonly Dictionary<string, string> Devices = new Dictionary<string, string>();

        /// <summary>
        /// The order is fixed: the old client quits, a fresh game loads, setup runs, and only then
        /// does the connection open and the login go out.
        /// </summary>
        static void LogIn(string user, Action setup)
        {
            // Must come before Load, while the previous client's hero and socket are still in
            // place.
            Quit();
            TestGame.Load();
            setup?.Invoke();
            TestGame.Connect();
            // scene object of the start that the login reply reports to
            new GameObject("DataAnalysisManager").AddComponent<DataAnalysisManager>();
            // Every login uses district 1.
            DistrictManager.CurDistrict = new DistrictData { DisId = 1, DisName = "1" };
            AccountManager.Instance.Login(user);
            // UserId is set by the reply; waiting for IsWaiting too keeps the next request from
            // overlapping this one.
            Assert.True(TestGame.RunUntil(() => User.Me.UserId != null && !Server.IsWaiting), "no login reply");
        }

        /// <summary>The previous client quits as the game does on quit: everything saved, the cached saves sent.</summary>
        static void Quit()
        {
            // User.Me can be null on the very first login, hence the null-conditional.
            HeroInfo hero = User.Me?.CurHero;
            // Nothing is saved for heroes this helper did not join (such as TestGame.NewHero ones)
            // or when the socket is already closed.
            if (hero == null || !Accounts.ContainsKey(hero.HeroUUID) || Server.EDWebSocket == null || !Server.EDWebSocket.IsOpen) return;
            // the hero has played (the main scene would be up): the local cache saves only then
            GameManager.IsGameStart = true;
            try
            {
                LocalDataManager.Instance.SaveAllData();
                MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                Server.SendCachedEventToServer();
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
            // Waits for both save keys to land before closing; closing first could drop the cached
            // events still in flight.
            UntilServer(w => w.Heroes.TryGetValue(hero.HeroUUID, out var h) && h.Saves.ContainsKey("taskData") && h.Saves.ContainsKey("heroCommonData"), "the quitting client's saves did not arrive");
            Server.EDWebSocket.Close();
            // Waiting for the server to mark the hero offline keeps the next login from meeting a
            // still-online session of the same hero.
            UntilServer(w => w.Heroes[hero.HeroUUID].Online == null, "the quitting client is still online");
        }

        /// <summary>Lets the requests the login sends on its own (chat room, its cache) be answered.</summary>
        static void Settle()
        {
            // The chat manager is taken before the main scene loads and is polled afterwards.
            var chat = Singleton<ChatRoomDataManager>.Instance;
            TestGame.AwaitMainScene();
            // The result is ignored: a login that entered no chat room still goes on after this
            // bounded wait.
            TestGame.RunUntil(() => chat.CurrentRoomData != null && chat.CurrentRoomData.ID > 0, 2);
            // Twenty frames with 2 ms sleeps give the remaining unsolicited replies time to arrive
            // and be handled.
            for (int i = 0; i < 20; i++) { EngineLoop.Frame(); Thread.Sleep(2); }
        }

        /// <summary>Sends through the game's own call and runs frames until the reply it waits for is handled.</summary>
        public static void Ask(Action send)
        {
            send();
            // A call the client refuses locally fails here, so refusal tests check IsWaiting
            // directly instead of using Ask.
            Assert.True(Server.IsWaiting, "no request was sent");
            // Fails if the reply never comes within RunUntil's limit.
            Assert.True(TestGame.RunUntil(() => !Server.IsWaiting), "no reply");
        }

        /// <summary>An active object of an open window by path, as the start's click finds it: each name anywhere below the one before.</summary>
        public static GameObject Ui(string path)
        {
            // The search starts at the NGUI root, which covers every open window.
            Transform cur = FensaVel.UI.MMUIManager.UIRoot;
            // Each segment is searched at any depth below the previous match:
            // "FriendsWindow/friend_0/btn_send" finds friend_0 somewhere under FriendsWindow, then
            // btn_send somewhere under that row.
            foreach (string name in path.Split('/'))
            {
                // After one segment misses, cur stays null and the assert below reports the whole
                // path.
                cur = cur == null ? null : Deep(cur, name);
            }
            Assert.True(cur != null, "no active " + path);
            return cur.gameObject;
        }

        /// <summary>
        /// Direct children are checked first, then the search goes depth-first into active
        /// children, so the shallowest active match under a parent wins.
        /// </summary>
        static Transform Deep(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).name == name && t.GetChild(i).gameObject.activeInHierarchy) return t.GetChild(i);
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                // Inactive subtrees are skipped whole, so hidden copies of a name are never
                // returned.
                if (!c.gameObject.activeInHierarchy) continue;
                Transform r = Deep(c, name);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>Runs frames until the server stand-in's state shows cond.</summary>
        public static void UntilServer(Func<GameServer.World, bool> cond, string what)
        {
            // The World is read once and locked for every evaluation of cond, so the condition
            // never sees it half-updated.
            GameServer.World w = GameServer.Program.World;
            Assert.True(TestGame.RunUntil(() => { lock (w) return cond(w); }), what);
        }

        /// <summary>The server stand-in's record of a hero, read under its lock.</summary>
        public static T OnServer<T>(string uuid, Func<GameServer.Hero, T> read)
        {
            GameServer.World w = GameServer.Program.World;
            // The indexer throws KeyNotFoundException when the server has no hero with that UUID.
            lock (w) return read(w.Heroes[uuid]);
        }

        /// <summary>Gives the hero diamonds and saves them, as a purchase would; the server then holds them too.</summary>
        public static void GiveDiamonds(int diamond)
        {
            HeroInfo hero = User.Me.CurHero;
            // Sets the total outright rather than adding, so tests start from a known 100 or 600.
            hero.Diamond = diamond;
            hero.SaveCommonData();
            // Sends the save at once instead of waiting for the game's own flush.
            Server.SendCachedEventToServer();
            // Returns only when the server's copy matches, so server-side checks such as a red
            // packet's cost use this amount.
            UntilServer(w => w.Heroes[hero.HeroUUID].Diamond == diamond, "diamonds not saved on the server");
        }
    }

    public class MailTests
    {
        [Fact]
        public void MailFromTheServerIsListedOpenedAndItsRewardTaken()
        {
            // The welcome mail's 1000 gold and 500 diamonds give the expected totals below.
            HeroInfo hero = SocialPlayers.Join("mail");
            var box = Singleton<MailBoxManager>.Instance;
            // the createHero reply carries the welcome mail (1000 gold, 500 diamonds)
            MailData welcome = Assert.Single(box.CurrentMailDataList);
            Assert.False(welcome.IsReceived);
            // Gold is cast to int for every comparison in these tests.
            int gold = (int)hero.Gold, diamond = hero.Diamond;

            // the mailbox lists it (and asks for the current list); its row opens the mail
            SocialPlayers.Ask(() => FensaVel.UI.MMUIManager.Instance.OpenWindow("MailBoxPopup"));
            // Taken again after the refresh, since the reply may replace the list with new
            // MailData objects.
            welcome = Assert.Single(box.CurrentMailDataList);
            NGUIClick.Click(SocialPlayers.Ui("MailBoxPopup/mail_0"));
            Assert.Equal(welcome.MailTitle, SocialPlayers.Ui("OpenMailPopup/TitleLabel").GetComponent<UILabel>().text);
            // The receive button sends the claim; Ask waits until its reply has paid the reward.
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("OpenMailPopup/ReceiveButton")));

            Assert.Equal(gold + 1000, (int)hero.Gold);
            Assert.Equal(diamond + 500, (int)hero.Diamond);
            Assert.True(welcome.IsReceived);
            // The server's own record marks the mail as received, not just the client's copy.
            Assert.True(SocialPlayers.OnServer(hero.HeroUUID, h => h.Mails[0].IsReceived));
            // the mailbox shows it taken
            SocialPlayers.Ask(() => FensaVel.UI.MMUIManager.Instance.OpenWindow("MailBoxPopup"));
            // Reopening refreshes the list, and the row's AlreadyRec marker is then visible.
            Assert.True(SocialPlayers.Ui("MailBoxPopup/mail_0/AlreadyRec").activeSelf);
            // a second try within 5 s is not sent
            box.TryReceiveAMail(welcome);
            // No request was sent, and the gold below is unchanged.
            Assert.False(SocialPlayers.Server.IsWaiting);
            Assert.Equal(gold + 1000, (int)hero.Gold);
        }

        [Fact]
        public void BatchClaimTakesNormalMailsAndLeavesCompensationForHand()
        {
            HeroInfo hero = SocialPlayers.Join("mails");
            GameServer.World w = GameServer.Program.World;
            lock (w)
            {
                // The mail is written straight into the server World under its lock, tagged
                // Compensate, with a 50-diamond reward.
                var rewards = GameServer.World.Arr();
                var r = GameServer.World.Obj();
                r["Type"] = "Diamond"; r["ID"] = 0; r["Value"] = 50;
                rewards.Add(r);
                w.SendMail(w.Heroes[hero.HeroUUID], "补偿", "月卡补偿", "GM", rewards, null, "Compensate");
            }
            var box = Singleton<MailBoxManager>.Instance;
            // Fetches the list again so the client sees the server-made mail.
            SocialPlayers.Ask(() => box.AskForServerData());
            // Two mails: the welcome one and the compensation.
            Assert.Equal(2, box.CurrentMailDataList.Count);
            int gold = (int)hero.Gold, diamond = hero.Diamond;

            SocialPlayers.Ask(() => box.TryReceiveAllMails());

            // the welcome mail is paid; the compensation waits
            Assert.Equal(diamond + 500, (int)hero.Diamond);
            Assert.Equal(gold + 1000, (int)hero.Gold);
            Assert.True(box.CurrentMailDataList.Find(m => m.mailTag == MailTag.Normal).IsReceived);
            Assert.False(box.CurrentMailDataList.Find(m => m.mailTag == MailTag.Compensate).IsReceived);
            // The server also still holds the compensation as unclaimed.
            Assert.False(SocialPlayers.OnServer(hero.HeroUUID, h => h.Mails.Find(m => m.Tag == "Compensate").IsReceived));
        }
    }

    public class FriendsTests
    {
        [Fact]
        public void RequestAcceptedThenFriendCoinSentAndReceived()
        {
            // B is made first; A's Join then quits B, saving his data.
            string b = SocialPlayers.Join("friendB").HeroUUID;
            HeroInfo a = SocialPlayers.Join("friendA");
            var friends = Singleton<FriendsManager>.Instance;
            // A finds B by his ID on the add page and asks him from his card
            FensaVel.UI.MMUIManager.Instance.OpenWindow("FriendsWindow");
            NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/btn_add"));
            // The search field takes B's hero UUID.
            NGUIClick.Type(SocialPlayers.Ui("FriendsWindow/input_search"), b);
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/btn_search")));
            Assert.Equal(b, friends.SearchedFriend.UUID);
            NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/friend_0/btn_apply"));
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("FriendApplyPopup/btn_apply")));
            // The sent request clears SearchedFriend.
            Assert.Null(friends.SearchedFriend);

            // B logs in again: the request is in the login reply; B accepts it on the request page
            SocialPlayers.Rejoin(b);
            // The manager is looked up again after every login and never reused from the client
            // before.
            friends = Singleton<FriendsManager>.Instance;
            FriendRequestInfo request = Assert.Single(friends.FriendRequestList);
            Assert.Equal(a.HeroUUID, request.UUID);
            FensaVel.UI.MMUIManager.Instance.OpenWindow("FriendsWindow");
            // Switches the window to its request page, whose first row carries btn_pass.
            NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/btn_apply"));
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/friend_0/btn_pass")));
            FriendInfo friendA = Assert.Single(friends.FriendsList);
            Assert.Empty(friends.FriendRequestList);
            // Taken before sending, to check the send spends exactly one.
            int sends = Singleton<DailyDataManager>.Instance.LeftFriCoinSendTime;
            NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/btn_list"));
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/friend_0/btn_send")));
            Assert.True(friendA.IsSendToday);
            // One coin sent makes likability 1.
            Assert.Equal(1, friendA.Likability);
            Assert.Equal(sends - 1, (int)Singleton<DailyDataManager>.Instance.LeftFriCoinSendTime);
            // The row is reached through its likability label's parent; its send button is hidden
            // once the coin is sent.
            Assert.False(SocialPlayers.Ui("FriendsWindow/friend_0/label_likability").transform.parent.Find("btn_send").gameObject.activeSelf);

            // A finds B as a friend with a coin waiting and takes it
            HeroInfo hero = SocialPlayers.Rejoin(a.HeroUUID);
            friends = Singleton<FriendsManager>.Instance;
            FriendInfo friendB = Assert.Single(friends.FriendsList);
            // The coin B sent shows as Available to A after A's login.
            Assert.Equal(ReceiveState.Available, friendB.ReceiveState);
            int coins = hero.FriendCoin;
            FensaVel.UI.MMUIManager.Instance.OpenWindow("FriendsWindow");
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("FriendsWindow/friend_0/btn_receive")));
            Assert.Equal(ReceiveState.Received, friendB.ReceiveState);
            // Taking one coin adds 5 friend coins.
            Assert.Equal(coins + 5, (int)hero.FriendCoin);
        }
    }

    public class FriendRulesTests
    {
        /// <summary>
        /// A friend card with the given UUID, or a random one; the remaining arguments are fixed
        /// and the same for every card.
        /// </summary>
        static FriendInfo Stranger(string uuid = null) =>
            new FriendInfo(uuid ?? Guid.NewGuid().ToString("N"), "someone", HeroType.Mage, 100, 5, DateTime.Now, false, 0, 0, 0, 0, 0);

        [Fact]
        public void RequestsAndCoinsAreRefusedBeforeSendingWhenTheRulesSaySo()
        {
            // Loaded without connecting; each refusal is checked only by IsWaiting staying false.
            TestGame.Load();
            HeroInfo me = TestGame.NewHero();
            var friends = Singleton<FriendsManager>.Instance;
            ServerManager server = SocialPlayers.Server;

            friends.SendFriendRequest(Stranger(me.HeroUUID));          // oneself
            Assert.False(server.IsWaiting);
            FriendInfo friend = Stranger();
            // Put straight into the list, making it a friend without any request.
            friends.FriendsList.Add(friend);
            friends.SendFriendRequest(Stranger(friend.UUID));          // already a friend
            Assert.False(server.IsWaiting);
            var applied = Stranger();
            applied.IsApply = true;
            // The list overload skips cards already asked, so nothing is left to send.
            friends.SendFriendRequest(new List<FriendInfo> { applied }); // asked already: nothing left to send
            Assert.False(server.IsWaiting);
            // A limit of 1 with one friend already listed makes the list full.
            MonoSingleton<UniData>.Instance.FriendLimit = 1;            // list full
            friends.SendFriendRequest(Stranger());
            Assert.False(server.IsWaiting);

            // The friend-coin rules are tested one at a time: each rule is set alone, with the
            // earlier one cleared.
            friend.IsSendToday = true;                                  // coin sent today already
            friends.SendFriendCoin(friend);
            Assert.False(server.IsWaiting);
            // Cleared, so only the daily send count can refuse the next call.
            friend.IsSendToday = false;
            Singleton<DailyDataManager>.Instance.LeftFriCoinSendTime = 0;   // no sends left today
            friends.SendFriendCoin(friend);
            Assert.False(server.IsWaiting);
            // Only the daily receive count is checked for receiving.
            Singleton<DailyDataManager>.Instance.LeftFriCoinReceiveTime = 0;
            friends.ReceiveFriendCoin(friend);
            Assert.False(server.IsWaiting);
        }

        [Fact]
        public void PushedRequestAndNewFriendAreAddedOnce()
        {
            TestGame.Load();
            TestGame.NewHero();
            var friends = Singleton<FriendsManager>.Instance;
            string uuid = Guid.NewGuid().ToString("N");
            // as the server pushes them (SimpleJson fields plus RequestId / Likability, IsSendToday, ReceiveState)
            string simple = "\"HeroUUID\":\"" + uuid + "\",\"Name\":\"pal\",\"HeroType\":\"Archer\",\"Power\":120,\"CurLevel\":7,\"CardType\":0,\"Privilege\":2,\"UpgradeLevel\":1,\"OfflineTime\":\"1797230000\"";
            // RequestId arrives as the string "17" and is kept as FriendRequestId.
            SocialPlayers.Server.OnServerMessage("newFriendRequest", JsonMapper.ToObject("{" + simple + ",\"RequestId\":\"17\"}"));
            FriendRequestInfo request = Assert.Single(friends.FriendRequestList);
            Assert.Equal("17", request.FriendRequestId);
            Assert.Equal(uuid, request.UUID);

            // The same friend payload is pushed twice below.
            string friend = "{" + simple + ",\"Likability\":3,\"IsSendToday\":false,\"ReceiveState\":1}";
            SocialPlayers.Server.OnServerMessage("newFriend", JsonMapper.ToObject(friend));
            SocialPlayers.Server.OnServerMessage("newFriend", JsonMapper.ToObject(friend));
            // The second push of the same friend adds nothing.
            FriendInfo added = Assert.Single(friends.FriendsList);
            Assert.Equal(HeroType.Archer, added.HType);
            Assert.Equal(3, added.Likability);
            // ReceiveState 1 in the payload maps to Available.
            Assert.Equal(ReceiveState.Available, added.ReceiveState);
            Assert.Equal(2, added.Privilege);
        }
    }

    public class ChatTests
    {
        [Fact]
        public void LinesReachTheRoomAndABlackedOutSenderDisappears()
        {
            HeroInfo b = SocialPlayers.Join("chatB");
            var chat = Singleton<ChatRoomDataManager>.Instance;
            // Settle waited for this room, entered on its own at login.
            Assert.True(chat.CurrentRoomData.ID > 0, "no room entered at login");
            // A random line makes the assertions find this test's message among any others in the
            // room.
            string words = "hi " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // typed into the hub's chat panel
            FensaVel.UI.MMUIManager.Instance.OpenWindow("MenuFixWindow");
            NGUIClick.Click(SocialPlayers.Ui("MenuFixWindow/btn_chat"));
            NGUIClick.Type(SocialPlayers.Ui("MenuFixWindow/InputField"), words);
            NGUIClick.Click(SocialPlayers.Ui("MenuFixWindow/btn_Send"));
            // the server sends the line back to the room, the sender too, and the panel shows it
            Assert.True(TestGame.RunUntil(() => chat.CurrentChatLineDataList.Exists(l => l.Content == words)), "own line not shown");
            // The panel's labels show it, not just the data list.
            Assert.Contains(words, SocialPlayers.Ui("MenuFixWindow/ChatScroll").GetComponentsInChildren<UILabel>().Select(l => l.text));

            // B's room ID is kept for A to enter after B's client has quit.
            int room = chat.CurrentRoomData.ID;
            SocialPlayers.Join("chatA");
            chat = Singleton<ChatRoomDataManager>.Instance;
            // into B's room, as the room list does
            SocialPlayers.Ask(() => chat.EnterARoom(room));
            Assert.Equal(room, chat.CurrentRoomData.ID);
            // the room's cache holds B's line
            Assert.True(TestGame.RunUntil(() => chat.CurrentChatLineDataList.Exists(l => l.SenderUUID == b.HeroUUID)), "room cache not shown");
            chat.AddToBlackList(b.HeroUUID, b.UserHeroName, b.HeroType);
            // Adding to the black list removes that sender's lines already shown, not just later
            // ones.
            Assert.DoesNotContain(chat.CurrentChatLineDataList, l => l.SenderUUID == b.HeroUUID);
            Assert.Single(chat.MyBlackList);
            // User.Me.CurHero is now A, so this checks A's black list on the server.
            SocialPlayers.UntilServer(w => w.Heroes[User.Me.CurHero.HeroUUID].BlackList.Contains(b.HeroUUID), "black list not saved on the server");
            // a pushed line from him is dropped; one from anyone else is shown
            chat.AddANewChatLine(new ChatLineData(b.UserHeroName, 0, "again", b.HeroUUID, DateTime.Now, false, b.HeroType));
            // A line pushed afterwards from the same sender is dropped too.
            Assert.DoesNotContain(chat.CurrentChatLineDataList, l => l.SenderUUID == b.HeroUUID);
            chat.DeleteFromBlackList(b.HeroUUID);
            // Removing the entry empties the black list again.
            Assert.Empty(chat.MyBlackList);
        }

        /// <summary>
        /// The sender string is used as both name and UUID; values are concatenated raw into the
        /// JSON, so they must contain no quotes.
        /// </summary>
        static JsonData Pushed(int room, string sender, string text) => JsonMapper.ToObject(
            "{\"senderName\":\"" + sender + "\",\"senderUUID\":\"" + sender + "\",\"senderLevel\":1,\"heroType\":\"Mage\",\"content\":\"" + text +
            "\",\"sendTime\":\"1797230000\",\"isGuildMsg\":false,\"chatLineType\":\"normal\",\"roomID\":" + room + "}");

        [Fact]
        public void LinesWaitForTheRoomCacheOtherRoomsAreDroppedAndOnlyTheLastFiftyKept()
        {
            TestGame.Load();
            TestGame.NewHero();
            var chat = Singleton<ChatRoomDataManager>.Instance;
            ServerManager server = SocialPlayers.Server;
            // Starts waiting for room 3's cache; pushed lines are held until it arrives.
            chat.GetInitRoomChatCache(3, "room 3");
            server.OnServerMessage("newChatMessage", Pushed(3, "early", "while waiting"));
            server.OnServerMessage("newChatMessage", Pushed(4, "other", "another room"));
            // The room 3 line is held and the room 4 line dropped, so nothing is shown yet.
            Assert.Empty(chat.CurrentChatLineDataList);
            var cache = JsonMapper.ToObject("{\"isSuccess\":true,\"roomID\":3,\"chatList\":[]}");
            cache["chatList"].Add(Pushed(3, "old1", "a"));
            cache["chatList"].Add(Pushed(3, "old2", "b"));
            server.OnServerMessage("getChatRoomCache", cache);
            // Cached lines come first, then the line held while waiting: old1, old2, early.
            Assert.Equal(new[] { "old1", "old2", "early" }, chat.CurrentChatLineDataList.Select(l => l.SenderUUID));
            // Lines from the cache carry the iscached flag.
            Assert.True(chat.CurrentChatLineDataList[0].iscached);

            for (int i = 0; i < 60; i++) server.OnServerMessage("newChatMessage", Pushed(3, "p" + i, "line"));
            // 3 + 60 = 63 lines, trimmed to MaxChatLineCount; with a limit of 50, the first 13 go
            // (old1, old2, early, p0 to p9).
            Assert.Equal(ChatRoomDataManager.MaxChatLineCount, chat.CurrentChatLineDataList.Count);
            Assert.Equal("p59", chat.CurrentChatLineDataList[^1].SenderUUID);
            // So the oldest kept line is p10 and the newest p59, taken with the ^1 index from the
            // end.
            Assert.Equal("p10", chat.CurrentChatLineDataList[0].SenderUUID);
        }

        [Fact]
        public void RedPacketCostsTheSenderAndItsShareIsTakenOnce()
        {
            HeroInfo hero = SocialPlayers.Join("redpack");
            // A known 100 diamonds, also held on the server, which checks the packet's cost.
            SocialPlayers.GiveDiamonds(100);
            var chat = Singleton<ChatRoomDataManager>.Instance;

            // more than he has: the server refuses, nothing is taken
            SocialPlayers.Ask(() => chat.SendRedPack("too much", 2, 500, RedPackTypeEnum.small));
            Assert.Equal(100, (int)hero.Diamond);

            SocialPlayers.Ask(() => chat.SendRedPack("good luck", 2, 10, RedPackTypeEnum.small));
            // A 10-diamond packet in 2 shares costs the sender 10 at once.
            Assert.Equal(90, (int)hero.Diamond);
            Assert.True(TestGame.RunUntil(() => chat.CurrentChatLineDataList.Exists(l => l.chatLineType == ChatLineTypeEnum.redpack && l.SenderUUID == hero.HeroUUID)), "packet line not shown");
            // FindLast picks the newest packet line from this hero.
            ChatLineData line = chat.CurrentChatLineDataList.FindLast(l => l.chatLineType == ChatLineTypeEnum.redpack && l.SenderUUID == hero.HeroUUID);
            Assert.Equal(10, line.RedPackTotal);

            SocialPlayers.Ask(() => chat.OpenRedPack(line.RedPackID));
            int share = chat.waitingPack.MyDiamondCount;
            // With 10 diamonds in 2 shares, each at least 1, the share lies between 1 and 9.
            Assert.InRange(share, 1, 9);
            // the popup the reply opens takes the share
            Assert.True(TestGame.RunUntil(() => !SocialPlayers.Server.IsWaiting && (int)hero.Diamond == 90 + share), "share not taken");
            // taken already: not asked again
            chat.GetRedPackDiamond(line.RedPackID, share);
            // A second claim of the same packet sends nothing.
            Assert.False(SocialPlayers.Server.IsWaiting);
            // The server's total agrees: 100 - 10 + share.
            Assert.Equal(90 + share, SocialPlayers.OnServer(hero.HeroUUID, h => h.Diamond));
        }
    }

    public class GuildTests
    {
        /// <summary>The shipped founding cost in diamonds.</summary>
        public static int CreateCost => (int)MonoSingleton<LocalData>.Instance.GuildCommonSettingList.Find(r => r.ValueDescribe == "CreateGuildCost").CostValue;

        /// <summary>A new hero who founds a guild (paid with the CreateGuildCost diamonds) and leads it.</summary>
        public static HeroInfo Founder(string guildName)
        {
            HeroInfo hero = SocialPlayers.Join("guild");
            // 600 diamonds is enough to pay the founding cost.
            SocialPlayers.GiveDiamonds(600);
            var guild = Singleton<GuildDataManager>.Instance;
            SocialPlayers.Ask(() => guild.AskToCreateGuild(guildName, 3, TermsOfEntry.NoNeed, 0, "we"));
            return hero;
        }

        /// <summary>
        /// A random name keeps guild names unique on the server across tests.
        /// </summary>
        static string NewName() => "G" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void FoundedGuildIsFoundJoinedAndItsMemberKicked()
        {
            string name = NewName();
            HeroInfo leader = SocialPlayers.Join("guild");
            SocialPlayers.GiveDiamonds(600);
            // the castle's guild button opens the create-or-join window (it asks for the guild list)
            SocialPlayers.Ask(() => FensaVel.UI.MMUIManager.Instance.OpenWindow("GuildCreateJoinWindow"));
            NGUIClick.Click(SocialPlayers.Ui("GuildCreateJoinWindow/btn_create"));
            NGUIClick.Type(SocialPlayers.Ui("GuildCreateJoinWindow/inputName"), name);
            NGUIClick.Click(SocialPlayers.Ui("GuildCreateJoinWindow/btn_createGuild"));
            // The create button only opens a confirmation; its yes button sends the request.
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("NormalMessagePopup/btn_yes")));
            var guild = Singleton<GuildDataManager>.Instance;
            Assert.True(guild.MyCurrentGuildStatus.IsInGuild);
            Assert.Equal(GuildAuthor.Leader, guild.MyCurrentGuildStatus.MyAuthor);
            Assert.Equal(name, guild.MyCurrentGuildStatus.BasicGuildData.GuildName);
            // The leader's diamonds drop by exactly the shipped cost.
            Assert.Equal(600 - CreateCost, (int)leader.Diamond);

            // The member's Join quits the leader, whose guild stays on the server.
            HeroInfo member = SocialPlayers.Join("member");
            guild = Singleton<GuildDataManager>.Instance;
            // found by its name in the join page, joined from its row
            SocialPlayers.Ask(() => FensaVel.UI.MMUIManager.Instance.OpenWindow("GuildCreateJoinWindow"));
            NGUIClick.Type(SocialPlayers.Ui("GuildCreateJoinWindow/SearchGuild"), name);
            // Searching by the exact name gives exactly one row.
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildCreateJoinWindow/btn_search")));
            Assert.Single(guild.CurShowDataList);
            // Joining from the row makes the hero a plain member.
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildCreateJoinWindow/itemParent/btn_join")));
            Assert.True(guild.MyCurrentGuildStatus.IsInGuild);
            Assert.Equal(GuildAuthor.Member, guild.MyCurrentGuildStatus.MyAuthor);

            SocialPlayers.Rejoin(leader.HeroUUID);
            guild = Singleton<GuildDataManager>.Instance;
            // After Rejoin the guild state comes from the login reply alone, before any guild
            // request.
            Assert.True(guild.MyCurrentGuildStatus.IsInGuild, "the login reply's guildSimpleData");
            SocialPlayers.Ask(() => guild.GetGuildMemberList());
            // Two members: the leader and the joined hero.
            Assert.Equal(2, guild.MyCurrentGuildStatus.GuildMemberList.Count);
            SocialPlayers.Ask(() => guild.KickMember(member.HeroUUID));
            // After the kick, the server's record of the member holds no guild.
            Assert.Null(SocialPlayers.OnServer(member.HeroUUID, h => h.Guild));
        }

        [Fact]
        public void SearchWithoutMatchEmptiesTheListAndATakenNameCostsNothing()
        {
            string name = NewName();
            // The first founder takes the name, then the second Join quits that client.
            Founder(name);
            HeroInfo hero = SocialPlayers.Join("second");
            SocialPlayers.GiveDiamonds(600);
            var guild = Singleton<GuildDataManager>.Instance;
            SocialPlayers.Ask(() => guild.SearchGuild(name));
            Assert.Single(guild.CurShowDataList);
            SocialPlayers.Ask(() => guild.SearchGuild("no such guild " + Guid.NewGuid()));
            // A search with no match empties the shown list instead of keeping the old rows.
            Assert.Empty(guild.CurShowDataList);

            // Founding under a name already taken is refused by the server.
            SocialPlayers.Ask(() => guild.AskToCreateGuild(name, 1, TermsOfEntry.NoNeed, 0, ""));
            Assert.False(guild.MyCurrentGuildStatus.IsInGuild);
            // Diamonds are still 600: the refusal costs nothing.
            Assert.Equal(600, (int)hero.Diamond);
        }
    }

    public class GuildDonateTests
    {
        [Fact]
        public void DonationPaysGoldForGuildGoldUntilTheDayIsUsedUp()
        {
            HeroInfo hero = GuildTests.Founder("D" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var guild = Singleton<GuildDataManager>.Instance;
            // The Donate1 row gives the gold paid (CostValue), the guild gold earned (GetValue1)
            // and the guild exp added (GetValue2).
            GuildCommonSetting donate1 = MonoSingleton<LocalData>.Instance.GuildCommonSettingList.Find(r => r.ValueDescribe == "Donate1");
            // Gold is set directly so every donation in the test can be paid.
            hero.Gold = 5000;
            // opening the donate window asks for today's donate data
            SocialPlayers.Ask(() => guild.InitGuildDonateData());
            // Starting values, read after the donate data reply.
            int guildGold = guild.MyGuildGoldNumber;
            int chances = guild.MyCurrentGuildStatus.DonateInfo.RemainChance;

            // Each donation reopens the window and presses its first button; Ask asserts the
            // request really went out.
            void Donate()
            {
                // the donate window (its reply opened it) and its first button; the window opens again each time
                FensaVel.UI.MMUIManager.Instance.OpenWindow("GuildDonateWindow");
                SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildDonateWindow/btn_donate1")));
                // Waits out any follow-up request the reply triggers, such as the donate data
                // refresh.
                TestGame.RunUntil(() => !SocialPlayers.Server.IsWaiting);
            }

            Donate();
            Assert.Equal(5000 - (int)donate1.CostValue, (int)hero.Gold);
            Assert.Equal(guildGold + (int)donate1.GetValue1, (int)guild.MyGuildGoldNumber);
            // The remaining chances are refreshed by a later reply, hence the polling.
            Assert.True(TestGame.RunUntil(() => guild.MyCurrentGuildStatus.DonateInfo.RemainChance == chances - 1), "donate data not refreshed");
            // A freshly founded guild's exp equals one donation's GetValue2.
            Assert.Equal((int)donate1.GetValue2, SocialPlayers.OnServer(hero.HeroUUID, h => h.Guild.Exp));

            // Uses up the remaining chances; with 3 chances, two more donations.
            for (int i = 1; i < chances; i++) Donate();
            int gold = (int)hero.Gold, after = guild.MyGuildGoldNumber;
            // no chance left today: refused, nothing paid
            Donate();
            Assert.Equal(gold, (int)hero.Gold);
            Assert.Equal(after, (int)guild.MyGuildGoldNumber);
            // A refused donation leaves donatingInfo null.
            Assert.Null(guild.donatingInfo);
            // the guild's full data from the server leaves the guild gold earned as it is
            SocialPlayers.Ask(() => guild.GetMyGuildData());
            // Full guild data from the server keeps the guild gold earned instead of resetting it.
            Assert.Equal(after, (int)guild.MyGuildGoldNumber);
        }
    }

    public class GuildTechTests
    {
        [Fact]
        public void LearnedTechCostsGuildGoldAndAddsItsBonusUpToTheGuildLevel()
        {
            HeroInfo hero = GuildTests.Founder("T" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var guild = Singleton<GuildDataManager>.Instance;
            GuildTechInfo tech = guild.MyCurrentGuildStatus.TechInfo;
            // Three HP tech levels are listed for a new guild.
            Assert.Equal(3, tech.HPTechDataList.Count);
            // Guild gold is set directly to 1000 so the cost can be read as 1000 - 900 = 100.
            guild.MyGuildGoldNumber = 1000;

            // in the tech window: the first item (health, level 1), then learn
            FensaVel.UI.MMUIManager.Instance.OpenWindow("GuildTechWindow");
            // Clicking the first TechItem clone selects health level 1.
            NGUIClick.Click(SocialPlayers.Ui("GuildTechWindow/TechItem(Clone)"));
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildTechWindow/btn_learn")));
            Assert.True(tech.HPTechDataList[0].isPurchased);
            Assert.Equal(900, (int)guild.MyGuildGoldNumber);
            // A 0.05 health bonus, compared to 3 decimal places.
            Assert.Equal(0.05f, tech.HPbonusValue, 3);
            Assert.Equal(1, SocialPlayers.OnServer(hero.HeroUUID, h => h.HPLevel));
            // The bonus is saved to the server as saveTechBonus, with HPBonus text starting
            // "0.05".
            SocialPlayers.UntilServer(w => w.Heroes[hero.HeroUUID].Saves.TryGetValue("saveTechBonus", out var b) && b["HPBonus"].ToString().StartsWith("0.05"), "tech bonus not saved");

            // level 2 needs a level 2 guild: refused, nothing paid
            guild.LearningTech = tech.HPTechDataList[1];
            SocialPlayers.Ask(() => guild.LearnNewGuildTech(2, tech.HPTechDataList[1].bonusType.ToString()));
            Assert.False(tech.HPTechDataList[1].isPurchased);
            Assert.Equal(900, (int)guild.MyGuildGoldNumber);
        }
    }

    public class GuildGiftTests
    {
        [Fact]
        public void AskedFragmentIsGivenOnceAndEarnsGuildGold()
        {
            HeroInfo asker = SocialPlayers.Join("asker");
            SocialPlayers.GiveDiamonds(600);
            var guild = Singleton<GuildDataManager>.Instance;
            SocialPlayers.Ask(() => guild.AskToCreateGuild("F" + Guid.NewGuid().ToString("N").Substring(0, 8), 1, TermsOfEntry.NoNeed, 0, ""));
            // The guild ID is kept for the giver to join later.
            int guildId = guild.MyCurrentGuildStatus.BasicGuildData.GuildID;
            // the rune store's free ten-draw gives the class rune, the one rune that can be asked for
            Singleton<GeniusStoreManager>.Instance.GoldTence();
            // The draw gives exactly one rune, which is then the one asked for.
            GeniusInfo rune = Assert.Single(asker.GeniusList);
            SocialPlayers.Ask(() => guild.InitGuildGiftData());   // GuildMainWindow's gift button
            NGUIClick.Click(SocialPlayers.Ui("GuildGiftWindow/btn_request"));
            NGUIClick.Click(SocialPlayers.Ui("GuildGeniusRequestPopup/OptionalRequestGenius(Clone)"));
            // The request popup's accept button sends the request for the selected rune.
            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildGeniusRequestPopup/acceptBtn")));
            Assert.True(TestGame.RunUntil(() => guild.MyCurrentGuildStatus.GiftInfo.RequestList.Count == 1), "own request not listed");
            // The request needs as many fragments as the rune's RequestNum.
            Assert.Equal((int)rune.RequestNum, guild.MyCurrentGuildStatus.GiftInfo.RequestList[0].TotalNeedNumber);
            // one request a day: a second is refused before the popup opens
            Assert.Equal(0, (int)guild.MyCurrentGuildStatus.GiftInfo.RequestChanceRemain);
            NGUIClick.Click(SocialPlayers.Ui("GuildGiftWindow/btn_request"));
            // With no chance left, the request button does not open the popup.
            Assert.False(FensaVel.UI.MMUIManager.Instance.IsWindowOpen("GuildGeniusRequestPopup"));

            // The giver's Join quits the asker, whose request stays on the server.
            HeroInfo giver = SocialPlayers.Join("giver");
            guild = Singleton<GuildDataManager>.Instance;
            // Joins by the asker's guild ID.
            SocialPlayers.Ask(() => guild.AskToJoinGuild(guildId));
            Singleton<GeniusStoreManager>.Instance.GoldTence();
            // The giver's own draw gives fragments of the same rune.
            int frags = giver.GeniusFragList[rune.Id];
            Assert.True(frags > 0);
            SocialPlayers.Ask(() => guild.InitGuildGiftData());
            // The only request listed is the asker's.
            GeniusGiftRequestData request = Assert.Single(guild.MyCurrentGuildStatus.GiftInfo.RequestList);
            Assert.Equal(asker.HeroUUID, request.MemberUUID);
            int guildGold = guild.MyGuildGoldNumber;

            SocialPlayers.Ask(() => NGUIClick.Click(SocialPlayers.Ui("GuildGiftWindow/GeniusRequestItem(Clone)/btn_send")));
            Assert.Equal(frags - 1, (int)giver.GeniusFragList[rune.Id]);
            // Giving earns the rune's GuildGoldGet in guild gold.
            Assert.Equal(guildGold + (int)rune.GuildGoldGet, (int)guild.MyGuildGoldNumber);
            // The refreshed request shows one fragment given and no gifts left for this giver.
            Assert.True(TestGame.RunUntil(() => guild.MyCurrentGuildStatus.GiftInfo.RequestList.Exists(r => r.CurNumber == 1 && r.MyGiftTimeRemain == 0)), "request not refreshed");
            // the asker gets the fragment by mail
            Assert.True(SocialPlayers.OnServer(asker.HeroUUID, h => h.Mails.Exists(m => m.Rewards.ToJson().Contains("GeniusFrag"))));

            // his gifts to this request are used up: refused before sending, nothing spent
            TestGame.RunUntil(() => !SocialPlayers.Server.IsWaiting);
            NGUIClick.Click(SocialPlayers.Ui("GuildGiftWindow/GeniusRequestItem(Clone)/btn_send"));
            // A second gift to the same request is refused before sending.
            Assert.False(SocialPlayers.Server.IsWaiting);
            Assert.Equal(frags - 1, (int)giver.GeniusFragList[rune.Id]);
        }
    }

    public class GuildBossTests
    {
        [Fact]
        public void FightUsesAChanceAndItsDamageEarnsTheReachedAttendReward()
        {
            HeroInfo hero = SocialPlayers.Join("boss");
            SocialPlayers.GiveDiamonds(600);
            var guild = Singleton<GuildDataManager>.Instance;
            SocialPlayers.Ask(() => guild.AskToCreateGuild("B" + Guid.NewGuid().ToString("N").Substring(0, 8), 1, TermsOfEntry.NoNeed, 0, ""));
            // opening the boss window
            SocialPlayers.Ask(() => guild.InitGuildBossData());
            GuildBossStatusInfo boss = guild.MyCurrentGuildStatus.BossInfo;
            Assert.Equal(3, boss.GuildBossDataList.Count);
            Assert.Equal(3, boss.ChallengeChanceRemain);
            Assert.Equal(3, guild.AllGuildBossInfoList.Count);
            // The asserted entry comes from the boss list in the reply.
            Assert.Equal(12, guild.AllGuildBossInfoList[0].FashionData[(FashionPos)1]);

            // The boss to fight is chosen directly, as the window's selection would do.
            guild.CurSelectGuildBoss = guild.AllGuildBossInfoList[0];
            SocialPlayers.Ask(() => guild.StartGuildBossFight(1));
            // Starting the fight takes one of the 3 chances on the server.
            Assert.Equal(2, SocialPlayers.OnServer(hero.HeroUUID, h => h.GuildBossChance));
            int gold = (int)hero.Gold, diamond = hero.Diamond;
            // the hero's hits on the boss, as the combat log reports them
            var shell = IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance;
            // Combat logs count as boss damage only while this flag is set; it is cleared right
            // after the hits.
            shell.m_FightingGuildBoss = true;
            IxdeZo.Role.Monster bossOnScene = new GameObject("boss").AddComponent<IxdeZo.Role.Monster>();
            foreach (float hit in new[] { 1000f, 500f })
            {
                // Two hits on the same monster give 1500 damage in total.
                MessageManager.Instance.CastEvent("Stage", "NewCombatLog", FensaVel.UI.MMUIHelper.Hash("newValue", new CombatLog { TargetRole = bossOnScene, DamageValue = hit }));
            }
            shell.m_FightingGuildBoss = false;
            // the reward reached (1000 damage: gold and diamonds) is granted and shown; the stage's
            // "GuildBossClear" it casts last finds no hero on a stage here
            Record.Exception(() => guild.EndGuildBossFight());
            Assert.True(FensaVel.UI.MMUIManager.Instance.IsWindowOpen("GuildBossAttendRewardPopup"));
            Assert.Equal(gold + 500, (int)hero.Gold);
            // 1500 damage reaches the reward worth +500 gold and +5 diamonds.
            Assert.Equal(diamond + 5, (int)hero.Diamond);

            SocialPlayers.Ask(() => guild.GetGuildBossData());
            // The server adds the 1500 damage to the guild's total.
            Assert.Equal(1500, boss.TotalDamage);
            // The boss's remaining HP drops by the same 1500.
            Assert.Equal(1000000 - 1500, boss.GuildBossDataList[0].HPRemain);
        }

        [Fact]
        public void RewardRefreshPushClearsTheTakenRecords()
        {
            TestGame.Load();
            TestGame.NewHero();
            var guild = Singleton<GuildDataManager>.Instance;
            // One record is marked taken, so the push's reset can be seen.
            guild.BossKillPrizeRecordList[0] = true;
            guild.IsGuildBossRankPrizeReceived = true;
            SocialPlayers.Server.OnServerMessage("needRefreshGuildBossReward", JsonMapper.ToObject("{}"));
            // The push keeps three records and sets every one to false.
            Assert.Equal(3, guild.BossKillPrizeRecordList.Count);
            Assert.DoesNotContain(true, guild.BossKillPrizeRecordList);
            Assert.False(guild.IsGuildBossRankPrizeReceived);
        }
    }

    public class GuildTaskTests
    {
        [Fact]
        public void OpenTasksAreMovedByTheirEventsTakenInTheWindowAndStartOverWhenTheDayTurns()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var tasks = Singleton<GuildTaskManager>.Instance;

            // only the shipped tasks open at the hero's level are drawn
            int level = (int)hero.CurLevel;
            // The expected IDs are the distinct shipped task IDs with Level at most the hero's
            // level, sorted, matched against the drawn tasks sorted.
            Assert.Equal(MonoSingleton<LocalData>.Instance.GuildTaskDataList.Where(r => r.Level <= level).Select(r => r.ID).Distinct().OrderBy(i => i),
                tasks.CurrentTaskList.Select(t => t.ID).OrderBy(i => i));
            GuildTaskInfo kill = tasks.CurrentTaskList.Find(t => t.TheTaskType == GuildTaskType.KillMonster);
            var messages = Singleton<MessageManager>.Instance;
            // Each NormalMonsterKill event moves the kill task by one, TargetValue times in all.
            for (int i = 0; i < (int)kill.TargetValue; i++) messages.CastEvent("Stage", "NormalMonsterKill");
            Assert.True(kill.IsCompleted);
            Assert.Equal((int)kill.TargetValue, tasks.CommonData.monsterKillNum);

            // the window's button takes the completed task's reward; an open one is refused
            FensaVel.UI.MMUIManager.Instance.OpenWindow("GuildTaskWindow");
            // other is 1 when the kill task is first and 0 otherwise, so the list needs at least
            // two tasks; that other task is still open.
            int index = tasks.CurrentTaskList.IndexOf(kill), other = index == 0 ? 1 : 0;
            NGUIClick.Click(SocialPlayers.Ui("GuildTaskWindow/task_" + other + "/btn_get"));
            // Clicking an open task's button finishes nothing.
            Assert.Empty(tasks.FinishTaskList);
            int gold = (int)hero.Gold;
            NGUIClick.Click(SocialPlayers.Ui("GuildTaskWindow/task_" + index + "/btn_get"));
            // The gold gained is the kill task's Gold reward; Find returns null and this throws if
            // it has none.
            Assert.Equal(gold + kill.RewardList.Find(r => r.RewardType == CommonRewardType.Gold).Value, (int)hero.Gold);
            Assert.Contains(kill, tasks.FinishTaskList);
            Assert.DoesNotContain(kill, tasks.CurrentTaskList);
            // The window's finished count shows the one task taken.
            Assert.Equal("今日已完成: 1", SocialPlayers.Ui("GuildTaskWindow/label_finish").GetComponent<UILabel>().text);

            // a new day: counters and done tasks start over
            SocialPlayers.Server.OnServerMessage("needRefreshCommonData", JsonMapper.ToObject("{}"));
            Assert.Equal(0, tasks.CommonData.monsterKillNum);
            Assert.Empty(tasks.FinishTaskList);
            // Every current task starts again from 0.
            Assert.All(tasks.CurrentTaskList, t => Assert.Equal(0, (int)t.CurrentValue));
        }
    }

    public class AnnouncementTests
    {
        [Fact]
        public void AnnouncementComesFromTheServerAndALoginWithoutOneKeepsIt()
        {
            TestGame.Load();
            TestGame.NewHero();
            GameServer.World w = GameServer.Program.World;
            string title = "notice " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The title is set on the server under its lock, so the reply must carry this exact
            // text.
            lock (w) w.AnnouncementTitle = title;
            var news = Singleton<AnnouncementManager>.Instance;
            news.GetAnnoucement();
            Assert.True(TestGame.RunUntil(() => news.IsAnnouncementLoaded), "no announcement reply");
            Assert.Equal(title, news.AnnouncementTitle);
            // The content is compared with the server's text, read under the same lock.
            lock (w) Assert.Equal(w.AnnouncementText, news.AnnouncementContent);

            // A login reply with no announcement key leaves the loaded title in place.
            news.GetAnnouncementWhenLogin(JsonMapper.ToObject("{\"isSuccess\":true}"));
            Assert.Equal(title, news.AnnouncementTitle);
            // One that has the key replaces both title and content.
            news.GetAnnouncementWhenLogin(JsonMapper.ToObject("{\"announcement\":{\"title\":\"t2\",\"content\":\"c2\"}}"));
            Assert.Equal("t2", news.AnnouncementTitle);
            Assert.Equal("c2", news.AnnouncementContent);
        }
    }

    public class AnalyticsTests
    {
        [Fact]
        public void BehaviourIsSentToTheServerWithTheHero()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var log = new StringWriter();
            TextWriter stdout = Console.Out;
            // The server log goes to Console.Out; a synchronized writer captures it safely from
            // other threads.
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                string key = "open " + Guid.NewGuid().ToString("N").Substring(0, 6);
                SocialPlayers.Server.UserBehavior(key, "FriendsWindow");
                Assert.True(TestGame.RunUntil(() => log.ToString().Contains(key)), "userBehavior did not reach the server");
                // The received message's log line has the "<- userBehavior" mark and this test's
                // random key.
                string line = log.ToString().Split('\n').First(l => l.Contains("<- userBehavior") && l.Contains(key));
                // The JSON starts at the first '{' on that line; its data field carries the hero's
                // fields.
                JsonData data = JsonMapper.ToObject(line.Substring(line.IndexOf('{')))["data"];
                Assert.Equal(hero.HeroUUID, data["uuid"].ToString());
                Assert.Equal(hero.UserHeroName, data["userName"].ToString());
                Assert.Equal("FriendsWindow", data["behaviorData"].ToString());
            }
            finally
            {
                // Restored in finally so later tests write to the real console even if an assert
                // fails.
                Console.SetOut(stdout);
            }
        }
    }

    public class HotfixTests
    {
        [Fact]
        public void WithoutAHotfixAHotfixedMethodRunsItsCSharpBody()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var dungeons = Singleton<DungeonManager>.Instance;
            // The unlock stage of the first level of dungeon 1.
            int unlock = dungeons.AllDungeonList[1][0].UnlockStageId;
            // the C# body: a tower opens once CurMaxStage is past its first level's UnlockStageId
            hero.CurMaxStage = unlock;
            // CurMaxStage equal to UnlockStageId still leaves the tower locked.
            Assert.False(dungeons.IsDungeonUnlocked(1));
            hero.CurMaxStage = unlock + 1;
            // One past it opens it: with an UnlockStageId of 10, 10 is locked and 11 is open.
            Assert.True(dungeons.IsDungeonUnlocked(1));
        }
    }
}
