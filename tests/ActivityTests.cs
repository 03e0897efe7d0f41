/*
 * Runs the game's activity, purchase, VIP and month card, task, magic card, rank, sign-in,
 * seven-day, activity hub and offline gift features end to end, and checks the state, saved data
 * and message keys they leave behind. Act holds the steps the tests share: making a hero through
 * the login path against the GameServer world, stepping frames with EngineLoop, tapping NGUI
 * objects found by path, feeding server replies into ServerManager.OnServerMessage, and reading
 * the hero's save data after a forced cache flush. Each test calls TestGame.Load first, then gets
 * a hero with Act.ServerHero when it needs real server round trips, or with TestGame.NewHero
 * otherwise. Application.platform and the billing listener are static, so every test that changes
 * them puts them back in a finally block.
 */
using System.Collections;
using IxdeZo;
using IxdeZo.Data;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>Shared steps of the activity, purchase and task tests.</summary>
    static class Act
    {
        /// <summary>A hero the server stand-in knows: login and createHero sent through AccountManager, as the windows do.</summary>
        public static HeroInfo ServerHero()
        {
            // The connection, the analytics object and a current district are all set up before
            // the login request; the district is assigned directly instead of being chosen in a
            // window.
            TestGame.Connect();
            Analytics();
            DistrictManager.CurDistrict = new DistrictData { DisId = 1, DisName = "test" };
            // A new GUID on every call keeps each test's account and hero name unique in the
            // shared server world. The "N" format gives 32 hex digits with no dashes, and the hero
            // name is "D" followed by the first 10 of them.
            string id = Guid.NewGuid().ToString("N");
            AccountManager.Instance.Login("testsD-" + id);
            // RunUntil steps frames until the login reply has filled User.Me.UserId. A false
            // result means no reply arrived, and the assert message says which request failed.
            Assert.True(TestGame.RunUntil(() => !string.IsNullOrEmpty(User.Me.UserId)), "no login reply");
            AccountManager.Instance.CreateHero(HeroType.Warrior, "D" + id.Substring(0, 10));
            // Waits the same way until the createHero reply has given User.Me a current hero.
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null), "no createHero reply");
            // Lets the main scene's load finish, so the windows and managers the tests use are in
            // place before the hero is returned.
            TestGame.AwaitMainScene();
            // Returns the HeroInfo the managers read, so a test can read or set Diamond, Gold and
            // CurLevel on it and the game sees the change.
            return User.Me.CurHero;
        }

        /// <summary>The analytics object of the start's scene, which every diamond spend reports to.</summary>
        public static void Analytics() => new GameObject("DataAnalysisManager").AddComponent<DataAnalysisManager>();

        /// <summary>
        /// Tests use this singleton to inject replies, to watch OnServerMessageEvent, and to read
        /// CacheOrder and CachedRequest.
        /// </summary>
        public static ServerManager Server => MonoSingleton<ServerManager>.Instance;

        /// <summary>
        /// RankTests rewrites its PowerRankChestList before the rank manager rebuilds its chests
        /// from it.
        /// </summary>
        public static LocalData Local => MonoSingleton<LocalData>.Instance;

        /// <summary>Hands a server event to the game's own dispatch.</summary>
        public static void Reply(string eventName, string json) => Server.OnServerMessage(eventName, JsonMapper.ToObject(json));

        /// <summary>A hero's saved list as the local cache writes it (flushed as on pause).</summary>
        public static List<T> SavedList<T>(string key) where T : class
        {
            // Flushes first, so the list read back is what the cache holds now and not an older
            // write.
            Flush();
            return LocalSaveDataManager.Instance.LoadHeroDataList<T>(key);
        }

        /// <summary>
        /// Works like SavedList, but reads one saved object instead of a list.
        /// </summary>
        public static T Saved<T>(string key) where T : class
        {
            Flush();
            return LocalSaveDataManager.Instance.LoadHeroData<T>(key);
        }

        /// <summary>The cache is written only while the game runs (after the main scene started).</summary>
        public static void Flush()
        {
            // Keeps the old flag so the flush does not leave the game marked as started. The
            // finally restores it even when SaveImmediately throws.
            bool started = GameManager.IsGameStart;
            // Forced to true so SaveImmediately also writes for heroes made by TestGame.NewHero,
            // before any main scene has started.
            GameManager.IsGameStart = true;
            try { MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately(); }
            finally { GameManager.IsGameStart = started; }
        }

        /// <summary>
        /// Turns the DateTime into the game's timestamp and hands it to RefreshTime. The day counts
        /// and activity windows checked in these tests follow this clock.
        /// </summary>
        public static void SetServerTime(DateTime time) => Server.RefreshTime(TimeHelper.DateTimeToTimeStamp(time));

        /// <summary>Keys cast on a message channel from now on.</summary>
        public static List<string> Listen(string channel = "Data")
        {
            // The list collects every key cast on the channel, in order and with repeats. It is
            // returned live and keeps growing as later frames run.
            var keys = new List<string>();
            Singleton<MessageManager>.Instance.AddListener((key, hash) => keys.Add(key), channel);
            return keys;
        }

        /// <summary>Runs frames until the key is cast (a server reply handled).</summary>
        public static bool RunUntilCast(List<string> keys, string key) => TestGame.RunUntil(() => keys.Contains(key));

        /// <summary>The hub's castle page, as the fixed menu's castle button opens it.</summary>
        public static void Castle()
        {
            // Opens the castle window by name through MMUIManager. The two frames after it let the
            // window finish opening before Find or Click look inside it.
            Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("CastleWindow");
            Frames(2);
        }

        /// <summary>A tap on the object at the path (a window's name, then names below it), then a few frames.</summary>
        public static void Click(string path)
        {
            // First attempt at the path, before any retry.
            GameObject go = Find(path);
            // The main scene's load, when it ends, opens the fight page over the castle: back to the castle then.
            for (int i = 0; go == null && i < 3 && path.StartsWith("CastleWindow/"); i++)
            {
                // Only castle paths are retried: the castle is reopened and the path searched
                // again, up to three times. Any other path, such as "MenuFixWindow/btn_task", gets
                // a single attempt.
                Castle();
                go = Find(path);
            }
            // If the object is still missing, the test fails with the path and every error logged
            // so far, which usually shows why a window did not open.
            Assert.True(go != null, "no active " + path + "\n" + TestGame.Errors);
            // Sends the tap to the object. The two frames after it let the handlers run, along
            // with any window the tap opens.
            NGUIClick.Click(go);
            Frames(2);
        }

        /// <summary>The active object at the path: each name is looked for among the active objects below the last.</summary>
        public static GameObject Find(string path)
        {
            // The first name is looked up globally and each later name below the one before it.
            // For "A/b/c", A is found first, then b anywhere under A, then c anywhere under b.
            string[] names = path.Split('/');
            GameObject root = GameObject.Find(names[0]);
            // An inactive root counts as not found, the same rule Deep applies to the children
            // below it.
            Transform cur = root != null && root.activeInHierarchy ? root.transform : null;
            // The loop stops at the first name not found, leaving cur null, so the method returns
            // null.
            for (int i = 1; i < names.Length && cur != null; i++) cur = Deep(cur, names[i]);
            return cur != null ? cur.gameObject : null;
        }

        /// <summary>
        /// First checks the direct children for an active one with the name, so a shallow match
        /// wins over a deeper one. Otherwise it searches each active child's subtree in turn and
        /// returns the first match found.
        /// </summary>
        static Transform Deep(Transform t, string name)
        {
            foreach (Transform c in t) if (c.name == name && c.gameObject.activeInHierarchy) return c;
            foreach (Transform c in t)
            {
                // An inactive child's whole subtree is skipped, so an object under a hidden parent
                // is never returned, even when that object is itself active.
                if (!c.gameObject.activeInHierarchy) continue;
                Transform r = Deep(c, name);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>
        /// Throws instead of returning null when the path is not found or the object has no
        /// UILabel.
        /// </summary>
        public static string Text(string path) => Find(path).GetComponent<UILabel>().text;

        /// <summary>
        /// Checks by window name through MMUIManager, without searching the scene.
        /// </summary>
        public static bool IsOpen(string window) => Singleton<FensaVel.UI.MMUIManager>.Instance.IsWindowOpen(window);

        /// <summary>The text of the short message popup, or null when none shows.</summary>
        public static string ShortMessage()
        {
            // The bg object must be active to be found, so a closed popup gives null here.
            GameObject bg = Find("ShortPopUpWindow/bg");
            // Joins the text of every label under bg with "|", so tests can match one part of the
            // message with Contains.
            return bg == null ? null : string.Join("|", bg.GetComponentsInChildren<UILabel>().Select(l => l.text));
        }

        public static void Frames(int n)
        {
            // Runs exactly n frames of the engine loop; an n of zero or less runs none.
            for (int i = 0; i < n; i++) EngineLoop.Frame();
        }
    }

    /// <summary>The billing SDK's answers, as the game's QuickSDKEventListener gets them.</summary>
    public class PayRecorder : QuickSDKEventListener
    {
        /// <summary>
        /// Counts the SDK's answers; tests poll Failed + Paid to learn that any answer has come.
        /// </summary>
        public int Paid, Failed;
        /// <summary>
        /// Counts the answer and then calls the base handler, so the game's own handling of the
        /// payment result still runs.
        /// </summary>
        public override void onPaySuccess(quicksdk.PayResult payResult) { Paid++; base.onPaySuccess(payResult); }
        public override void onPayFailed(quicksdk.PayResult payResult) { Failed++; base.onPayFailed(payResult); }
    }

    public class PurchaseTests
    {
        /// <summary>
        /// Read from MonthCardManager on every access, so it always reflects the manager's current
        /// purchase info.
        /// </summary>
        static CardPurchaseInfo MonthCard => Singleton<MonthCardManager>.Instance.MonthCardPurchaseInfo;

        /// <summary>The month card's buy button on an Android QuickSDK build: order id from the server, then the SDK's answer.</summary>
        static PayRecorder BuyMonthCard()
        {
            // Saves the platform and switches to Android, because the purchase is meant to take
            // the Android billing path. The finally restores it so later tests do not inherit
            // Android.
            RuntimePlatform platform = Application.platform;
            Application.platform = RuntimePlatform.Android;
            try
            {
                // Makes a new recorder on each call and registers it with the SDK singleton before
                // the purchase starts, so no answer is missed.
                var sdk = new GameObject("QuickSDKEventListener").AddComponent<PayRecorder>();
                quicksdk.QuickSDK.getInstance().setListener(sdk);
                Singleton<MonthCardManager>.Instance.StartPurchaseMonthCard();
                // Waits for the first answer, paid or failed; a false result means the purchase
                // never reached the SDK.
                Assert.True(TestGame.RunUntil(() => sdk.Failed + sdk.Paid > 0), "the SDK was not asked to pay");
                return sdk;
            }
            finally
            {
                Application.platform = platform;
                // Removes the listener, so SDK answers in later tests no longer reach this
                // recorder.
                quicksdk.QuickSDK.getInstance().setListener(null);
            }
        }

        /// <summary>
        /// The castle's top-up path on Android: the purchase gets an order id and the SDK answers
        /// unpaid. The test then checks that the order is kept as pending and that no diamonds,
        /// purchase count or purchase flag are granted.
        /// </summary>
        [Fact]
        public void DiamondPackAskedForFromTheCastleGetsAnOrderButIsNotGrantedUnpaid()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // Diamonds before the attempt, to show that none are added.
            int diamond = hero.Diamond;
            RuntimePlatform platform = Application.platform;
            Application.platform = RuntimePlatform.Android;
            // The listener is registered before the try block; the finally removes it and restores
            // the platform.
            var sdk = new GameObject("QuickSDKEventListener").AddComponent<PayRecorder>();
            quicksdk.QuickSDK.getInstance().setListener(sdk);
            try
            {
                // the castle's top-up button, then the first pack's buy button (the shipped 60-diamond pack)
                Act.Castle();
                Act.Click("CastleWindow/btn_purchase");
                // The first pack's reward label must read "60" before its button is pressed, so
                // the tap goes to the pack whose product id is checked below.
                Assert.Equal("60", Act.Text("EDPurchasePopup/grid/PurchaseItem(Clone)/label_reward"));
                Act.Click("EDPurchasePopup/grid/PurchaseItem(Clone)/btn_purchase");
                Assert.True(TestGame.RunUntil(() => sdk.Failed + sdk.Paid > 0), "the SDK was not asked to pay");
            }
            finally
            {
                Application.platform = platform;
                quicksdk.QuickSDK.getInstance().setListener(null);
            }
            // the billing stand-in answers unpaid: the order stays pending, nothing is granted
            Assert.Equal(0, sdk.Paid);
            // The SDK's failed answer shows a short message containing this text.
            Assert.Contains("支付失败", Act.ShortMessage());
            // The order id and product id stay in PlayerPrefsX under the hero's BaseKey, which is
            // how the pending order is kept.
            Assert.NotEmpty(PlayerPrefsX.GetString(hero.BaseKey + "_CurrentOrderId", string.Empty));
            // Looks the pack up by its product id; the indexer throws KeyNotFoundException if the
            // product table has no such entry.
            PurchaseInfo pack = Singleton<PurchaseManager>.Instance.ProductDic["com.wangzhecq.cn.do60"];
            Assert.Equal(pack.ProductID, PlayerPrefsX.GetString(hero.BaseKey + "_CurrentProductId", string.Empty));
            // The pack was not counted as bought, no diamonds were added, and HavePurchase is
            // still false.
            Assert.Equal(0, pack.PurchaseTimes);
            Assert.Equal(diamond, (int)hero.Diamond);
            Assert.False(Singleton<SDKPayMentManager>.Instance.HavePurchase);
        }

        /// <summary>
        /// A paid month card order. The SDK's answer alone grants nothing. The server's buy reply
        /// grants the card, the VIP points and a purchase mail, and only the mail's reply adds the
        /// diamonds and completes the first purchase.
        /// </summary>
        [Fact]
        public void PaidOrderIsGrantedByTheServersBuyAndThePurchaseMail()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // Makes the SDK answer paid; it is reset in the finally so later tests get unpaid
            // answers again.
            quicksdk.QuickSDK.TestOnlyPaySucceeds = true;
            try
            {
                // BuyMonthCard returns after the first answer, so exactly one paid answer is
                // expected.
                Assert.Equal(1, BuyMonthCard().Paid);
            }
            finally
            {
                quicksdk.QuickSDK.TestOnlyPaySucceeds = false;
            }
            // the SDK's own answer grants nothing: the server confirms the order
            Assert.False(Singleton<MonthCardManager>.Instance.IsMonthCardUser);
            Assert.False(Singleton<SDKPayMentManager>.Instance.HavePurchase);
            // what the server sends once the channel has notified it of the payment
            Act.Reply("buy", "{\"isSuccess\":true,\"productId\":\"" + MonthCard.ProductID + "\",\"diamond\":300,\"mailId\":77,"
                + "\"localOrderId\":\"L1\",\"sdkOrderId\":\"S1\",\"privilegeInfo\":{\"UserPrivilege\":2,\"UserMoney\":30},"
                + "\"userCardInfo\":{\"isMonthCardUser\":true,\"isUltraCardUser\":false,\"hasTodayMonthCardGet\":false,\"hasTodayUltraCardGet\":false,"
                + "\"monthCardPurchaseTime\":1,\"ultraCardPurchaseTime\":0,\"monthCardEndDate\":\"2030-01-31\"},"
                + "\"purchaseData\":\"[]\"}");
            // After the buy reply the hero is a card user with one purchase. VIP is 2 with 30
            // money, copied from privilegeInfo, and the end date comes from monthCardEndDate.
            Assert.True(Singleton<MonthCardManager>.Instance.IsMonthCardUser);
            Assert.Equal(1, MonthCard.PurchaseTimes);
            Assert.True(Singleton<SDKPayMentManager>.Instance.HavePurchase);
            Assert.Equal(30, Singleton<SDKPayMentManager>.Instance.AccountTotalMoney);
            Assert.Equal(2, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege);
            Assert.Equal(30, (int)Singleton<PrivilegeManager>.Instance.CurrentMoney);
            Assert.Equal(new DateTime(2030, 1, 31), Singleton<MonthCardManager>.Instance.MonthCardEndDate);
            // the diamonds come by the purchase mail, which is asked from the server
            var mailbox = Singleton<MailBoxManager>.Instance;
            // WaitingMail is private, so it is read through reflection. If the field is renamed,
            // GetField returns null and this line throws.
            var waiting = (MailData)typeof(MailBoxManager).GetField("WaitingMail", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(mailbox);
            // The mail id 77 from the buy reply, held as a string.
            Assert.Equal("77", waiting.MailID);
            Assert.Equal(MailTag.Purchase, waiting.mailTag);
            // the mail's reply credits the diamonds and completes the purchase: the first top-up gift can be taken
            var keys = Act.Listen();
            int diamond = hero.Diamond;
            Act.Reply("receiveMailReward", "{\"isSuccess\":true,\"mail\":{\"MailId\":\"77\",\"MailTitle\":\"buy\",\"MailText\":\"月卡\",\"Tag\":\"Purchase\","
                + "\"RewardInMailList\":[{\"ID\":0,\"Type\":\"Diamond\",\"Value\":300}]}}");
            // The mail has one Diamond reward of 300, so diamonds rise by exactly 300.
            Assert.Equal(diamond + 300, (int)hero.Diamond);
            Assert.Contains("purchaseMonthCard", keys);
            Assert.Contains("FirstBuyComplete", keys);
            float gold = hero.Gold;
            // Claimed only after the purchase is complete; the asserts that follow check it was
            // granted.
            Singleton<EDActivityManager>.Instance.GetFristBuyReward();
            Assert.True(Singleton<EDActivityManager>.Instance.IsFirstBuyGet);
            // the shipped first top-up gift: 60 diamonds and 10000 gold
            Assert.Equal(diamond + 300 + 60, (int)hero.Diamond);
            Assert.Equal(gold + 10000, (float)hero.Gold);
        }

        [Fact]
        public void CachedOrderIsKeptUntilTheServerConfirmsIt()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // an iOS receipt is cached per hero as soon as it is made
            new CachedOrder(User.Me.UserId, "CP1", hero.HeroUUID, "com.test.diamond1", "receipt");
            Assert.True(PlayerPrefs.HasKey(hero.HeroUUID + "_CachedOrder"));
            // resent at start: the billing stand-in has no paid order, so the query fails and the order stays
            var keys = new List<string>();
            // Records the name of every reply event, so the wait below can see queryIOSOrder
            // arrive.
            Act.Server.OnServerMessageEvent += (e, d) => keys.Add(e);
            // Loads the cached order into ServerManager.CacheOrder and sends the query for it.
            MonoSingleton<GameManager>.Instance.TryResendCachedOrder();
            Assert.NotNull(Act.Server.CacheOrder);
            Assert.Equal("CP1", Act.Server.CacheOrder.CpOrderId);
            Assert.Equal(CachedOrder.OrderType.IOSOrder, Act.Server.CacheOrder.CurOrderType);
            Assert.True(TestGame.RunUntil(() => keys.Contains("queryIOSOrder")), "no queryIOSOrder reply");
            // A failed query leaves both the order in memory and the saved key.
            Assert.NotNull(Act.Server.CacheOrder);
            Assert.True(PlayerPrefs.HasKey(hero.HeroUUID + "_CachedOrder"));
            // a confirmed query clears it
            Act.Reply("queryIOSOrder", "{\"isSuccess\":true}");
            // Only a successful query reply clears CacheOrder and deletes the PlayerPrefs key.
            Assert.Null(Act.Server.CacheOrder);
            Assert.False(PlayerPrefs.HasKey(hero.HeroUUID + "_CachedOrder"));
        }

        [Fact]
        public void FailedSdkResultSendsNoBuyAPaidOneAsksTheServer()
        {
            TestGame.Load();
            // A hero from NewHero, without a server round trip; the request built from the SDK
            // message is read from CachedRequest.
            HeroInfo hero = TestGame.NewHero();
            Singleton<SDKPayMentManager>.Instance.GetMsgFromSDK("{\"isSuccess\":false,\"des\":\"cancelled\"}");
            // An answer with isSuccess false caches no request at all.
            Assert.Null(Act.Server.CachedRequest);
            // a result without isSuccess is the SDK's paid answer: it asks the server to credit the product
            Singleton<SDKPayMentManager>.Instance.GetMsgFromSDK("{\"ProductID\":\"com.test.diamond1\"}");
            // The buy request carries the message's ProductID and the current hero's HeroUUID.
            Assert.Equal("buy", Act.Server.CachedRequest.EventName);
            Assert.Equal("com.test.diamond1", Act.Server.CachedRequest.Data["ProductId"].ToString());
            Assert.Equal(hero.HeroUUID, Act.Server.CachedRequest.Data["HeroUUID"].ToString());
        }
    }
}

