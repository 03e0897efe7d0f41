/*
 * Drives the hero save path through its managers: SaveCommonData marks a cache entry dirty, and
 * LocalCacheDataManager.SaveImmediately writes dirty entries to PlayerPrefs only while the game
 * has started and is not blocked. LocalSaveDataManager keeps the written keys, and
 * ServerDataManager.ValidateLocalData weighs their count, UniData.LocalKeyNum and the hero's
 * _needServerData flag. Most tests load the game with TestGame.Load and reset GameManager's static
 * flags in finally. The pause test boots the whole start against the test server and reads the
 * order of message names the server received. The signature test wraps the WebSocket handler to
 * capture a real signed reply and replay altered copies.
 */
using FensaVel.UI;
using IxdeZo;
using IxdeZo.Data;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// J4: the local save (cache, PlayerPrefs, key list, ticks), the check that decides whether the
    /// server must send all data at select, the signature of the server's messages, and the start's
    /// pause (save and switchOut, then reconnect and refresh).
    /// </summary>
    public class SaveTests
    {
        /// <summary>Hands a message to the game on a frame, as the WebSocket does.</summary>
        static void Deliver(BestHTTP.WebSocket.OnWebSocketMessageDelegate deliver, string text)
        {
            // Posting the call and then running one frame makes the replayed text reach the
            // handler on the engine loop, as a real receive does; the assertions after Deliver
            // rely on that frame having run it.
            EngineLoop.Post(() => deliver(MonoSingleton<ServerManager>.Instance.EDWebSocket, text));
            EngineLoop.Frame();
        }

        [Fact]
        public void FlushedProgressIsRestoredByTheLoadPhase()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            try
            {
                // Flushes write nothing until IsGameStart is true, as the next test shows, so it
                // is set here and cleared in finally.
                GameManager.IsGameStart = true;
                hero.Gold = 1234f;
                hero.SaveCommonData();
                var cache = MonoSingleton<LocalCacheDataManager>.Instance;
                // The cache key is the hero's BaseKey plus _HeroCommonData; the entry is still
                // dirty here, so the write waits for a flush.
                Assert.True(cache.CacheDataList[hero.BaseKey + "_HeroCommonData"].IsDirty);

                // The flush writes every dirty entry and records its key for the select check.
                cache.SaveImmediately();
                Assert.False(cache.CacheDataList[hero.BaseKey + "_HeroCommonData"].IsDirty);
                Assert.Contains(hero.BaseKey + "_HeroCommonData", LocalSaveDataManager.Instance.DataKeyList);

                // Gold is zeroed in memory so that 1234 after LoadAllData can only have come from
                // the flushed copy, read back through User.Me.CurHero.
                hero.Gold = 0f;
                LocalDataManager.Instance.LoadAllData();
                Assert.Equal(1234f, (float)User.Me.CurHero.Gold);
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        [Fact]
        public void NothingIsWrittenBeforeTheGameStartsOrWhileItIsBlocked()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var cache = MonoSingleton<LocalCacheDataManager>.Instance;
            string key = hero.BaseKey + "_HeroCommonData";
            try
            {
                GameManager.IsGameStart = false;
                hero.SaveCommonData();
                cache.SaveImmediately();
                Assert.False(PlayerPrefs.HasKey(key));
                // A write refused because the game has not started leaves the entry dirty, so a
                // later flush still has it to write, as the last step shows.
                Assert.True(cache.CacheDataList[key].IsDirty);

                GameManager.IsGameStart = true;
                GameManager.BlockGame = true;
                cache.SaveImmediately();
                Assert.False(PlayerPrefs.HasKey(key));

                GameManager.BlockGame = false;
                cache.SaveImmediately();
                Assert.True(PlayerPrefs.HasKey(key));
            }
            finally
            {
                GameManager.IsGameStart = false;
                GameManager.BlockGame = false;
            }
        }

        [Fact]
        public void AKeyThatFailsToSaveFlagsTheHeroForAFullDownloadAndTheOthersStillSave()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var cache = MonoSingleton<LocalCacheDataManager>.Instance;
            try
            {
                GameManager.IsGameStart = true;
                // A list holding itself is the value this test uses for a key whose save fails;
                // the other key is saved normally.
                var cyclic = new List<object>();
                cyclic.Add(cyclic);
                LocalSaveDataManager.Instance.SaveHeroData("_Broken", cyclic);
                hero.Gold = 77f;
                hero.SaveCommonData();
                // Queuing the broken value does not set the flag; only the flush does.
                Assert.False(PlayerPrefsX.GetBool(hero.BaseKey + "_needServerData"));

                cache.SaveImmediately();
                Assert.True(PlayerPrefsX.GetBool(hero.BaseKey + "_needServerData"));
                Assert.True(PlayerPrefs.HasKey(hero.BaseKey + "_HeroCommonData"));
                Assert.False(PlayerPrefs.HasKey(hero.BaseKey + "_Broken"));
                // With the flag set, the select check fails for this hero, so the server will be
                // asked for all of its data.
                Assert.False(Singleton<ServerDataManager>.Instance.ValidateLocalData(hero.HeroUUID));
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        [Fact]
        public void SelectAsksForAllDataWhenTheLocalSaveIsIncompleteFlaggedOrOutOfStep()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var cache = MonoSingleton<LocalCacheDataManager>.Instance;
            var check = Singleton<ServerDataManager>.Instance;
            try
            {
                GameManager.IsGameStart = true;
                LocalDataManager.Instance.SaveAllData();
                cache.SaveImmediately();
                // saved counts only this hero's keys, by their BaseKey prefix, so keys of other
                // heroes in the list don't shift the bounds below.
                int saved = LocalSaveDataManager.Instance.DataKeyList.Count(k => k.StartsWith(hero.BaseKey));

                // Within 5 of UniData.LocalKeyNum passes; further off fails.
                MonoSingleton<UniData>.Instance.LocalKeyNum = saved + 5;
                Assert.True(check.ValidateLocalData(hero.HeroUUID));
                MonoSingleton<UniData>.Instance.LocalKeyNum = saved + 6;
                Assert.False(check.ValidateLocalData(hero.HeroUUID));
                Assert.False(check.ValidateLocalData("another-hero"));

                // A failed save flags the hero for a full download.
                MonoSingleton<UniData>.Instance.LocalKeyNum = saved;
                PlayerPrefsX.SetBool(hero.BaseKey + "_needServerData", true);
                Assert.False(check.ValidateLocalData(hero.HeroUUID));
                PlayerPrefsX.SetBool(hero.BaseKey + "_needServerData", false);
                Assert.True(check.ValidateLocalData(hero.HeroUUID));

                // The tick timer stamps every key with the same server time and tells the server.
                hero.SaveCommonData();
                // EnableCacheSaving starts the tick timer and the one frame lets it stamp the
                // keys; CheckTickConstant then compares the stored save times of this hero's keys.
                cache.EnableCacheSaving();
                EngineLoop.Frame();
                cache.CheckTickConstant(hero.HeroUUID);
                Assert.True(cache.IsConstant);
                Assert.NotEqual("1483200000", cache.Tick);

                // One key left with an older tick (e.g. it failed to save) makes the copy out of step.
                string key = cache.KeyList[cache.KeyList.Count / 2];
                PlayerPrefsX.SetString(hero.HeroUUID + key + "_SaveTime", "1500000000");
                cache.CheckTickConstant(hero.HeroUUID);
                Assert.False(cache.IsConstant);
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        /// <summary>
        /// The start's `pause`: going to the background flushes the saves and sends switchOut; coming back
        /// reconnects, rebinds the hero (reConnect) and refreshes, and the hub goes on with the same hero.
        /// </summary>
        [Fact]
        public void PauseFromTheStartSavesSwitchesOutAndReconnectsOnResume()
        {
            // The port and platform are taken before the resets; the platform is put back in
            // finally.
            int port = TestGame.ServerPort;
            RuntimePlatform platform = Application.platform;
            TestGame.Reset();
            EngineLoop.Reset();   // the scenes make their own UIRoot
            Directory.SetCurrentDirectory(TestGame.RepoRoot);
            var start = new Start.GameStart(new StringWriter());
            start.Boot("127.0.0.1:" + port, Directory.CreateTempSubdirectory("pause-test").FullName);
            try
            {
                Assert.True(start.WaitUntil(() => start.Find("LoginWindow/btn_quickLogin") != null && start.Screen().Contains("1区"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);
                start.Execute("click LoginWindow/btn_quickLogin");
                // The quick login may open hero creation or hero selection; on selection banner4
                // is clicked first, and the creation steps follow in both cases.
                Assert.True(start.WaitUntil(() => start.Find("CreateHeroWindow/btn_createHero") != null || start.Find("SelectHeroWindow/startButton") != null, 10), start.Screen() + TestGame.Errors);
                if (start.Find("SelectHeroWindow/banner4") != null) start.Execute("click SelectHeroWindow/banner4");
                start.Execute("type CreateHeroWindow/inputNickName 暂停" + Guid.NewGuid().ToString("N").Substring(0, 6));
                start.Execute("click CreateHeroWindow/btn_createHero");
                Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("MenuFixWindow"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);

                HeroInfo hero = User.Me.CurHero;
                ServerManager server = MonoSingleton<ServerManager>.Instance;
                GameServer.Hero onServer = GameServer.Program.World.Heroes[hero.HeroUUID];
                GameServer.Session before = onServer.Online;
                Assert.NotNull(before);
                // mark is how many messages the server had from this hero before the pause, so
                // Skip(mark) later yields only what the pause and resume sent.
                int mark = onServer.Received.Count;
                hero.Gold = 4321f;   // progress not yet sent: only in the cache
                // Cleared so that the final NotNull check shows the refresh reply set it again.
                Singleton<OfflineBonusManager>.Instance.CachedOfflineBonus = null;

                start.Execute("pause 2");
                // The reconnect is already under way when the pause command returns; the wait then
                // needs it finished, a refresh received and no request pending.
                Assert.True(server.IsReconnecting);
                Assert.True(start.WaitUntil(() => !server.IsReconnecting && onServer.Received.Skip(mark).Contains("refresh") && !server.IsWaiting, 10),
                    string.Join(",", onServer.Received.Skip(mark)) + TestGame.Errors);

                List<string> got = onServer.Received.Skip(mark).ToList();
                int switchOut = got.IndexOf("switchOut");
                // IndexOf gives -1 for a missing name, hence the check that heroCommonData was
                // sent at all; it must come before switchOut, which in turn must come before
                // reConnect and refresh.
                Assert.True(got.IndexOf("heroCommonData") >= 0 && got.IndexOf("heroCommonData") < switchOut, string.Join(",", got));
                Assert.True(switchOut < got.IndexOf("reConnect") && got.IndexOf("reConnect") < got.IndexOf("refresh"), string.Join(",", got));
                // The gold held only in the cache reached the server through the flush the pause
                // caused.
                Assert.Equal(4321, onServer.Gold);
                Assert.Equal((int)hero.CurMaxStage, GameServer.World.Int(onServer.Saves["heroCommonData"], "CurMaxStage"));
                Assert.NotSame(before, onServer.Online);   // the new connection carries the hero session
                Assert.NotNull(Singleton<OfflineBonusManager>.Instance.CachedOfflineBonus);   // the refresh reply's lastTime/curTime

                start.Wait(0.5f);
                string screen = start.Screen();
                Assert.Contains("label_name: " + hero.UserHeroName, screen);
                Assert.Contains("label_gold: " + MMUIHelper.GetSNDisplay((float)hero.Gold), screen);
                Assert.True(hero.Gold >= 4321f);   // kept (a fight may have added to it since)
                Assert.Same(hero, User.Me.CurHero);
                Assert.DoesNotContain("Exception:", TestGame.Errors.ToString());
            }
            finally
            {
                Application.Quit();
                EngineLoop.Reset();
                Application.platform = platform;
                GameManager.IsGameStart = false;   // statics the run set, which other tests read
                SplashSceneManager.SplashEnd = false;
            }
        }

        [Fact]
        public void MessagesSignedWithTheSessionKeyAreTakenAndAlteredOnesBlockTheGame()
        {
            TestGame.Load();
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            try
            {
                HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
                Assert.NotNull(server.PassKey);
                Assert.False(GameManager.BlockGame);

                var received = new List<string>();
                var deliver = server.EDWebSocket.OnMessage;
                // The original handler is kept so altered texts can be fed straight to it, while
                // the wrapper records each text that arrives.
                server.EDWebSocket.OnMessage = (ws, text) => { received.Add(text); deliver(ws, text); };

                // A signed reply passes the check and is handled.
                string name = "N" + Guid.NewGuid().ToString("N").Substring(0, 8);
                AccountManager.Instance.AskForChangeName(name);
                Assert.True(TestGame.RunUntil(() => hero.UserHeroName == name));
                // The last received text naming changeName is the server's signed reply to the
                // rename.
                string signed = received.Last(m => m.Contains("\"changeName\""));
                Assert.Contains("\"sign\"", signed);
                Assert.False(GameManager.BlockGame);

                // The same signature on altered data: refused, the game is blocked.
                Deliver(deliver, signed.Replace(name, "Cheater"));
                Assert.Equal(name, hero.UserHeroName);
                Assert.True(GameManager.BlockGame);

                // With the secure connection off the signature is not checked.
                GameManager.BlockGame = false;
                // With EnableSecureConnection false the altered text is handled as it is, and
                // BlockGame, cleared just before, stays false.
                MonoSingleton<UniData>.Instance.EnableSecureConnection = false;
                Deliver(deliver, signed.Replace(name, "Unchecked"));
                Assert.Equal("Unchecked", hero.UserHeroName);
                Assert.False(GameManager.BlockGame);
            }
            finally
            {
                GameManager.BlockGame = false;
                GameManager.IsGameStart = false;
            }
        }
    }
}
