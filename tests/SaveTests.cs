using IxdeZo;
using IxdeZo.Data;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// J4: the local save (cache, PlayerPrefs, key list, ticks), the check that decides whether the
    /// server must send all data at select, and the signature of the server's messages.
    /// </summary>
    public class SaveTests
    {
        /// <summary>Hands a message to the game on a frame, as the WebSocket does.</summary>
        static void Deliver(BestHTTP.WebSocket.OnWebSocketMessageDelegate deliver, string text)
        {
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
                GameManager.IsGameStart = true;
                hero.Gold = 1234f;
                hero.SaveCommonData();
                var cache = MonoSingleton<LocalCacheDataManager>.Instance;
                Assert.True(cache.CacheDataList[hero.BaseKey + "_HeroCommonData"].IsDirty);

                // The flush writes every dirty entry and records its key for the select check.
                cache.SaveImmediately();
                Assert.False(cache.CacheDataList[hero.BaseKey + "_HeroCommonData"].IsDirty);
                Assert.Contains(hero.BaseKey + "_HeroCommonData", LocalSaveDataManager.Instance.DataKeyList);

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
                var cyclic = new List<object>();
                cyclic.Add(cyclic);
                LocalSaveDataManager.Instance.SaveHeroData("_Broken", cyclic);
                hero.Gold = 77f;
                hero.SaveCommonData();
                Assert.False(PlayerPrefsX.GetBool(hero.BaseKey + "_needServerData"));

                cache.SaveImmediately();
                Assert.True(PlayerPrefsX.GetBool(hero.BaseKey + "_needServerData"));
                Assert.True(PlayerPrefs.HasKey(hero.BaseKey + "_HeroCommonData"));
                Assert.False(PlayerPrefs.HasKey(hero.BaseKey + "_Broken"));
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

        [Fact]
        public void PauseSendsTheWaitingSavesAndTakesTheHeroOffline()
        {
            TestGame.Load();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            GameServer.Hero onServer = GameServer.Program.World.Heroes[hero.HeroUUID];
            try
            {
                GameManager.IsGameStart = true;
                hero.Gold = 4321f;
                hero.SaveCommonData();
                Assert.True(TestGame.RunUntil(() => onServer.Online != null));
                Assert.NotEqual(4321, onServer.Gold);
                DateTime online = onServer.LastTime;

                // The switchOut marks the time the hero left (the next request shows it online again).
                MonoSingleton<GameManager>.Instance.gameObject.SendMessage("OnApplicationPause", true);
                Assert.True(TestGame.RunUntil(() => onServer.LastTime > online), "no switchOut");
                Assert.Equal(4321, onServer.Gold);
                Assert.True(PlayerPrefs.HasKey(hero.BaseKey + "_HeroCommonData"));
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        [Fact]
        public void ReconnectOnResumeRebindsTheHeroAndRefreshes()
        {
            TestGame.Load();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            GameServer.Hero onServer = GameServer.Program.World.Heroes[hero.HeroUUID];
            var offline = Singleton<OfflineBonusManager>.Instance;
            try
            {
                GameManager.IsGameStart = true;
                Assert.True(TestGame.RunUntil(() => onServer.Online != null));
                GameServer.Session before = onServer.Online;
                offline.CachedOfflineBonus = null;

                MonoSingleton<GameManager>.Instance.gameObject.SendMessage("OnApplicationPause", false);
                Assert.True(server.IsReconnecting);
                Assert.True(TestGame.RunUntil(() => !server.IsReconnecting && offline.CachedOfflineBonus != null), "no reconnect and refresh");
                Assert.NotSame(before, onServer.Online);
                Assert.NotNull(onServer.Online);
                Assert.Equal(0, server.ReconnectTime);
            }
            finally
            {
                GameManager.IsGameStart = false;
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
                server.EDWebSocket.OnMessage = (ws, text) => { received.Add(text); deliver(ws, text); };

                // A signed reply passes the check and is handled.
                string name = "N" + Guid.NewGuid().ToString("N").Substring(0, 8);
                AccountManager.Instance.AskForChangeName(name);
                Assert.True(TestGame.RunUntil(() => hero.UserHeroName == name));
                string signed = received.Last(m => m.Contains("\"changeName\""));
                Assert.Contains("\"sign\"", signed);
                Assert.False(GameManager.BlockGame);

                // The same signature on altered data: refused, the game is blocked.
                Deliver(deliver, signed.Replace(name, "Cheater"));
                Assert.Equal(name, hero.UserHeroName);
                Assert.True(GameManager.BlockGame);

                // With the secure connection off the signature is not checked.
                GameManager.BlockGame = false;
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