namespace Tests
{
    public partial class VipAndCardTests
    {
        static PrivilegeManager Vip => Singleton<PrivilegeManager>.Instance;
        static MonthCardManager Cards => Singleton<MonthCardManager>.Instance;

        // The shipped rows: VIP 1 at 60 points, its gift 60 diamonds and 2000 gold; the second liveness chest (70)
        // pays 60 VIP points besides its 50 diamonds.

        [Fact]
        public void VipPointsConfirmedByTheServerUnlockTheVipGift()
        {
            // Claiming the VIP 1 gift at VIP 0 is refused. Then daily tasks 1 and 2 raise liveness
            // to the second chest, and its server claim brings the vipValue reply with VIP 1. A
            // repeated reply pays nothing, and isAlive refreshes the gifts so VIP 1's gift can be
            // taken on the VIP page.
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            Assert.Equal(0, (int)Vip.UserPrivilege);
            int diamond = hero.Diamond;
            // not reached yet: nothing granted
            Vip.ReceiveReward(1);
            // At VIP 0 the gift stays unreceived and no diamonds are added.
            Assert.False(Vip.PrivilegeRewardDic[1].IsReceived);
            Assert.Equal(diamond, (int)hero.Diamond);

            // the chest's claim waits for the server's vipValue reply, which carries the new tier
            var tasks = Singleton<EDTaskManager>.Instance;
            // Casting GetASignUpPrize directly completes daily task 1 without opening the sign-in
            // window.
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 1, "GetASignUpPrize");
            // Adds three white equipment items to the bag. With the sign-in, this lets tasks 1 and
            // 2 be received and their liveness reach the second chest's 70; task 1 alone gives 40.
            for (int i = 0; i < 3; i++) hero.AddNewEquipToBag(Singleton<EquipManager>.Instance.CreateEquip(1, EquipColor.White, true), false);
            tasks.ReceiveTask(tasks.CurrentDailyTaskList.Find(t => t.ID == 1));
            tasks.ReceiveTask(tasks.CurrentDailyTaskList.Find(t => t.ID == 2));
            ChestTaskInfo chest = tasks.CurrentChestTaskList.Find(t => t.ID == 2);
            Assert.True(chest.IsCompleted);
            var keys = Act.Listen();
            // Sends the claim to the server; the chest stays unreceived until the vipValue reply
            // is handled.
            tasks.ReceiveTaskForServer(chest);
            Assert.False(chest.IsReceived);
            Assert.True(Act.RunUntilCast(keys, "vipValue"), "no vipValue reply");
            Assert.True(chest.IsReceived);
            Assert.Equal(1, (int)Vip.UserPrivilege);
            // The chest's 60 VIP points meet VIP 1's threshold of 60, so the tier rises from 0 to
            // 1.
            Assert.Equal(60, (int)Vip.CurrentMoney);
            // a repeated reply (the request resent after a reconnect) does not pay the chest again
            diamond = hero.Diamond;
            // Sends the same tier and money again; diamonds must not change.
            Act.Reply("vipValue", "{\"isSuccess\":true,\"privilegeInfo\":{\"UserPrivilege\":1,\"UserMoney\":60}}");
            Assert.Equal(diamond, (int)hero.Diamond);

