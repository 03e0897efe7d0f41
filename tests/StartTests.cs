// The start, driven in-process as `dotnet run --project start` is driven from standard input: the scenes,
// the login, the create-hero form (an empty name is refused as CreateHeroWindowUI refuses it, then a name of
// our own) and the main hub. Needs tests/Tests.csproj to reference ../start/Start.csproj.
using Start;
using UnityEngine;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginCreateHeroAndReachTheHub()
        {
            int port = TestGame.ServerPort;
            RuntimePlatform platform = Application.platform;   // the start plays the Android build
            TestGame.Reset();
            EngineLoop.Reset();   // the scenes make their own UIRoot
            string data = Directory.CreateTempSubdirectory("start-test").FullName;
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
                if (start.Find("SelectHeroWindow/banner4") != null)
                {
                    start.Execute("click SelectHeroWindow/banner4");   // the account has a hero: an empty slot opens the form
                }
                Assert.True(start.WaitUntil(() => start.Find("CreateHeroWindow/btn_createHero") != null, 5), start.Screen() + TestGame.Errors);

                start.Execute("type CreateHeroWindow/inputNickName");
                start.Execute("click CreateHeroWindow/btn_createHero");
                string refused = start.Screen();
                Assert.Contains("名字不能为空", refused);
                Assert.Contains("[CreateHeroWindow]", refused);

                start.Execute("type CreateHeroWindow/inputNickName 晨星骑士");
                start.Execute("click CreateHeroWindow/btn_createHero");
                Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("MenuFixWindow"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);
                string hub = start.Screen();
                Assert.Contains("[MenuFixWindow]", hub);
                Assert.DoesNotContain("[CreateHeroWindow]", hub);
                Assert.DoesNotContain("Exception:", TestGame.Errors.ToString());
            }
            finally
            {
                Application.Quit();
                EngineLoop.Reset();
                Application.platform = platform;
                IxdeZo.GameManager.IsGameStart = false;   // statics the run set, which other tests read
                SplashSceneManager.SplashEnd = false;
            }
        }
    }
}
