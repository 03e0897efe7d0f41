// The start, driven in-process as `dotnet run --project start` is driven from standard input: the scenes,
// the login, the create-hero form (an empty name is refused as CreateHeroWindowUI refuses it, then a name of
// our own) and the main hub; a second run that selects the hero made before; a row picked by its index and a tap on
// a popup's backdrop.
using Start;
using UnityEngine;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginCreateHeroAndReachTheHub()
        {
            Play(Directory.CreateTempSubdirectory("start-test").FullName, start =>
            {
                CreateHero(start);
                Assert.DoesNotContain("[CreateHeroWindow]", start.Screen());
            });
        }

        [Fact]
        public void ASecondRunSelectsTheHeroMadeBefore()
        {
            string data = Directory.CreateTempSubdirectory("start-test").FullName;
            string name = null;
            Play(data, start =>
            {
                if (start.Find("SelectHeroWindow/startButton") == null)
                {
                    CreateHero(start);
                }
            });
            Play(data, start =>
            {
                Assert.NotNull(start.Find("SelectHeroWindow/startButton"));
                name = IxdeZo.User.Me.HeroBaseList[0].UserHeroName;
                start.Execute("click SelectHeroWindow/startButton");
                Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("MenuFixWindow"), 20), start.Screen() + TestGame.Errors);
                Assert.Equal(name, IxdeZo.User.Me.CurHero.UserHeroName);
            });
        }

        [Fact]
        public void ANewHeroFightsStageOneIntoStageTwoAndChallengesALostBossAgain()
        {
            Play(Directory.CreateTempSubdirectory("start-test").FullName, start =>
            {
                CreateHero(start);
                // A dropped piece of equipment asks whether these windows show; their rows ship with them.
                foreach (string key in new[] { "OfflineBonusPopup", "MeltWindow", "StoreWindow" })
                {
                    if (!FensaVel.UI.MMUIManager.Instance.AllUIWindowInfo.ContainsKey(key))
                    {
                        FensaVel.UI.MMUIManager.Instance.AllUIWindowInfo.Add(key, new FensaVel.UI.MMUIWindowInfo(new FensaVel.UI.UIWindowData
                        {
                            KeyName = key, ParKeyName = "UIRoot", RootPath = key, AssetName = key, ObjName = key, UIModule = "Other", WindowType = "PopUp",
                        }));
                    }
                }
                IxdeZo.Data.HeroInfo hero = IxdeZo.User.Me.CurHero;
                var stage = IxdeZo.Data.StageManager.Instance;
                var shell = IxdeZo.Stage.StageShell.Instance;
                string gold = start.Find("MenuFixWindow/label_gold").GetComponent<UILabel>().text;

                // the fight waits for the Welcome guide: its castle button opens the castle
                Run(() => false, 3);
                Assert.Equal(0, stage.mKilledInStage);
                start.Execute("click GuiderPanel/btn_castle");
                Assert.Contains("[CastleWindow]", start.Screen());

                // the hero's AI fights the stage's waves: kills count up toward the boss
                Assert.True(Run(() => stage.mKilledInStage >= 2, 30), start.Screen() + TestGame.Errors);
                Assert.Contains("第1关  " + stage.mKilledInStage + "/10", start.Screen());

                // the boss comes after ten kills; a hero beaten by it turns auto-challenge off
                Assert.True(Run(() => shell.m_PendingBoss || shell.m_FightingBoss, 120), start.Screen() + TestGame.Errors);
                Assert.True(Run(() => shell.m_FightingBoss, 20), start.Screen() + TestGame.Errors);
                Assert.Equal(IxdeZo.Data.StageState.ChallengeBoss, IxdeZo.Data.StageStateManager.Instance.CurStageState);
                // the boss beats the hero
                IxdeZo.Role.RoleManager.Instance.MainHero().RoleData.IsRoleAlive = false;
                Assert.True(Run(() => start.Find("FightWindow/btn_boss") != null, 20), start.Screen() + TestGame.Errors);
                Assert.False(stage.isAutoChallenge);
                Assert.Equal(1, (int)hero.CurMaxStage);

                // the boss button challenges it again, and the revived hero clears stage 1
                start.Execute("click FightWindow/btn_boss");
                Assert.True(shell.m_PendingBoss);
                Assert.True(Run(() => (int)hero.CurMaxStage == 2, 40), start.Screen() + TestGame.Errors);
                Assert.True(Run(() => start.Screen().Contains("第2关"), 10), start.Screen());
                Assert.NotEqual(gold, start.Find("MenuFixWindow/label_gold").GetComponent<UILabel>().text);
                Assert.Single(IxdeZo.Data.EDStageChestManager.Instance.CurrentStageChestInfo);   // stage 1's chest
                Assert.True(start.WaitUntil(() =>
                {
                    lock (GameServer.Program.World)
                    {
                        return GameServer.Program.World.Heroes[hero.HeroUUID].Saves.TryGetValue("heroCommonData", out var saved)
                            && GameServer.World.Int(saved, "CurMaxStage") == 2;
                    }
                }, 15), "heroCommonData");

            });
        }

        [Fact]
        public void ARowIsPickedByItsIndexAndABackdropTapClosesOnlyAPopupThatAllowsIt()
        {
            Play(Directory.CreateTempSubdirectory("start-test").FullName, start =>
            {
                CreateHero(start);
                Assert.True(start.WaitUntil(() => start.Find("GuiderPanel/btn_castle") != null, 5), start.Screen());
                start.Execute("click GuiderPanel/btn_castle");

                // the top-up list's rows share one name: #2 is the second pack, whose order is asked for
                start.Execute("click CastleWindow/btn_purchase");
                start.Execute("click EDPurchasePopup/PurchaseItem(Clone)#2/btn_purchase");
                string product = IxdeZo.User.Me.CurHero.BaseKey + "_CurrentProductId";
                Assert.True(start.WaitUntil(() => PlayerPrefsX.GetString(product, "") != "", 10), start.Screen() + TestGame.Errors);
                Assert.Equal("com.wangzhecq.cn.do300", PlayerPrefsX.GetString(product, ""));
                start.Execute("click EDPurchasePopup/btn_close");

                // a tap on the backdrop closes the chest hint (its row has EnableSpaceClose) ...
                start.Execute("click CastleWindow/btn_signIn");
                start.Execute("click SignUpWindow/ChestIcon");
                start.Wait(0.5f);
                Assert.Contains("[ChestHintPopup]", start.Screen());
                start.Execute("click ChestHintPopup/mask");
                Assert.True(start.WaitUntil(() => !start.OpenWindowNames().Contains("ChestHintPopup"), 2), start.Screen());

                // ... but not the quit question that the back key opens
                start.Execute("key Escape");
                start.Wait(0.5f);
                start.Execute("click NormalMessagePopup/mask");
                start.Wait(0.5f);
                Assert.Contains("[NormalMessagePopup]", start.Screen());
            });
        }

        /// <summary>Frames as fast as they run (not at the start's real-time pace) until done, for at most this much game time.</summary>
        internal static bool Run(Func<bool> done, float seconds)
        {
            for (float t = 0; t < seconds; t += EngineLoop.FixedStep)
            {
                if (done()) return true;
                EngineLoop.Frame();
            }
            return done();
        }

        static int heroesMade;

        /// <summary>The create form: an empty name is refused, then a name of our own reaches the hub.</summary>
        internal static void CreateHero(GameStart start)
        {
            if (start.Find("SelectHeroWindow/banner4") != null)
            {
                start.Execute("click SelectHeroWindow/banner4");   // the account has a hero: an empty slot opens the form
            }
            Assert.True(start.WaitUntil(() => start.Find("CreateHeroWindow/btn_createHero") != null, 5), start.Screen() + TestGame.Errors);

            // refused names: empty, with a forbidden word of ForbiddenNamesInfo, wider than the name field
            foreach ((string name, string refusal) in new[] { ("", "名字不能为空"), ("客服小王", "名字中包含敏感字符"), ("晨星晨星晨星晨星晨星晨星", "这个名字太长了") })
            {
                start.Execute("type CreateHeroWindow/inputNickName " + name);
                start.Execute("click CreateHeroWindow/btn_createHero");
                string refused = start.Screen();
                Assert.Contains(refusal, refused);
                Assert.Contains("[CreateHeroWindow]", refused);
            }

            start.Execute("type CreateHeroWindow/inputNickName 晨星" + ++heroesMade);   // names are unique on the server, which keeps every hero of the run
            start.Execute("click CreateHeroWindow/btn_createHero");
            Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("MenuFixWindow"), 20), start.Screen() + TestGame.Errors);
            start.Wait(1);
        }

        /// <summary>One run of the start with its player files in data: boot, quick login, then play; no exception.</summary>
        internal static void Play(string data, Action<GameStart> play)
        {
            int port = TestGame.ServerPort;
            RuntimePlatform platform = Application.platform;   // the start plays the Android build
            TestGame.Reset();
            EngineLoop.Reset();   // the scenes make their own UIRoot
            Directory.SetCurrentDirectory(TestGame.RepoRoot);   // the start finds Assets/ from here
            var start = new GameStart(new StringWriter());
            start.Boot("127.0.0.1:" + port, data);
            try
            {
                Assert.True(start.WaitUntil(() => start.Find("LoginWindow/btn_quickLogin") != null && start.Screen().Contains("1区"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);
                start.Execute("click LoginWindow/btn_quickLogin");
                Assert.True(start.WaitUntil(() => start.Find("CreateHeroWindow/btn_createHero") != null || start.Find("SelectHeroWindow/startButton") != null, 10),
                    start.Screen() + TestGame.Errors);
                play(start);
                Assert.DoesNotContain("Exception:", TestGame.Errors.ToString());
            }
            finally
            {
                Application.Quit();   // saves, as the player does on quit
                EngineLoop.Reset();
                Application.platform = platform;
                IxdeZo.GameManager.IsGameStart = false;   // statics the run set, which other tests read
                SplashSceneManager.SplashEnd = false;
            }
        }
    }
}