            // the gifts follow the tier at the next refresh (isAlive -> refresh)
            Act.Reply("isAlive", "{\"isSuccess\":true}");
            // Waits until the refresh marks VIP 1's gift as completed.
            Assert.True(TestGame.RunUntil(() => Vip.PrivilegeRewardDic[1].IsCompleted), "the refresh did not reach the VIP gifts");
            // the VIP page, from the castle's card window: it opens on the next tier; back one to VIP 1's gift
            Act.Castle();
            Act.Click("CastleWindow/btn_monthcard");
            Act.Click("MonthCardPopup/btn_vip");
            // The page opens on the next tier: the current label shows VIP1 and the title shows
            // VIP2. spr_left then moves back one page to VIP 1's gift.
            Assert.Equal("VIP1", Act.Text("PrivilegePopup/label_CVIP"));
            Assert.Equal("VIP2 特权信息", Act.Text("PrivilegePopup/label_Vip_title"));
            Act.Click("PrivilegePopup/spr_left");
            diamond = hero.Diamond;
            float gold = hero.Gold;
            // Taking the gift adds 60 diamonds and 2000 gold, and it is saved as received under
            // "_PrivilegeData".
            Act.Click("PrivilegePopup/btn_get");
            Assert.True(Vip.PrivilegeRewardDic[1].IsReceived);
            Assert.Equal(diamond + 60, (int)hero.Diamond);
            Assert.Equal(gold + 2000, (float)hero.Gold);
            var saved = Act.SavedList<PrivilegeRewardSaveData>("_PrivilegeData");
            Assert.Contains(saved, s => s.VIPID == 1 && s.IsReceived);
        }

        [Fact]
        public void MonthCardDailyRewardOnlyWhenTheServerAgrees()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            int diamond = hero.Diamond;
            var replies = new List<string>();
            // Records the name of every reply event, so the test can wait for receiveMonthCard.
            Act.Server.OnServerMessageEvent += (e, d) => replies.Add(e);
            // no card was bought: the server refuses
            Cards.StartGetTodayMonthCard();
            // The server refuses because no card was bought: the flag stays unset and diamonds do
            // not change.
            Assert.True(TestGame.RunUntil(() => replies.Contains("receiveMonthCard")), "no receiveMonthCard reply");
            Assert.False(Cards.HasTodayMonthCardGet);
            Assert.Equal(diamond, (int)hero.Diamond);
            // a card user's claim: 100 diamonds and 500 honour, once a day
            var keys = Act.Listen();
            // Honour before the claim, to check the 500 it adds.
            int honour = hero.CurrentHonour;
            // A successful reply handled directly grants the day's reward: +100 diamonds and +500
            // honour, and getMonthCard is cast.
            Act.Reply("receiveMonthCard", "{\"isSuccess\":true}");
            Assert.True(Cards.HasTodayMonthCardGet);
            Assert.Equal(diamond + 100, (int)hero.Diamond);
            Assert.Equal(honour + 500, (int)hero.CurrentHonour);
            Assert.Contains("getMonthCard", keys);
            // a new day (login data with needRefreshCommonData) makes it claimable again
            Cards.HandleLoginOrRefreshEvent(JsonMapper.ToObject("{\"needRefreshCommonData\":true,\"userCardInfo\":{\"isMonthCardUser\":true,\"isUltraCardUser\":false,"
                + "\"hasTodayMonthCardGet\":true,\"hasTodayUltraCardGet\":true,\"monthCardPurchaseTime\":1,\"ultraCardPurchaseTime\":0,\"monthCardEndDate\":\"\"}}"));
            // With needRefreshCommonData true, both of today's flags are cleared even though the
            // reply sets them true. A card user's type is MonthCard.
            Assert.False(Cards.HasTodayMonthCardGet);
            Assert.False(Cards.HasTodayUltraCardGet);
            Assert.Equal(PrivilegeType.MonthCard, Cards.CurrentUserType);
        }
    }

    public partial class VipAndCardTests
    {
        /// <summary>A login reply with the card feature closed and VIP 3.</summary>
        const string ClosedCardLogin = "{\"isCardOpen\":false,\"privilegeInfo\":{\"UserPrivilege\":3,\"UserMoney\":980},"
            + "\"userCardInfo\":{\"isMonthCardUser\":false,\"isUltraCardUser\":false,\"hasTodayMonthCardGet\":false,\"hasTodayUltraCardGet\":false,"
            + "\"monthCardPurchaseTime\":0,\"ultraCardPurchaseTime\":0,\"monthCardEndDate\":\"\"}}";

        /// <summary>The login reply's card and VIP fields, in the order the two managers subscribe.</summary>
        static void HandleLogin(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            // Both managers read the same parsed JsonData, card manager first.
            Singleton<MonthCardManager>.Instance.HandleLoginOrRefreshEvent(data);
            Singleton<PrivilegeManager>.Instance.HandleLoginOrRefresh(data);
        }

        [Fact]
        public void ClosedCardFeatureOnIosCountsAsVipZero()
        {
            // Off iOS, isCardOpen false is ignored and the server's VIP 3 stands. On iPhone the
            // closed feature drops the tier to 0, while CurrentMoney keeps the reply's 980.
            TestGame.Load();
            TestGame.NewHero();
            var vip = Singleton<PrivilegeManager>.Instance;
            // off iOS the card feature is always open: the server's tier holds
            HandleLogin(ClosedCardLogin);
            Assert.True(Singleton<MonthCardManager>.Instance.IsCardOpen);
            Assert.Equal(3, (int)vip.UserPrivilege);
            // VIP 3's row allows 11 gold purchases; after the drop to VIP 0 the row gives 5.
            Assert.Equal(11, (int)vip.Privilege.PurchaseGoldTime);   // the shipped VIP 3 row
            RuntimePlatform platform = Application.platform;
            // Restored in the finally so later tests do not run as iPhone.
            Application.platform = RuntimePlatform.IPhonePlayer;
            try
            {
                HandleLogin(ClosedCardLogin);
            }
            finally
            {
                Application.platform = platform;
            }
            Assert.False(Singleton<MonthCardManager>.Instance.IsCardOpen);
            Assert.Equal(0, (int)vip.UserPrivilege);
            Assert.Equal(5, (int)vip.Privilege.PurchaseGoldTime);
            Assert.Equal(980, (int)vip.CurrentMoney);
        }
    }

    public partial class TaskTests
    {
        static EDTaskManager Tasks => Singleton<EDTaskManager>.Instance;

        // The shipped rows: daily task 1 (one sign-in: 20 diamonds, 40 liveness), the first liveness chest at 40
        // (1000 gold).

        [Fact]
        public void DailyTaskCountsEventsPaysOnClaimAndOpensTheLivenessChest()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            DailyTaskInfo task = Tasks.CurrentDailyTaskList.Find(t => t.ID == 1);
            ChestTaskInfo chest = Tasks.CurrentChestTaskList.Find(t => t.ID == 1);
            // An unrelated key leaves the task uncompleted.
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 1, "OtherKey");
            Assert.False(task.IsCompleted);
            // play: today's sign-in counts it
            Singleton<SignUpManager>.Instance.GetASignUpPrize();
            // One sign-in completes task 1, so one daily reward is claimable.
            Assert.True(task.IsCompleted);
            Assert.Equal(1, Tasks.DailyAvailableNum);
            Assert.False(chest.IsCompleted);

            // the hub's task button, the task's claim button, then the chest's
            Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("MenuFixWindow");
            Act.Click("MenuFixWindow/btn_task");
            // The task button's tip shows that one claimable count.
            Assert.Equal("1", Act.Text("EDTaskPopup/btn_daily/tips/label_tips"));
            int diamond = hero.Diamond;
            // Claiming adds 20 diamonds and 40 liveness. 40 meets the first chest's threshold,
            // shown as "40/100".
            Act.Click("EDTaskPopup/page_daily/contentPanel/DailyTaskItem(Clone)/btn_Get");
            Assert.True(task.IsReceived);
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            Assert.Equal(40, Tasks.TotalLiveness);
            Assert.Equal("40/100", Act.Text("EDTaskPopup/page_daily/label_complete"));
            Assert.True(chest.IsCompleted);
            // Still one claimable: the task is taken, and now the chest can be claimed.
            Assert.Equal(1, Tasks.DailyAvailableNum);
            float gold = hero.Gold;
            // The chest adds 1000 gold and the claimable count drops to 0; its label shows the
            // received text.
            Act.Click("EDTaskPopup/page_daily/btn_chestGet");
            Assert.Equal(gold + 1000, (float)hero.Gold);
            Assert.Equal(0, Tasks.DailyAvailableNum);
            Assert.Equal("已领", Act.Text("EDTaskPopup/page_daily/chests/chest1/Label"));
            // Both the daily list and the chest list are saved with their received state.
            var saved = Act.SavedList<DailyTaskSaveData>("Task_Daily");
            Assert.Contains(saved, s => s.ID == 1 && s.IsReceived && s.CurerntValue == 1);
            Assert.Contains(Act.SavedList<ChestTaskSaveData>("Task_Chest"), s => s.ID == 1 && s.IsReceived);
        }

        [Fact]
        public void ServersDailyRefreshStartsDailyTasksAndChestsOver()
        {
            TestGame.Load();
            TestGame.NewHero();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 1, "GetASignUpPrize");
            Tasks.ReceiveTask(Tasks.CurrentDailyTaskList.Find(t => t.ID == 1));
            // An empty needRefreshCommonData event starts a new day: received flags, progress,
            // liveness and chests all reset.
            Act.Reply("needRefreshCommonData", "{}");
            DailyTaskInfo task = Tasks.CurrentDailyTaskList.Find(t => t.ID == 1);
            Assert.False(task.IsReceived);
            Assert.Equal(0, (int)task.CurrentValue);
            Assert.Equal(0, Tasks.TotalLiveness);
            Assert.False(Tasks.CurrentChestTaskList.Find(t => t.ID == 1).IsCompleted);
            // the definitions keep no progress
            Assert.Equal(0, (int)Tasks.AllDailyTaskInfo.Find(t => t.ID == 1).CurrentValue);
            // a saved day is restored with its liveness
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 1, "GetASignUpPrize");
            Tasks.ReceiveTask(Tasks.CurrentDailyTaskList.Find(t => t.ID == 1));
            // Flush followed by Load reads the day back from the cache, restoring liveness 40 and
            // the received task.
            Act.Flush();
            Tasks.Load();
            Assert.Equal(40, Tasks.TotalLiveness);
            Assert.True(Tasks.CurrentDailyTaskList.Find(t => t.ID == 1).IsReceived);
        }
    }

    public partial class TaskTests
    {
        [Fact]
        public void AchievementClimbsItsStepsWithTheHerosLevel()
        {
            // the shipped achievement 1: level 2 (20 diamonds), then level 5 (50)
            TestGame.Load();
            // Step 1 pays 20 and step 2 pays 50, so the total is diamond + 70 after both claims.
            var tasks = Singleton<EDTaskManager>.Instance;
            HeroInfo hero = TestGame.NewHero();
            AchievementTaskInfo task = tasks.CurrentAchivementTaskInfo.Find(t => t.ID == 1);
            Assert.Equal(2, task.MaxLevel);
            // The level is set on the hero and LevelUp is cast with the same value; the test does
            // both.
            hero.CurLevel = 2;
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 2, "LevelUp");
            Assert.True(task.IsCompleted);
            Assert.Equal(1, tasks.AchievementAvailableNum);
            int diamond = hero.Diamond;
            // Receiving moves the task to its next step: level 2 with target 5, neither completed
            // nor received.
            tasks.ReceiveTask(task);
            // the next step: a higher target and its own reward
            Assert.Equal(2, (int)task.CurrentLevel);
            Assert.Equal(5, (int)task.TargetValue);
            Assert.False(task.IsCompleted);
            Assert.False(task.IsReceived);
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            hero.CurLevel = 5;
            Singleton<MessageManager>.Instance.CastEvent("Data", null, 5, "LevelUp");
            tasks.ReceiveTask(task);
            Assert.True(task.IsReceived);
            Assert.Equal(diamond + 70, (int)hero.Diamond);
            Assert.Equal(0, tasks.AchievementAvailableNum);
            Assert.Contains(Act.SavedList<AchievementTaskSaveData>("Task_Achievement"), s => s.ID == 1 && s.CurrentLevel == 2 && s.IsReceved);
        }
    }

    public partial class MagicCardTests
    {
        [Fact]
        public void FirstFlipIsFreeSecondCostsFiftyDiamonds()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // The analytics object is added here for the 50-diamond flip below.
            Act.Analytics();
            var cards = Singleton<MagicCardManager>.Instance;
            Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("FightWindow");
            // With no card yet, the fight window has no active magic card button.
            Assert.Null(Act.Find("FightWindow/btn_magicCard"));
            var keys = Act.Listen();
            int level = hero.CurLevel;
            // an empty gold reward is worked out from the hero's level
            var card = new MagicCardInfo(new CommonRewardData(CommonRewardType.Gold, 0), new CommonRewardData(CommonRewardType.Diamond, 10));
            cards.GetNewMagicCard(card);
            Assert.Contains("GetMagicCard", keys);
            // GetNewMagicCard saves the card at once, as one entry in "_MagicCardList".
            Assert.Single(Act.SavedList<MagicCardSaveData>("_MagicCardList"));

            // the fight screen's magic card button takes the card and opens its popup
            Act.Click("FightWindow/btn_magicCard");
            Assert.True(Act.IsOpen("MagicCardPopup"));
            // Taking the card empties the current list and hides the button.
            Assert.Empty(cards.CurrentMagicCardList);
            Assert.Null(Act.Find("FightWindow/btn_magicCard"));
            float gold = hero.Gold;
            // Diamonds set to 40, below the 50 a second flip costs.
            hero.Diamond = 40;
            Act.Click("MagicCardPopup/RewardCardItem1/RewardCardTurnOver");
            // For level 1: 5 + 700 + 1500 = 2205 gold; for level 10: 500 + 7000 + 1500 = 9000.
            int goldCard = 5 * level * level + 700 * level + 1500;
            Assert.Equal(gold + goldCard, (float)hero.Gold);
            Assert.Equal(1, card.OpenTimes);
            Assert.Equal("x" + goldCard, Act.Text("MagicCardPopup/RewardCardItem1/front/label_num"));
            // 40 diamonds are not enough for the second card
            Act.Click("MagicCardPopup/RewardCardItem2/RewardCardTurnOver");
            // The second flip is refused: OpenTimes stays 1 and nothing is spent.
            Assert.Equal(1, card.OpenTimes);
            Assert.Equal(40, (int)hero.Diamond);
            hero.Diamond = 60;
            Act.Click("MagicCardPopup/RewardCardItem3/RewardCardTurnOver");
            Assert.Equal(2, card.OpenTimes);
            // 60 minus the 50 cost, plus the card's 10-diamond reward, leaves 20.
            Assert.Equal(60 - 50 + 10, (int)hero.Diamond);
            // no third flip
            Act.Click("MagicCardPopup/RewardCardItem2/RewardCardTurnOver");
            // The third flip is refused with the out-of-chances message, and diamonds stay at 20.
            Assert.Contains("本次翻牌机会已用完", Act.ShortMessage());
            Assert.Equal(20, (int)hero.Diamond);
        }
    }

    public partial class MagicCardTests
    {
        [Fact]
        public void UnopenedCardsComeBackFromTheServersCopy()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            var cards = Singleton<MagicCardManager>.Instance;
            cards.GetNewMagicCard(new MagicCardInfo(new CommonRewardData(CommonRewardType.Gold, 300), new CommonRewardData(CommonRewardType.Diamond, 10)));
            // The GameServer world's record of the hero, read in the same process.
            GameServer.Hero serverHero = GameServer.Program.World.Heroes[hero.HeroUUID];
            // Waits until the card has been saved on the server.
            Assert.True(TestGame.RunUntil(() => serverHero.Saves.ContainsKey("magicCardData")), "the cards were not saved on the server");
            // Clears the local state the way a new device would start.
            cards.InitNewHeroData();
            // Wraps the server's saved value under the magicCardData key, as the recovery data is
            // shaped.
            cards.LoadFromServer(JsonMapper.ToObject("{\"magicCardData\":" + serverHero.Saves["magicCardData"].ToJson() + "}"));
            MagicCardInfo card = Assert.Single(cards.CurrentMagicCardList);
            Assert.Equal(CommonRewardType.Gold, card.Reward1.RewardType);
            Assert.Equal(300, (int)card.Reward1.Value);
            Assert.Equal(CommonRewardType.Diamond, card.Reward2.RewardType);
            Assert.Equal(10, (int)card.Reward2.Value);
            Assert.Equal(0, card.OpenTimes);
        }
    }

    public class RankTests
    {
        static EDTotalRankManager Ranks => Singleton<EDTotalRankManager>.Instance;

        [Fact]
        public void PowerRankFromTheServerListsTheHeroAndIsKeptAMinute()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            var keys = Act.Listen();
            // the castle's rank button opens on the power rank, asked from the server
            Act.Castle();
            Act.Click("CastleWindow/btn_rank");
            Assert.True(Act.RunUntilCast(keys, "getPowerRank"), "no getPowerRank reply");
            Act.Frames(2);
            PvpSimpleInfo me = Ranks.PowerRank.Find(p => p.HeroUUID == hero.HeroUUID);
            // The reply sets the hero's power rank to 1 or more.
            Assert.True(hero.PowerRank >= 1);
            // the list holds the top fifty: the hero is on it unless fifty others stand above it
            Assert.True(me != null ? me.UserHeroName == hero.UserHeroName : Ranks.PowerRank.Count == 50);
            // One RankInfoItem is drawn for each list entry.
            Assert.Equal(Ranks.PowerRank.Count, Act.Find("EDTotalRankPopup/rankPanel").GetComponentsInChildren<RankInfoItem>().Length);
            GameObject mine = Act.Find("EDTotalRankPopup/mine/myRankItem");
            Assert.Equal(hero.UserHeroName, Act.Text("EDTotalRankPopup/mine/myRankItem/HeroName/label_name"));
            // FindDeepChild finds label_rank anywhere under the hero's own row.
            Assert.Equal(hero.PowerRank.ToString(), FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(mine, "label_rank").text);
            // asked again at once: the kept list is shown without a request
            keys.Clear();
            var replies = new List<string>();
            Act.Server.OnServerMessageEvent += (e, d) => replies.Add(e);
            // Asking again at once still casts getPowerRank from the kept list. The short wait
            // below must see no getPowerRank reply, meaning no request was sent.
            Ranks.GetPowerRank();
            Assert.Contains("getPowerRank", keys);
            TestGame.RunUntil(() => replies.Count > 0, 1);
            Assert.DoesNotContain("getPowerRank", replies);
            // not in a guild: the guild ranking has no own guild
            keys.Clear();
            Act.Click("EDTotalRankPopup/btn_guild");
            Assert.True(Act.RunUntilCast(keys, "getGuildPowerRank"), "no getGuildPowerRank reply");
            Act.Frames(2);
            // With no guild, MyGuild is null and the own-guild label shows the no-guild text.
            Assert.Null(Ranks.MyGuild);
            Assert.Equal("您还没有加入公会", Act.Text("EDTotalRankPopup/mine/label_noGuild"));
        }

        [Fact]
        public void ActivityPowerAndPvpDamageRanksFromTheServer()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            var keys = Act.Listen();
            Ranks.GetActivityPowerRank();
            Assert.True(Act.RunUntilCast(keys, "getActivityPowerRank"), "no getActivityPowerRank reply");
            ActivityPowerInfo me = Ranks.ActivityPowerRank.Find(p => p.HeroUUID == hero.HeroUUID);
            // The hero's activity rank equals its power rank, unless fifty others fill the list.
            Assert.True(me != null ? me.Rank == hero.PowerRank : Ranks.ActivityPowerRank.Count == 50);
            // no PVP damage yet: not on that list, rank 0
            hero.PvpDamageRank = 5;
            Ranks.GetPvpDamageRank();
            Assert.True(Act.RunUntilCast(keys, "getPvpDamageRank"), "no getPvpDamageRank reply");
            Assert.DoesNotContain(Ranks.PvpDamageRank, p => p.HeroUUID == hero.HeroUUID);
            Assert.Equal(0, hero.PvpDamageRank);
        }

        [Fact]
        public void PowerRankChestOpensOnceTheHerosPowerReachesIt()
        {
            TestGame.Load();
            // Replaces the shipped chests with one at 1000 power paying 20 diamonds. InitLocalData
            // rebuilds the chests from this list before the hero is made.
            Act.Local.PowerRankChestList.Clear();   // in place of the shipped chests
            Act.Local.PowerRankChestList.Add(new EDActivityData { ID = 1, ActivityName = "chest", TargetValue = 1000, RewardType = "Diamond", RewardNum = 20 });
            Ranks.InitLocalData();
            HeroInfo hero = TestGame.NewHero();
            RankChestInfo chest = Ranks.AllRankChestInfo[1];
            hero.TotalPower = 999;
            // At 999, one short of the target, the claim is refused and no prize is flagged.
            Ranks.RefreshPowerFight();
            int diamond = hero.Diamond;
            Ranks.GetChestReward(chest);
            Assert.False(chest.IsReceived);
            Assert.False(Ranks.HasPowerRankPrice);
            hero.TotalPower = 1000;
            // The TotalPower event on the Attri channel rechecks the hero's power and flags the
            // prize.
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
            Assert.True(Ranks.HasPowerRankPrice);
            Ranks.GetChestReward(chest);
            Assert.True(chest.IsReceived);
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            // A second claim of the same chest pays nothing.
            Ranks.GetChestReward(chest);
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            Assert.Contains(Act.SavedList<EDActivitySaveData>("_PowerRankReward"), s => s.ID == 1 && s.IsReceived);
        }
    }
}

namespace Tests
{
    public partial class SignUpTests
    {
        static SignUpManager SignUp => Singleton<SignUpManager>.Instance;

        // The shipped rows: prize list 1 (10 diamonds, 100 gold, 20 diamonds), list 2 (30 diamonds); chests
        // after 2 sign-ins (50 diamonds) and 3 (80).

        [Fact]
        public void OneSignInADayTheServersNewDayOpensTheNext()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var keys = Act.Listen();
            int diamond = hero.Diamond;
            Act.Castle();
            Act.Click("CastleWindow/btn_signIn");
            // "0/2" is progress toward the first chest, which needs 2 sign-ins.
            Assert.Equal("0/2", Act.Text("SignUpWindow/progressText"));
            Act.Click("SignUpWindow/SignUpButton");
            // Day 1 of list 1 pays 10 diamonds and opens the reward popup.
            Assert.Equal(diamond + 10, (int)hero.Diamond);
            Assert.Equal("1/2", Act.Text("SignUpWindow/progressText"));
            Assert.Contains("GetASignUpPrize", keys);
            Assert.True(Act.IsOpen("CommonRewardPopup"));
            Assert.False(SignUp.isSignUpAvailable);
            // the same day: refused
            Act.Click("SignUpWindow/SignUpButton");
            // A second sign-in on the same day shows the already-signed message, and count and
            // diamonds stay the same.
            Assert.Contains("今天已经签到过了", Act.ShortMessage());
            Assert.Equal(diamond + 10, (int)hero.Diamond);
            Assert.Equal(1, SignUp.TotalSignUpCount);
            SignUpManagerSaveData saved = Act.Saved<SignUpManagerSaveData>("_SignUpData");
            // The saved position has moved to 1 and today is marked unavailable.
            Assert.Equal(1, saved.CurrentSignUpPositionID);
            Assert.False(saved.isSignUpAvailable);
            // the server's daily refresh: day 2 of the list, taken by a tap on its cell
            Act.Reply("needRefreshCommonData", "{}");
            // The refresh makes signing in available again.
            Assert.True(SignUp.isSignUpAvailable);
            float gold = hero.Gold;
            SignUp.TryGetSignUpPrizeFromTappingPrizeIcon(1);
            Assert.Equal(gold + 100, (float)hero.Gold);
            Assert.Equal(2, SignUp.TotalSignUpCount);
        }

        [Fact]
        public void CumulativeChestsAndTheNextPrizeList()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // One sign-in is below the first chest's 2, so the claim adds nothing.
            SignUp.GetASignUpPrize();
            Assert.False(SignUp.IsTotalPrizeAvailable());
            int diamond = hero.Diamond;
            SignUp.GetATotalSignUpPrize();
            Assert.Equal(diamond, (int)hero.Diamond);
            // ChangeToANewDay starts the next day, so a second sign-in is allowed.
            SignUp.ChangeToANewDay();
            SignUp.GetASignUpPrize();
            // two sign-ins: the first chest
            Assert.True(SignUp.IsTotalPrizeAvailable());
            diamond = hero.Diamond;
            SignUp.GetATotalSignUpPrize();
            // The chest at 2 sign-ins pays 50 and then closes.
            Assert.Equal(diamond + 50, (int)hero.Diamond);
            Assert.False(SignUp.IsTotalPrizeAvailable());
            // three sign-ins: the last chest, once
            SignUp.ChangeToANewDay();
            diamond = hero.Diamond;
            SignUp.GetASignUpPrize();
            SignUp.GetATotalSignUpPrize();
            // Day 3 of list 1 pays 20 and the chest at 3 pays 80, so the total is diamond + 100.
            Assert.Equal(diamond + 20 + 80, (int)hero.Diamond);
            Assert.False(SignUp.IsTotalPrizeAvailable());
            // list 1 used up: a new day starts list 2 from its first day
            SignUp.ChangeToANewDay();
            // List 1 is used up, so the next day starts list 2 at position 0.
            Assert.Equal(2, SignUp.CurrentPrizeListID);
            Assert.Equal(0, SignUp.CurrentSignUpPositionID);
            diamond = hero.Diamond;
            SignUp.GetASignUpPrize();
            Assert.Equal(diamond + 30, (int)hero.Diamond);
            // after the last list comes the first again
            SignUp.ChangeToANewDay();
            // List 2 has one day, so the following day wraps back to list 1.
            Assert.Equal(1, SignUp.CurrentPrizeListID);
        }
    }

    public partial class SignUpTests
    {
        [Fact]
        public void SignInStateComesBackFromTheServersCopy()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            var signUp = Singleton<SignUpManager>.Instance;
            signUp.GetASignUpPrize();
            GameServer.Hero serverHero = GameServer.Program.World.Heroes[hero.HeroUUID];
            // The saved value holds JSON inside a JSON string, so the count appears with escaped
            // quotes; the wait ends once TotalSignUpCount 1 is saved.
            Assert.True(TestGame.RunUntil(() => serverHero.Saves.TryGetValue("signUpSaveData", out var d) && d.ToJson().Contains("\\\"TotalSignUpCount\\\":1")), "the sign-in was not saved on the server");
            // another device: fresh state, then the recovery data the server hands out
            signUp.InitNewHeroData();
            // After the reset, signing in is available again.
            Assert.True(signUp.isSignUpAvailable);
            // Recovery restores count 1 and position 1, and today is unavailable again.
            signUp.LoadServerSignUpManagerData(JsonMapper.ToObject("{\"signUpSaveData\":" + serverHero.Saves["signUpSaveData"].ToJson() + "}"));
            Assert.Equal(1, signUp.TotalSignUpCount);
            Assert.Equal(1, signUp.CurrentSignUpPositionID);
            Assert.False(signUp.isSignUpAvailable);
        }
    }

    public class SevenDayTests
    {
        static HappySevenDayManager Seven => Singleton<HappySevenDayManager>.Instance;

        // The shipped seven-day task 1: hero level 1 on day 1, paying 20 diamonds, 100 gold and 5 honour.

        [Fact]
        public void CarnivalStartsOnTheServersCreatedDayAndPaysADoneTask()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // createdTime of the createHero reply is day 1
            Assert.True(Math.Abs((Seven.RegisterTime - Act.Server.CurrentServerTime).TotalMinutes) < 2);
            Assert.Equal(1, (int)Seven.OpenDay);
            Assert.False(Seven.IsActivityClose);
            HappySevenActivityInfo task = Seven.AllHappySevenActivityInfo.Find(t => t.ID == 1);
            // the castle's seven-day button: day 1's done task, claimed by its row's button
            Act.Castle();
            Act.Click("CastleWindow/btn_sevenDay");
            Assert.True(task.IsCompleted);
            Assert.Equal("英雄达到1级", Act.Text("EDSevenDayPopup/contentPanel/SingleSevenDayItem(Clone)/label_name"));
            // the prize is not open during the task days
            Act.Click("EDSevenDayPopup/btn_get");
            // The final prize button is refused during the task days.
            Assert.Contains("还未能领取", Act.ShortMessage());
            int diamond = hero.Diamond;
            float gold = hero.Gold;
            // The row's button claims the task: +20 diamonds and +100 gold, with one task counted
            // as received.
            Act.Click("EDSevenDayPopup/contentPanel/SingleSevenDayItem(Clone)/btn_get");
            Assert.True(task.IsReceived);
            Assert.True(Act.IsOpen("CommonRewardPopup"));
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            Assert.Equal(gold + 100, (float)hero.Gold);
            Assert.Equal(1, (int)Seven.TaskReceiveNum);
            // The claim is saved under "_HappySevenData".
            Assert.Contains(Act.SavedList<HappySevenSaveData>("_HappySevenData"), s => s.Id == 1 && s.IsReceived);
        }

        [Fact]
        public void DaysCountFromFiveInTheMorningAndThePrizeIsAskedAfterDayTen()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // Registered at 10:00 and asked at 06:00 two days later, it is day 3.
            Seven.RegisterTime = new DateTime(2030, 1, 1, 10, 0, 0);
            Act.SetServerTime(new DateTime(2030, 1, 3, 6, 0, 0));
            Seven.RefreshHappySeven();
            Assert.Equal(3, (int)Seven.OpenDay);
            // registered before 05:00: that counts as the day before
            Seven.RegisterTime = new DateTime(2030, 1, 1, 3, 0, 0);
            Act.SetServerTime(new DateTime(2030, 1, 1, 6, 0, 0));
            Seven.RefreshHappySeven();
            Assert.Equal(2, (int)Seven.OpenDay);
            // The prize time is 05:00 seven days after the registration date.
            Assert.Equal(new DateTime(2030, 1, 8, 5, 0, 0), Seven.ReceiveTime);
            // the prize is not open during the task days
            Seven.GetAllReward();
            // Asking for the prize early does not close the carnival.
            Assert.False(Seven.IsSevenDayClose);
            Seven.RefreshData();
            // Exactly one task is received, which the server record's Num must later show.
            Seven.ReceiveTask(Seven.AllHappySevenActivityInfo.Find(t => t.ID == 1));
            // day 11 with the prize untaken: it is asked from the server (one task received) and the carnival closes
            Seven.RegisterTime = new DateTime(2030, 1, 1, 10, 0, 0);
            // Ten days after registration, at 06:00, is day 11.
            Act.SetServerTime(new DateTime(2030, 1, 11, 6, 0, 0));
            Seven.RefreshHappySeven();
            Assert.Equal(11, (int)Seven.OpenDay);
            Assert.True(Seven.IsActivityClose);
            Assert.True(Seven.IsSevenDayClose);
            GameServer.Hero serverHero = GameServer.Program.World.Heroes[hero.HeroUUID];
            // The server logs the happySevenReward request; the record holds Id 6 and Num 1.
            Assert.True(TestGame.RunUntil(() => serverHero.Records.Exists(r => r["event"].ToString() == "happySevenReward")), "no happySevenReward");
            JsonData record = serverHero.Records.Find(r => r["event"].ToString() == "happySevenReward");
            Assert.Equal(6, (int)record["Id"]);
            Assert.Equal(1, (int)record["Num"]);
            HappySevenDaySaveData common = Act.Saved<HappySevenDaySaveData>("_CommonHappyData");
            // The closed state is saved under "_CommonHappyData".
            Assert.True(common.IsSevenDayClose);
        }

        [Fact]
        public void ASavedTaskThatTheTableNoLongerHoldsIsSkippedOnLoad()
        {
            TestGame.Load();
            TestGame.NewHero();
            // Id 9999 is not in the table. Load must skip it and still apply id 1's received flag.
            LocalSaveDataManager.Instance.SaveHeroData("_HappySevenData", new List<HappySevenSaveData>
            {
                new HappySevenSaveData { Id = 9999, IsReceived = true }, new HappySevenSaveData { Id = 1, IsReceived = true },
            });
            Act.Flush();
            Seven.Load();
            Assert.True(Seven.AllHappySevenActivityInfo.Find(t => t.ID == 1).IsReceived);
        }
    }

    public class ActivityHubTests
    {
        static EDActivityManager Hub => Singleton<EDActivityManager>.Instance;

        /// <summary>
        /// Uses TimeHelper's timestamp format, the same one the game uses for BeginDate and
        /// EndDate.
        /// </summary>
        static string Stamp(DateTime t) => TimeHelper.DateTimeToTimeStamp(t);

        [Fact]
        public void ServersActivityListOpensTheActivitiesInTheirWindow()
        {
            TestGame.Load();
            TestGame.NewHero();
            DateTime now = new DateTime(2030, 6, 1, 12, 0, 0);
            Act.SetServerTime(now);
            var keys = Act.Listen();
            // Five entries: double dungeon running now (from yesterday to tomorrow), genius
            // discount with no dates, double PvP starting tomorrow, double secret ended yesterday,
            // and an unknown key.
            Act.Reply("refreshActivity", "{\"activityKey\":3,\"activityList\":["
                + "{\"Key\":\"btn_doubleDungeon\",\"BeginDate\":\"" + Stamp(now.AddDays(-1)) + "\",\"EndDate\":\"" + Stamp(now.AddDays(1)) + "\",\"Version\":1},"
                + "{\"Key\":\"btn_geniusDiscount\",\"LimitCount\":2,\"Discount\":0.8,\"Discount2\":0.5},"
                + "{\"Key\":\"btn_doublePvp\",\"BeginDate\":\"" + Stamp(now.AddDays(1)) + "\",\"EndDate\":\"" + Stamp(now.AddDays(2)) + "\"},"
                + "{\"Key\":\"btn_doubleSecret\",\"BeginDate\":\"" + Stamp(now.AddDays(-2)) + "\",\"EndDate\":\"" + Stamp(now.AddDays(-1)) + "\"},"
                + "{\"Key\":\"btn_unknown\"}]}");
            Assert.Contains("RefreshActivity", keys);
            Assert.Equal(3, Hub.activityKey);
            Assert.True(Hub.IsDungeonRewardDouble);
            Assert.True(Hub.IsInGeniusActivity);
            Assert.Equal(2, Hub.LimitCount);
            Assert.Equal(0.8f, Hub.GeniusDiscount);
            Assert.Equal(0.5f, Hub.GeniusDiscountEx);
            Assert.False(Hub.IsPvpRewardDouble);
            Assert.False(Hub.IsSecretRewardDouble);
            Assert.False(Hub.IsInPetActivity);
            // Only activities running now get a tab, and btn_changeCode is the last tab.
            List<string> tabs = Hub.GetShowActivity().ConvertAll(a => a.ButtonName);
            Assert.Contains("btn_doubleDungeon", tabs);
            Assert.DoesNotContain("btn_doublePvp", tabs);
            Assert.DoesNotContain("btn_doubleSecret", tabs);
            Assert.Equal("btn_changeCode", tabs[tabs.Count - 1]);
            // a later list without it closes it; the window's end closes it too
            Act.SetServerTime(now.AddDays(1).AddMinutes(1));
            Assert.False(Hub.IsDungeonRewardDouble);
            // A list holding only doublePvp, with no dates, closes the genius discount and opens
            // PvP.
            Act.Reply("refreshActivity", "{\"activityList\":[{\"Key\":\"btn_doublePvp\"}]}");
            Assert.False(Hub.IsInGeniusActivity);
            Assert.True(Hub.IsPvpRewardDouble);
        }

        [Fact]
        public void SevenDayLoginPaysEachReachedDayOnceAndANewVersionStartsOver()
        {
            // the shipped seven-day login: day 1 pays 20 diamonds, day 2 2000 gold
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            EDActivityInfo day1 = Hub.SevenDayLogInActivityDic[1], day2 = Hub.SevenDayLogInActivityDic[2];
            int diamond = hero.Diamond;
            // Day 2 has not been reached yet, so claiming it is refused.
            Hub.GetReward(day2);
            Assert.False(day2.IsReceived);
            // the castle's activity button opens on the seven-day login; day 1's row is taken by its button
            Act.Castle();
            Act.Click("CastleWindow/btn_activity");
            Assert.Equal("第1天登录", Act.Text("EDActivityPopup/rightPage/page_sevenDay/contentPanel/SingleActivityItem(Clone)/label_name"));
            Act.Click("EDActivityPopup/rightPage/page_sevenDay/contentPanel/SingleActivityItem(Clone)/btn_get");
            Assert.True(day1.IsReceived);
            Hub.GetReward(day1);
            Assert.Equal(diamond + 20, (int)hero.Diamond);
            // HasNewActivity must be false unless a purchase exists.
            Assert.True(Hub.HasNewActivity == false || Singleton<SDKPayMentManager>.Instance.HavePurchase);
            // the server's new day: login day 2
            Act.Reply("needRefreshCommonData", "{}");
            // The server's new day moves the login to day 2, which then pays 2000 gold.
            Assert.Equal(2, (int)Hub.ActivityDay);
            float gold = hero.Gold;
            Hub.GetReward(day2);
            Assert.Equal(gold + 2000, (float)hero.Gold);
            Assert.Equal(2, Act.Saved<EDActivityCommonSaveData>("_EDActivityCommon").ActivityDay);
            Assert.Contains(Act.SavedList<EDActivitySaveData>("_EDActivityInfo"), s => s.ID == 2 && s.IsReceived);
            // no purchase yet: the first top-up gift is refused
            Hub.GetFristBuyReward();
            Assert.False(Hub.IsFirstBuyGet);
            // a new version of the seven-day login from the server
            Act.Reply("refreshActivity", "{\"activityList\":[{\"Key\":\"btn_sevenDay\",\"Version\":"
                + (Singleton<TimeLimitedGiftManager>.Instance.SevenDayLoginVersion + 1) + "}]}");
            // A version one higher than the current one restarts at day 1, clearing the received
            // and completed flags.
            Assert.Equal(1, (int)Hub.ActivityDay);
            Assert.False(day1.IsReceived);
            Assert.False(day2.IsCompleted);
        }

        [Fact]
        public void ServersRewardRowsReplaceTheLocalOnesAtEveryRefresh()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // Two rows, both with ID 1: FirstBuy pays 88 diamonds, and day 1 of the seven-day
            // login pays 500 gold.
            string rewards = "{\"activityReward\":[{\"ID\":1,\"ActivityName\":\"FirstBuy\",\"RewardType\":\"Diamond\",\"RewardId\":0,\"RewardNum\":88},"
                + "{\"ID\":1,\"ActivityName\":\"七日登录\",\"RewardType\":\"Gold\",\"RewardId\":0,\"RewardNum\":500}]}";
            // every login and refresh reply carries the rows again
            Act.Reply("refreshActivity", rewards);
            // Sent twice, yet each list holds one row, so each refresh replaces the rows instead
            // of adding them.
            Act.Reply("refreshActivity", rewards);
            CommonRewardData first = Assert.Single(Hub.FirstBuyRewardList);
            Assert.Equal(88, (int)first.Value);
            EDActivityInfo day1 = Hub.SevenDayLogInActivityDic[1];
            CommonRewardData login = Assert.Single(day1.RewardList);
            Assert.Equal(CommonRewardType.Gold, login.RewardType);
            float gold = hero.Gold;
            Hub.GetReward(day1);
            Assert.Equal(gold + 500, (float)hero.Gold);
        }

        [Fact]
        public void GiftCodeRewardsComeFromTheServerOncePerHero()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            // A unique code on every run, because the server world is shared between tests.
            string code = "TD" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // Adds the code to the server with a 100-diamond reward.
            GameServer.Program.World.AddCode(code + "=Diamond:0:100");
            var replies = new List<string>();
            Act.Server.OnServerMessageEvent += (e, d) => replies.Add(e);
            int diamond = hero.Diamond;
            // Surrounding spaces are trimmed and the code still pays 100.
            Hub.SendChangeCode("  " + code + " ");
            // Waits until exactly one changeCode reply has come.
            Assert.True(TestGame.RunUntil(() => replies.Count(r => r == "changeCode") == 1), "no changeCode reply");
            Assert.Equal(diamond + 100, (int)hero.Diamond);
            // used already / unknown: nothing more
            Hub.SendChangeCode(code);
            Assert.True(TestGame.RunUntil(() => replies.Count(r => r == "changeCode") == 2), "no second changeCode reply");
            Hub.SendChangeCode("NOSUCHCODE");
            Assert.True(TestGame.RunUntil(() => replies.Count(r => r == "changeCode") == 3), "no third changeCode reply");
            Assert.Equal(diamond + 100, (int)hero.Diamond);
            // an empty code is not sent
            Hub.SendChangeCode("   ");
            // A blank code sends no request: the short wait ends with the count still at 3.
            TestGame.RunUntil(() => replies.Count(r => r == "changeCode") == 4, 1);
            Assert.Equal(3, replies.Count(r => r == "changeCode"));
        }

        [Fact]
        public void EveryScheduledTabOpensItsPage()
        {
            TestGame.Load();
            Act.ServerHero();
            // the example schedule the README starts the server with
            Act.Reply("refreshActivity", "{\"activityList\":" + File.ReadAllText(Path.Combine(TestGame.RepoRoot, "stubs/GameServer/activities.json")) + "}");
            Act.Castle();
            // Length of the error log before any tap, so only errors logged afterwards are checked
            // at the end.
            int seen = TestGame.Errors.ToString().Length;
            Act.Click("CastleWindow/btn_activity");
            foreach (string tab in new[] { "doubleDungeon", "doubleSecret", "doublePvp", "geniusDiscount", "petTence", "makeDiscount",
                "privilegeGift", "totalLogin", "totalCost", "purchaseBack", "fund", "sumDiamond", "dailyDiamond",
                "pvpDamageRank", "powerRank", "privilegePlate", "plate", "weeklyActivity" })
            {
                // Taps each tab's button; its page must then be found active.
                Act.Click("EDActivityPopup/leftButton/btn_" + tab);
                Assert.True(Act.Find("EDActivityPopup/rightPage/page_" + tab) != null, "no page for " + tab + "\n" + TestGame.Errors);
            }
            // None of the errors logged since seen may mention an exception.
            Assert.DoesNotContain("Exception", TestGame.Errors.ToString().Substring(seen));
        }
    }

    public class OfflineGiftTests
    {
        [Fact]
        public void CastleGiftWaitsItsTenMinutesAndTheRefreshShowsTheTimeAway()
        {
            TestGame.Load();
            HeroInfo hero = Act.ServerHero();
            var gift = Singleton<OffLineRewardManager>.Instance;
            Act.Castle();
            // not ten minutes yet: refused
            Act.Click("CastleWindow/btn_offLineReward");
            // Before ten minutes have passed the claim shows the time-not-reached message and the
            // day count stays 0.
            Assert.Contains("时间未到", Act.ShortMessage());
            Assert.Equal(0, gift.TodayGetTimes);
            // ten minutes on: the shipped first gift, 500 gold
            gift.LastGetTime = gift.LastGetTime.AddMinutes(-10);
            float gold = hero.Gold;
            Act.Click("CastleWindow/btn_offLineReward");
            Assert.Equal(gold + 500, (float)hero.Gold);
            Assert.Equal(1, gift.TodayGetTimes);
            Assert.True(Act.IsOpen("CommonRewardPopup"));

            // back after ninety minutes: the refresh grants the time away and shows it
            GameServer.Program.World.Heroes[hero.HeroUUID].LastTime = DateTime.UtcNow.AddMinutes(-90);
            // The rebind request triggers a refresh that compares the server's LastTime, set 90
            // minutes back, against the current time.
            MonoSingleton<ServerManager>.Instance.SendRebindRequest();
            Assert.True(TestGame.RunUntil(() => Act.IsOpen("OfflineBonusPopup")), "no offline bonus shown");
            Act.Frames(2);
            OfflineBonusInfo bonus = Singleton<OfflineBonusManager>.Instance.CachedOfflineBonus;
            // The 90 minutes away are shown as one hour and thirty minutes.
            Assert.Equal("离线时间：1小时30分钟", Act.Text("OfflineBonusPopup/label_time"));
            // The gold and equipment labels match the bonus cached by OfflineBonusManager.
            Assert.Equal("银币 +" + bonus.Gold, Act.Text("OfflineBonusPopup/label_gold"));
            Assert.Equal("装备 x" + bonus.EquipList.Count, Act.Text("OfflineBonusPopup/label_equip"));
            Act.Click("OfflineBonusPopup/btn_ok");
            Assert.False(Act.IsOpen("OfflineBonusPopup"));
        }
    }
}
