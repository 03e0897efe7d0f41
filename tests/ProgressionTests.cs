/*
 * Tests for the game's progression: bundle updates, hub red dots, hero levels and attribute
 * points, skills, class advancement and rebirth, offline bonuses, timed gifts, settings and
 * guides. They drive the game's own singletons, NGUI windows and the in-process GameServer.
 * ProgressionPlay holds the steps the test classes share: logging in and creating a hero through
 * real requests, collecting keys cast on MessageManager channels, running actions inside an engine
 * frame, finding and tapping window objects by a path of names, and reading the local save cache.
 * Every test begins with TestGame.Load. It then uses TestGame.NewHero for a local hero, or
 * CreateHeroOnServer when the server's copy must be checked. Global values a test changes
 * (Application.platform, GameManager flags, the quality level, NetworkWarning.Instance) are put
 * back in finally blocks or at the end, so later tests start from the usual values.
 */
using System.Collections;
using System.Reflection;
using FensaVel.Guider;
using FensaVel.UI;
using IxdeZo;
using IxdeZo.AB;
using IxdeZo.Data;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>Ways into the game that several of these tests share.</summary>
    static class ProgressionPlay
    {
        /// <summary>
        /// Logs in and creates a hero through the game's own requests, so the server stand-in holds
        /// the hero and its session key (replies are signed from then on).
        /// </summary>
        public static HeroInfo CreateHeroOnServer()
        {
            // The connection must be up before Login, because the login and hero requests below go
            // out through it and their replies are awaited by polling.
            TestGame.Connect();
            DistrictManager.CurDistrict = new DistrictData { DisId = 1, DisName = "test" };
            // A new GUID in the account name gives every call its own account, so accounts left on
            // the server by earlier tests never clash with this one.
            AccountManager.Instance.Login("tester" + Guid.NewGuid().ToString("N"));
            // RunUntil pumps frames until the condition holds and returns false if it never does,
            // which fails the assert with the given message.
            Assert.True(TestGame.RunUntil(() => User.Me.UserId != null), "no login reply");
            // The hero name is "H" plus the first 8 hex digits of a new GUID, nine characters,
            // unique for each call.
            AccountManager.Instance.CreateHero(HeroType.Warrior, "H" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // The wait also requires the PassKey, because the replies are signed once the session
            // key is held and later requests in the tests depend on it.
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null && MonoSingleton<ServerManager>.Instance.PassKey != null), "no createHero reply");
            // Callers get the hero only after the main scene is up, so they can open windows and
            // send requests at once.
            TestGame.AwaitMainScene();
            return User.Me.CurHero;
        }

        /// <summary>Keys cast on a MessageManager channel while the test runs.</summary>
        public static List<string> Listen(string channel)
        {
            // The listener adds each key as it is cast and drops the hash. Callers keep the
            // returned list and read it after their own steps.
            var keys = new List<string>();
            Singleton<MessageManager>.Instance.AddListener((key, hash) => keys.Add(key), channel);
            return keys;
        }

        /// <summary>
        /// Whole seconds since the Unix epoch as decimal text, the form RefreshTime takes here. The
        /// fraction is cut off, so 90.7 seconds after the epoch gives "90".
        /// </summary>
        public static string Stamp(DateTime time) => ((long)(time - DateTime.UnixEpoch).TotalSeconds).ToString();

        /// <summary>Runs an action on a frame, as a button click or a network callback runs (its exceptions are logged).</summary>
        public static void OnFrame(Action action)
        {
            // Post only queues the action; the Frame call after it runs it inside the engine loop.
            // A failure then shows in later asserts or TestGame.Errors, not as an exception in the
            // test.
            EngineLoop.Post(action);
            EngineLoop.Frame();
        }

        /// <summary>A server reply handed to the game's dispatch on a frame.</summary>
        public static void Reply(string eventName, string json)
        {
            // The text is parsed into a JsonData first, then passed to OnServerMessage, the same
            // dispatch a network reply goes through.
            OnFrame(() => MonoSingleton<ServerManager>.Instance.OnServerMessage(eventName, JsonMapper.ToObject(json)));
        }

        /// <summary>The value waiting in the local save cache under the current hero's key.</summary>
        public static object Cached(string key)
        {
            LocalCacheData entry;
            // Cache keys are the hero's BaseKey followed by the suffix, for example BaseKey +
            // "_HeroAttriData". A missing entry gives null, so a type assert on the result fails
            // rather than throwing.
            return MonoSingleton<LocalCacheDataManager>.Instance.CacheDataList.TryGetValue(User.Me.CurHero.BaseKey + key, out entry) ? entry.Value : null;
        }

        /// <summary>The shipped warrior skills: the first, and the one learnt after it.</summary>
        public static (SkillInfo first, SkillInfo second) WarriorSkills()
        {
            var all = Singleton<SkillManager>.Instance.GetHeroAllSkillList(HeroType.Warrior);
            // The first skill is the one with LastSkillId 0, which nothing comes before. If none
            // is found, first is null and the next lookup throws on first.Id.
            SkillInfo first = all.Find(s => s.LastSkillId == 0);
            return (first, all.Find(s => s.LastSkillId == first.Id));
        }

        /// <summary>The window's object, opened from its key if it is not open.</summary>
        public static GameObject Window(string key)
        {
            // The window is opened only when it is closed, so a window already open keeps its
            // current state.
            if (!MMUIManager.Instance.IsWindowOpen(key))
            {
                MMUIManager.Instance.OpenWindow(key);
            }
            return MMUIManager.Instance.AllUIWindowInfo[key].WindowObject;
        }

        /// <summary>An object of an open window by its path of names below it (each anywhere under the one before).</summary>
        public static GameObject Find(string key, string path)
        {
            // The search starts at the window's root object. Each name in the path is looked for
            // anywhere below the previous match, so "strength/add" finds the first "add" under the
            // first "strength".
            Transform t = MMUIManager.Instance.AllUIWindowInfo[key].WindowObject.transform;
            foreach (string name in path.Split('/'))
            {
                t = MMUIHelper.FindDeepChild(t.gameObject, name);
                // Each step is checked, so a missing name fails with the window key and the full
                // path instead of a null reference on the next step.
                Assert.True(t != null, key + ": no " + path);
            }
            return t.gameObject;
        }

        /// <summary>A tap on an object of an open window, then a frame.</summary>
        public static void Click(string key, string path)
        {
            GameObject go = Find(key, path);
            // A hidden object cannot be tapped by a player, so clicking one fails the test instead
            // of firing a handler a player could not reach.
            Assert.True(go.activeInHierarchy, key + "/" + path + " is hidden");
            NGUIClick.Click(go);
            // The frame after the tap lets the window run what the click queued before the test
            // reads its state.
            EngineLoop.Frame();
        }

        /// <summary>
        /// Reads the UILabel on the found object; an object without one makes GetComponent return
        /// null and the read throws.
        /// </summary>
        public static string Text(string key, string path) => Find(key, path).GetComponent<UILabel>().text;

        /// <summary>The messages the short message window shows.</summary>
        public static string Messages() => MMUIManager.Instance.IsWindowOpen("ShortPopUpWindow")
            ? string.Join(" ", Window("ShortPopUpWindow").GetComponentsInChildren<UILabel>().Select(l => l.text)) : "";
    }

    /// <summary>J1: the version check and the bundle update against the update server.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// Runs one update check and returns every state name in the order it was raised. It waits
        /// until a final state is reached: NoUpdate, NewApk or FinishUpdating. The handler stays
        /// subscribed after the call.
        /// </summary>
        static List<string> StartCheck()
        {
            var states = new List<string>();
            ConfigUpdateEvent.Instance.OnUpdateStateChange += (name, value) => states.Add(name);
            AssetBundleManager.Instance.UpdateAssetBundle();
            Assert.True(TestGame.RunUntil(() => states.Contains("NoUpdate") || states.Contains("NewApk") || states.Contains("FinishUpdating")),
                "no answer: " + string.Join(",", states));
            return states;
        }

        /// <summary>
        /// Read when the class is first used, before Prepare sets Android, so the finally blocks
        /// put back the engine's own platform.
        /// </summary>
        static readonly RuntimePlatform platform = Application.platform;

        /// <summary>
        /// On Android the manifest copy on the device is kept under the platform name, "Android",
        /// which the first test writes. The APK server address points at the local test server's
        /// port.
        /// </summary>
        static void Prepare()
        {
            TestGame.Load();
            Application.platform = RuntimePlatform.Android;
            ServerManager.ApkServerUri = "http://127.0.0.1:" + TestGame.ServerPort + "/";
        }

        /// <summary>
        /// The manifest written below lists localdata with a hash different from the server's, plus
        /// a bundle named "old" that the server lacks. The check must therefore download localdata
        /// and remove "old".
        /// </summary>
        [Fact]
        public void ChangedBundleIsDownloadedAndTheNextCheckFindsNothingNew()
        {
            Prepare();
            try
            {
                // The copy on the device has an older localdata and a bundle the server no longer lists.
                File.WriteAllText(Path.Combine(Application.persistentDataPath, "Android"),
                    "{\"name\":\"Android\",\"assets\":{\"AssetBundleManifest\":{\"bundles\":{\"localdata\":\"00000000000000000000000000000001\",\"old\":\"00000000000000000000000000000002\"}}}}");

                // The order seen is StartCheck, then NeedUpdate, then Updating, and FinishUpdating
                // comes last.
                List<string> states = StartCheck();
                Assert.Equal(new[] { "StartCheck", "NeedUpdate" }, states.Take(2));
                Assert.Contains("Updating", states);
                Assert.Equal("FinishUpdating", states.Last());
                string downloaded = Path.Combine(Application.persistentDataPath, "localdata");
                Assert.True(File.Exists(downloaded));
                // A bundle missing from the server's manifest is removed from the device.
                Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "old")));
                // After the update, lookups of the bundle resolve to the downloaded copy in
                // persistentDataPath.
                Assert.Equal(downloaded, AssetBundleManager.Instance.GetCheckedPath("localdata"));

                // The server's manifest is kept, so the next start downloads nothing.
                Assert.Equal(new[] { "StartCheck", "NoUpdate" }, StartCheck());
            }
            finally
            {
                // The platform is put back even when an assert fails, so later tests see the real
                // platform.
                Application.platform = platform;
            }
        }

        /// <summary>
        /// The NetworkWarning object is built by hand with only what it needs: a confirm button, a
        /// content label and a tween controller.
        /// </summary>
        [Fact]
        public void OnlyANewerMajorOrMinorVersionForcesTheApk()
        {
            Prepare();
            var warning = new GameObject("NetworkWarning");
            // The object stays inactive until its private fields are set through reflection, so
            // its startup runs with both references already in place.
            warning.SetActive(false);
            GameObject confirm = new GameObject("btn_confirm");
            confirm.transform.parent = warning.transform;
            UILabel content = new GameObject("label_content").AddComponent<UILabel>();
            content.transform.parent = warning.transform;
            warning.AddComponent<TweenGroupController>();
            var networkWarning = warning.AddComponent<NetworkWarning>();
            typeof(NetworkWarning).GetField("btn_confirm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(networkWarning, confirm);
            typeof(NetworkWarning).GetField("label_content", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(networkWarning, content);
            warning.SetActive(true);
            // Activation plus one frame runs the component's startup, after which
            // NetworkWarning.Instance points at it.
            EngineLoop.Frame();
            Assert.Same(networkWarning, NetworkWarning.Instance);
            try
            {
                // Against the client's major.minor: the same version, an older one (even with a higher minor),
                // or a newer patch only, are no update.
                string[] parts = MonoSingleton<UniData>.Instance.VersionName.Split('.');
                // For example, if the client is 1.2, then 1.2.0, 1.1.9, 0.7.0 and 1.2.7 give
                // NoUpdate, while 1.3.0 and 2.0.0 give NewApk.
                int major = int.Parse(parts[0]), minor = int.Parse(parts[1]);
                foreach (string version in new[] { major + "." + minor + ".0", major + "." + (minor - 1) + ".9", (major - 1) + "." + (minor + 5) + ".0", major + "." + minor + ".7" })
                {
                    // The update check compares the client against this version, reported by the
                    // test server.
                    GameServer.Program.VersionName = version;
                    Assert.Equal("NoUpdate", StartCheck().Last());
                }
                // None of the versions above may bring up the warning.
                Assert.False(warning.activeSelf);

                foreach (string version in new[] { major + "." + (minor + 1) + ".0", (major + 1) + ".0.0" })
                {
                    GameServer.Program.VersionName = version;
                    Assert.Equal("NewApk", StartCheck().Last());
                    Assert.True(warning.activeSelf);
                    Assert.Equal(1, NetworkWarning.WarningType);
                    // The warning is hidden again so the next version's check must show it on its
                    // own.
                    warning.SetActive(false);
                }
            }
            finally
            {
                // Cleared so later tests do not inherit a version, and Instance is reset so
                // nothing refers to the object built here.
                GameServer.Program.VersionName = null;
                Application.platform = platform;
                NetworkWarning.Instance = null;
            }
        }
    }

    /// <summary>J5: the red dots of the hub follow the hero's state and tell the windows what to redraw.</summary>
    public class HubTests
    {
        /// <summary>
        /// Checks both the flag and the keys the dots raise, because windows redraw on those keys.
        /// </summary>
        [Fact]
        public void LevelUpLightsTheAttributeDotUntilThePointsAreSpent()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var dots = Singleton<NewLogicManager>.Instance;
            var redraw = new List<string>();
            dots.NewLogicEvent += key => redraw.Add(key);
            Assert.False(dots.HaveNewAttriPoint);

            // LevelUpDic[1] is the experience from level 1 to 2, so this gives exactly one level
            // and its free points.
            hero.AddExp(Singleton<CommonData>.Instance.LevelUpDic[1]);
            Assert.True(dots.HaveNewAttriPoint);
            Assert.Contains("NewAttriLogicDataChange", redraw);
            Assert.Contains("NewUpgrade", redraw);

            redraw.Clear();
            // All free points go to strength and are confirmed. With none left, the dot goes out.
            hero.AddAttri(FLAttri.Strength, hero.LeftAttribute);
            hero.ConfirmUnsavedAttri();
            Assert.False(dots.HaveNewAttriPoint);
            // Distinct is used because the same key may be raised more than once while the points
            // are spent.
            Assert.Equal(new[] { "NewAttriLogicDataChange" }, redraw.Distinct());

            // An event no window draws from redraws nothing.
            redraw.Clear();
            // An event on the Data channel with a key no dot follows.
            Singleton<MessageManager>.Instance.CastEvent("Data", "SomethingElse");
            Assert.Empty(redraw);
        }

        [Fact]
        public void SkillDotShowsWhatHonourCanBuy()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var (first, _) = ProgressionPlay.WarriorSkills();
            var dots = Singleton<NewLogicManager>.Instance;
            Assert.False(dots.HaveNewSkill);

            // Total honour set exactly to the unlock price, just enough to light the dot.
            hero.TotalHonour = first.UnlockHonourNum;
            Assert.Contains(dots.SkillToUnlock, s => s.Id == first.Id);
            Assert.True(dots.HaveNewSkill);

            // A learnt, unlocked copy is slotted and the honour set to zero, so nothing is left to
            // unlock and the dot goes out.
            SkillInfo learnt = first.GetCopy();
            learnt.Unlock();
            hero.GainSkill(learnt);
            hero.EquipSkill(1, learnt);
            hero.TotalHonour = 0;
            Assert.False(dots.HaveNewSkill);

            // A slotted skill whose next level the honour covers.
            hero.CurrentHonour = Singleton<CommonData>.Instance.SkillLevelUpDic[1];
            Assert.Contains(learnt, dots.SkillToLevelUp);
        }
    }

    /// <summary>J14: experience, levels and the free attribute points.</summary>
    public class HeroTests
    {
        /// <summary>
        /// Works through the attribute window as a player would, then checks the hero, the power
        /// event and the saved cache entries.
        /// </summary>
        [Fact]
        public void PointsFromALevelAreAllottedConfirmedAndSaved()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var power = ProgressionPlay.Listen("TotalPower");
            ProgressionPlay.Window("HeroDetailWindow");
            // The attribute button on the hero page opens AddAttriWindow.
            ProgressionPlay.Click("HeroDetailWindow", "btn_attri");
            Assert.True(MMUIManager.Instance.IsWindowOpen("AddAttriWindow"));

            // No free points: nothing to add, nothing to save.
            Assert.Equal("0", ProgressionPlay.Text("AddAttriWindow", "label_leftAttri"));
            Assert.False(ProgressionPlay.Find("AddAttriWindow", "strength/add").activeSelf);
            Assert.False(ProgressionPlay.Find("AddAttriWindow", "btn_save").activeSelf);

            hero.AddExp(Singleton<CommonData>.Instance.LevelUpDic[1]);
            // Strength before any points are spent. Unsaved points must not change it.
            float strength = hero.FinalFLAttribute.Strength;
            Assert.Equal(HeroInfo.AttriPointsPerLevel.ToString(), ProgressionPlay.Text("AddAttriWindow", "label_leftAttri"));

            // Three on strength, the rest on agility until the add buttons go; one taken back.
            for (int i = 0; i < 3; i++) ProgressionPlay.Click("AddAttriWindow", "strength/add");
            while (ProgressionPlay.Find("AddAttriWindow", "agility/add").activeSelf) ProgressionPlay.Click("AddAttriWindow", "agility/add");
            // With three on strength and two on agility before the buttons hide, the level's
            // points come to five.
            Assert.Equal(2f, hero.UnSavedAttribute.GetAttriValue(FLAttri.Agility));
            ProgressionPlay.Click("AddAttriWindow", "agility/minus");
            // One agility point taken back leaves one free point.
            Assert.Equal("1", ProgressionPlay.Text("AddAttriWindow", "label_leftAttri"));
            Assert.Equal(strength, (float)hero.FinalFLAttribute.Strength);

            ProgressionPlay.Click("AddAttriWindow", "btn_save");
            // After saving, final strength rises by the three points, compared to three decimal
            // places.
            Assert.Equal(strength + 3, (float)hero.FinalFLAttribute.Strength, 3);
            Assert.Equal((strength + 3).ToString("0"), ProgressionPlay.Text("AddAttriWindow", "strength/label_value"));
            Assert.Contains("Attri", power);
            // The save holds the allotted values, 3 strength and 1 agility, and the one point left
            // unspent.
            var saved = Assert.IsType<UserAttriSaveData>(ProgressionPlay.Cached("_HeroAttriData"));
            Assert.Equal(3f, (float)saved.Strength);
            Assert.Equal(1f, (float)saved.Agility);
            Assert.Equal(1, (int)((HeroCommonSaveData)ProgressionPlay.Cached("_HeroCommonData")).LeftAttribute);

            // Back on the hero page, the strength label shows the saved value.
            ProgressionPlay.Click("AddAttriWindow", "btn_back");
            Assert.Equal((strength + 3).ToString("0"), ProgressionPlay.Text("HeroDetailWindow", "label_strength"));
        }

        [Fact]
        public void ExperienceStopsAtTheLevelCapOfTheCurrentAdvancement()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            int cap = Singleton<CommonData>.Instance.MaxLevel;
            var levels = Singleton<CommonData>.Instance.LevelUpDic;

            // Zero and negative experience must not move the hero off level 1.
            hero.AddExp(0);
            hero.AddExp(-50);
            Assert.Equal(1, (int)hero.CurLevel);

            // One short of the next level stays on the level.
            hero.AddExp(levels[1] - 1);
            Assert.Equal(1, (int)hero.CurLevel);
            hero.AddExp(1);
            Assert.Equal(2, (int)hero.CurLevel);

            // A very large amount stops at the cap instead of passing it.
            hero.AddExp(1e9f);
            Assert.Equal(cap, (int)hero.CurLevel);
            // Points come from every level gained from 1 to the cap; a cap of 30 with 5 points per
            // level gives 145.
            Assert.Equal((cap - 1) * HeroInfo.AttriPointsPerLevel, (int)hero.LeftAttribute);
            // Experience at the cap stays within that level's requirement.
            Assert.True(hero.CurExp <= levels[cap]);
        }

        [Fact]
        public void RecommendedSpreadGivesEveryFreePointByTheClassWeights()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // The shipped warrior weights: strength 3, agility 1, stamina 1.
            hero.LeftAttribute = 12;

            hero.RecomAddAttri();
            Assert.Equal(0, (int)hero.LeftAttribute);
            // All twelve points become unsaved points, nothing is confirmed.
            Assert.Equal(12, hero.UnSavedAttriNum);
            // 12 * 3/5 = 7.2 and 12 * 1/5 = 2.4 twice: 7 + 2 + 2, the one left over to the main stat.
            Assert.Equal(8f, hero.UnSavedAttribute.GetAttriValue(FLAttri.Strength));
            Assert.Equal(2f, hero.UnSavedAttribute.GetAttriValue(FLAttri.Agility));
            Assert.Equal(2f, hero.UnSavedAttribute.GetAttriValue(FLAttri.Stamina));
            Assert.Equal(0f, hero.UnSavedAttribute.GetAttriValue(FLAttri.Luck));
        }
    }

    /// <summary>J15: skills learnt with honour, put in slots and levelled up.</summary>
    public class SkillTests
    {
        [Fact]
        public void HonourUnlocksSlotsAndLevelsASkill()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var (first, second) = ProgressionPlay.WarriorSkills();
            ProgressionPlay.Window("HeroDetailWindow");
            ProgressionPlay.Click("HeroDetailWindow", "btn_skill");
            // The unlock button opens UnlockSkillPopup listing the skills that can be learnt.
            ProgressionPlay.Click("SkillWindow", "btn_unlock");

            // Without the honour the row stays masked and offers no unlock.
            string row = "UnlockSkillItem(Clone)";
            Assert.Equal(first.SkillName, ProgressionPlay.Text("UnlockSkillPopup", row + "/label_sName"));
            Assert.False(ProgressionPlay.Find("UnlockSkillPopup", row + "/btn_unlock").activeInHierarchy);

            hero.TotalHonour = first.UnlockHonourNum;
            // The popup is closed and opened again so its rows are drawn with the new honour.
            ProgressionPlay.Click("UnlockSkillPopup", "btn_close");
            ProgressionPlay.Click("SkillWindow", "btn_unlock");
            ProgressionPlay.Click("UnlockSkillPopup", row + "/btn_unlock");
            Assert.True(hero.ContainsSkill(first));
            Assert.False(hero.ContainsSkill(second));
            // The learnt skill leaves the list; the next one needs more honour.
            Assert.Equal(second.SkillName, ProgressionPlay.Text("UnlockSkillPopup", row + "/label_sName"));
            Assert.False(ProgressionPlay.Find("UnlockSkillPopup", row + "/btn_unlock").activeInHierarchy);
            ProgressionPlay.Click("UnlockSkillPopup", "btn_close");

            // Slot 1's select button opens ChooseSkillPopup, where the learnt skill is the only
            // choice.
            ProgressionPlay.Click("SkillWindow", "skill1/btn_selectSkill");
            ProgressionPlay.Click("ChooseSkillPopup", "SkillItem(Clone)/btn_choose");
            SkillInfo learnt = hero.SkillSlotInfo[1];
            Assert.Equal(first.Id, learnt.Id);
            Assert.True(learnt.IsSelect);
            Assert.False(MMUIManager.Instance.IsWindowOpen("ChooseSkillPopup"));
            // The slot title is the skill name, two spaces, then "Lv" and the level.
            Assert.Equal(first.SkillName + "  Lv1", ProgressionPlay.Text("SkillWindow", "skill1/label_sTitle"));

            // A level up costs honour and may not pass the hero's level.
            int cost = Singleton<CommonData>.Instance.SkillLevelUpDic[1];
            // No current honour yet, so the level up is refused with the not-enough-honour
            // message.
            ProgressionPlay.Click("SkillWindow", "skill1/btn_upgrade");
            Assert.Contains(Localization.Get("notEnoughHonour"), ProgressionPlay.Messages());
            hero.CurrentHonour = cost;
            // Honour is enough now, but the hero is still level 1 and the skill may not pass it.
            ProgressionPlay.Click("SkillWindow", "skill1/btn_upgrade");
            Assert.Contains("技能等级不能超过人物等级", ProgressionPlay.Messages());
            // One level for the hero lets the skill reach level 2.
            hero.AddExp(Singleton<CommonData>.Instance.LevelUpDic[1]);
            ProgressionPlay.Click("SkillWindow", "skill1/btn_upgrade");
            Assert.Equal(2, (int)learnt.CurrentLevel);
            // The cost was set exactly to the price, so none is left.
            Assert.Equal(0, (int)hero.CurrentHonour);
            Assert.Equal(first.SkillName + "  Lv2", ProgressionPlay.Text("SkillWindow", "skill1/label_sTitle"));

            // The saved skills carry the new level and the selection, and exactly one slot is
            // saved.
            var saved = Assert.IsAssignableFrom<IEnumerable<SkillSaveData>>(ProgressionPlay.Cached("_HeroSkillData"));
            Assert.Contains(saved, s => s.ID == first.Id && s.CurrentLevel == 2 && s.IsSelect);
            var slots = Assert.IsAssignableFrom<IEnumerable<SkillSlotSaveData>>(ProgressionPlay.Cached("_HeroSkillSlotData"));
            Assert.Single(slots);
        }

        [Fact]
        public void ASkillPutInAnotherSlotOrReplacedLeavesItsOldSlot()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var (first, second) = ProgressionPlay.WarriorSkills();
            SkillInfo a = first.GetCopy();
            a.Unlock();
            SkillInfo b = second.GetCopy();
            b.Unlock();
            hero.GainSkill(a);
            hero.GainSkill(b);
            // A second copy of a skill already held is not added again, so the list stays at two.
            hero.GainSkill(a.GetCopy());
            Assert.Equal(2, hero.SkillList.Count);

            hero.EquipSkill(1, a);
            // Moving a skill to slot 2 empties slot 1 (null) instead of leaving it in both.
            hero.EquipSkill(2, a);
            Assert.Null(hero.SkillSlotInfo[1]);
            Assert.Same(a, hero.SkillSlotInfo[2]);

            // Replacing a skill clears its selection and removes it from every slot.
            hero.EquipSkill(2, b);
            Assert.Same(b, hero.SkillSlotInfo[2]);
            Assert.False(a.IsSelect);
            Assert.DoesNotContain(a, hero.SkillSlotInfo.Values);
        }
    }

    /// <summary>J16: class advancement once its tasks are done.</summary>
    public class UpgradeTests
    {
        [Fact]
        public void DoneTasksAdvanceTheClassAndTheServerKeepsIt()
        {
            TestGame.Load();
            // A server hero is needed because the advancement is sent to the server, and its copy
            // is checked below.
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            var upgrade = Singleton<UpgradeManager>.Instance;
            var data = ProgressionPlay.Listen("Data");
            ProgressionPlay.Window("HeroDetailWindow");
            ProgressionPlay.Click("HeroDetailWindow", "btn_evolve");
            // need is the highest target of the current level-up tasks, the level the hero must
            // reach.
            int need = upgrade.CurrentUpgradeTaskList.Where(t => t.TaskTypeKey == TaskType.LevelUp).Max(t => (int)t.TargetValue);
            // A new hero is level 1, so the task shows "1/need".
            Assert.Equal("1/" + need, ProgressionPlay.Text("UpgradeWindow", "UpgradeTaskItem(Clone)/label_process"));

            // Tasks not done: refused.
            ProgressionPlay.Click("UpgradeWindow", "btn_upgrade");
            Assert.Contains(Localization.Get("unfinishTask"), ProgressionPlay.Messages());
            // A refused advancement leaves the level at 0.
            Assert.Equal(0, (int)upgrade.currentLevel);

            // Levelling up to the shipped cap does the task (through the task manager's data events).
            while (hero.CurLevel < need)
            {
                // Each pass adds exactly one level's experience, taken from the current level's
                // entry.
                hero.AddExp(Singleton<CommonData>.Instance.LevelUpDic[hero.CurLevel]);
            }
            Assert.True(upgrade.IsUpgradeAvailable);
            Assert.True(Singleton<NewLogicManager>.Instance.IsUpgradeAvailable);
            // The window is closed and opened again so the task row redraws with the reached
            // level.
            ProgressionPlay.Click("UpgradeWindow", "btn_back");
            ProgressionPlay.Click("HeroDetailWindow", "btn_evolve");
            Assert.Equal(need + "/" + need, ProgressionPlay.Text("UpgradeWindow", "UpgradeTaskItem(Clone)/label_process"));

            ProgressionPlay.Click("UpgradeWindow", "btn_upgrade");
            Assert.Equal(1, (int)upgrade.currentLevel);
            Assert.Equal(1, (int)((UpgradeSaveData)ProgressionPlay.Cached("_Upgrade")).currentLevel);
            // The reply's handler casts Upgrade_hero on the Data channel, so the wait ends when it
            // has run.
            Assert.True(TestGame.RunUntil(() => data.Contains("Upgrade_hero")), "upgradeHero reply not handled");
            // The server's hero keeps advancement level 1.
            Assert.Equal(1, GameServer.Program.World.Heroes[hero.HeroUUID].UpgradeLevel);
            // After the first advancement, the next target is the rebirth.
            Assert.Equal(UpgradeType.Reborn, upgrade.TargetType);
            // The result: the new class name and level cap.
            Assert.True(MMUIManager.Instance.IsWindowOpen("UpgradePopup"));
            Assert.Equal(upgrade.GetHeroNickName(HeroType.Warrior, 1), ProgressionPlay.Text("UpgradePopup", "currentOccupation"));
            Assert.Equal(Singleton<CommonData>.Instance.MaxLevel.ToString(), ProgressionPlay.Text("UpgradePopup", "currentLimit"));
        }
    }

    /// <summary>J16: the rebirth after an advancement.</summary>
    public class RebirthTests
    {
        [Fact]
        public void ConfirmedRebirthSendsTheHeroResetsItKeepsTheGiftAndLogsOut()
        {
            TestGame.Load();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            var upgrade = Singleton<UpgradeManager>.Instance;
            var events = ProgressionPlay.Listen("Data");
            try
            {
                // The game counts as started; the flag turning false later is the sign that the
                // rebirth logged out.
                GameManager.IsGameStart = true;
                // After the first advancement the next step is the rebirth.
                upgrade.currentLevel = 1;
                int need = upgrade.CurrentUpgradeTaskList.Where(t => t.TaskTypeKey == TaskType.LevelUp).Max(t => (int)t.TargetValue);
                while (hero.CurLevel < need)
                {
                    hero.AddExp(Singleton<CommonData>.Instance.LevelUpDic[hero.CurLevel]);
                }
                Assert.Equal(UpgradeType.Reborn, upgrade.TargetType);

                // The rebirth asks first; only the yes button goes on.
                ProgressionPlay.OnFrame(upgrade.GoUpgrade);
                Assert.True(MMUIManager.Instance.IsWindowOpen("NormalMessagePopup"));
                Assert.False(upgrade.OnReborn);
                GameObject popup = MMUIManager.Instance.AllUIWindowInfo["NormalMessagePopup"].WindowObject;
                // The yes button is tapped directly on the popup's object, without the
                // hidden-object check of Click.
                NGUIClick.Click(popup.FindDeepChild("btn_yes").gameObject);

                // On failure, the errors collected so far are shown.
                Assert.True(upgrade.OnReborn, TestGame.Errors.ToString());
                // The gift: fragments of a rune of the shipped table, its next level's worth.
                Assert.Equal(CommonRewardType.GeniusFrag, upgrade.RebornGenius.RewardType);
                Assert.Equal(upgrade.RebornGenius.Genius.unlockNextLevelHonour, (int)upgrade.RebornGenius.Value);
                Assert.Contains("Reborn_hero", events);
                Assert.Equal(1, (int)hero.CurLevel);
                // The rebirth puts the hero back at level 1 and stage 1.
                Assert.Equal(1, (int)hero.CurMaxStage);

                // The server's hero is looked up first, then the test waits for the logout.
                GameServer.Hero onServer = GameServer.Program.World.Heroes[hero.HeroUUID];
                Assert.True(TestGame.RunUntil(() => !GameManager.IsGameStart), "the rebirth did not log out");
                Assert.True(onServer.IsRevival);
                Assert.True(MMUIManager.Instance.IsWindowOpen("LoginWindow"));
            }
            finally
            {
                // Both flags are cleared so later tests do not start in a started or reloading
                // game.
                GameManager.IsGameStart = false;
                GameManager.IsReload = false;
            }
        }
    }

    /// <summary>J31: the bonus for the time away and the fast fight.</summary>
    public class OfflineBonusTests
    {
        [Fact]
        public void BackAfterNinetyMinutesTheRefreshGivesGoldExpAndVigour()
        {
            TestGame.Load();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            StageInfo stage = Singleton<StageManager>.Instance.CurrentStage;
            var offline = Singleton<OfflineBonusManager>.Instance;
            float gold = hero.Gold;
            // Cleared so the wait below only succeeds on a bonus from this refresh.
            offline.CachedOfflineBonus = null;
            // The server holds the hero's last time as 90 minutes ago, which the refresh measures
            // from.
            GameServer.Program.World.Heroes[hero.HeroUUID].LastTime = DateTime.UtcNow.AddMinutes(-90);

            // As after a reconnect: the session is bound again, then refreshed.
            MonoSingleton<ServerManager>.Instance.SendRebindRequest();
            Assert.True(TestGame.RunUntil(() => offline.CachedOfflineBonus != null), "refresh reply not handled");

            OfflineBonusInfo bonus = offline.CachedOfflineBonus;
            // The upper bound allows for the time between setting LastTime and the reply.
            Assert.InRange(bonus.totalMin, 90f, 90.2f);
            // 90 minutes are shown as 1 hour and 30 minutes.
            Assert.Equal(1, bonus.hour);
            Assert.Equal(30, bonus.min);
            // Gold and experience are minutes times the stage's rate, cut to a whole number: 90.05
            // minutes at 10 gold a minute gives 900.
            Assert.Equal((int)(bonus.totalMin * stage.GoldPerMin), bonus.Gold);
            Assert.Equal((int)(bonus.totalMin * stage.ExpPerMin), bonus.Exp);
            Assert.Equal(gold + bonus.Gold, (float)hero.Gold);
            Assert.True(hero.CurLevel > 1 || hero.CurExp > 0);
            // Ninety minutes away give six vigour, compared to one decimal place.
            Assert.Equal(6f, offline.VigorousTime, 1);
        }

        [Fact]
        public void AShortAbsenceGivesNothingAndVigourIsCapped()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var offline = Singleton<OfflineBonusManager>.Instance;
            var server = MonoSingleton<ServerManager>.Instance;
            DateTime now = DateTime.UtcNow;
            // The server clock is set to now, so the quit times below are measured from it.
            server.RefreshTime(ProgressionPlay.Stamp(now));
            float gold = hero.Gold;

            // An absence of 40 seconds gives no gold and no vigour.
            offline.LastQuitTime = server.CurrentServerTime.AddSeconds(-40);
            Assert.True(offline.ProcessOfflineBonus() <= 1);
            Assert.Equal(gold, (float)hero.Gold);
            Assert.Equal(0f, offline.VigorousTime);

            // Ten hours give gold, but vigour stops at 15.
            offline.LastQuitTime = server.CurrentServerTime.AddHours(-10);
            offline.ProcessOfflineBonus();
            Assert.Equal(15f, offline.VigorousTime);
            Assert.True(hero.Gold > gold);
        }

        [Fact]
        public void FastFightGivesTwoHoursAndOneMinuteMoreForEveryOneBefore()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            StageInfo stage = Singleton<StageManager>.Instance.CurrentStage;
            var offline = Singleton<OfflineBonusManager>.Instance;

            float gold = hero.Gold;
            // The first fast fight gives 120 minutes of the current stage's gold and is counted in
            // the statistics.
            ProgressionPlay.OnFrame(offline.GetFastFightBonus);
            Assert.Equal(gold + 120 * stage.GoldPerMin, (float)hero.Gold);
            Assert.Equal(1, (int)Singleton<GameStatisticsData>.Instance.TotalFastFightNum);

            gold = hero.Gold;
            // The second gives 121 minutes' worth, one minute more for the earlier fight.
            ProgressionPlay.OnFrame(offline.GetFastFightBonus);
            Assert.Equal(gold + 121 * stage.GoldPerMin, (float)hero.Gold);
        }
    }

    /// <summary>J31: the timed gift while the game is open.</summary>
    public class OfflineRewardTests
    {
        [Fact]
        public void AGiftIsReadyEveryTenMinutesUntilTheDaysGiftsAreTaken()
        {
            TestGame.Load();
            LocalData data = MonoSingleton<LocalData>.Instance;
            // The gift table is replaced by two gifts of 10 and 20 diamonds. InitLocalData reads
            // it before the hero is created.
            data.OfflineRewardList.Clear();
            data.OfflineRewardList.Add(new OfflineRewarData { Id = 1, RewardType = "Diamond", RewardNum = 10 });
            data.OfflineRewardList.Add(new OfflineRewarData { Id = 2, RewardType = "Diamond", RewardNum = 20 });
            var gifts = Singleton<OffLineRewardManager>.Instance;
            gifts.InitLocalData();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            DateTime start = server.CurrentServerTime;
            var events = ProgressionPlay.Listen("Data");
            int diamond = hero.Diamond;

            // The countdown starts at the login: nothing yet.
            Assert.Equal(start, gifts.LastGetTime);
            // Claiming before ten minutes gives nothing and counts nothing.
            ProgressionPlay.OnFrame(gifts.GetOfflineReward);
            Assert.Equal(diamond, (int)hero.Diamond);
            Assert.Equal(0, gifts.TodayGetTimes);

            // The clock is moved ten minutes ahead; TimeCountGetReward then finds the gift ready
            // and casts OfflineRewardReady.
            server.RefreshTime(ProgressionPlay.Stamp(start.AddMinutes(10)));
            gifts.TimeCountGetReward();
            Assert.Contains("OfflineRewardReady", events);
            ProgressionPlay.OnFrame(gifts.GetOfflineReward);
            Assert.Equal(diamond + 10, (int)hero.Diamond);
            Assert.Equal(1, gifts.TodayGetTimes);
            // Right after a claim the next gift is not ready.
            Assert.False(gifts.IsRewardAvailable);

            // At 25 minutes, 15 have passed since the claim at 10, enough for the second gift: 10
            // + 20 = 30 diamonds.
            server.RefreshTime(ProgressionPlay.Stamp(start.AddMinutes(25)));
            ProgressionPlay.OnFrame(gifts.GetOfflineReward);
            Assert.Equal(diamond + 30, (int)hero.Diamond);
            // With both gifts taken, the gifts close for the day.
            Assert.False(gifts.IsOfflineOpen);

            // After the last one nothing more today, even after a long wait; the daily refresh starts over.
            server.RefreshTime(ProgressionPlay.Stamp(start.AddHours(5)));
            ProgressionPlay.OnFrame(gifts.GetOfflineReward);
            Assert.Equal(diamond + 30, (int)hero.Diamond);
            // An empty needRefreshCommonData reply starts the day over: no gifts taken, the gifts
            // open again, and the countdown runs again.
            ProgressionPlay.Reply("needRefreshCommonData", "{}");
            Assert.Equal(0, gifts.TodayGetTimes);
            Assert.True(gifts.IsOfflineOpen);
            Assert.False(gifts.IsRewardAvailable);
        }
    }

    /// <summary>J43: sound settings, the change of name and the logout.</summary>
    public class SettingTests
    {
        [Fact]
        public void VolumesApplyAtOnceAndAreSavedWithTheHero()
        {
            TestGame.Load();
            TestGame.NewHero();
            var setting = Singleton<GameSetting>.Instance;

            // A volume above 1 is held at 1, in the setting and in PlayerPrefs.
            setting.BgmVolumn = 1.5f;
            setting.AudioVolumn = 0.3f;
            Assert.Equal(1f, setting.BgmVolumn);
            Assert.Equal(1f, PlayerPrefs.GetFloat("_BgmVolumn"));
            Assert.Equal(0.3f, PlayerPrefs.GetFloat("_AudioVolumn"), 3);
            // The sound volume is applied to AudioListener at once.
            Assert.Equal(0.3f, AudioListener.volume, 3);

            // Save puts the settings in the hero's cache entry.
            setting.Save();
            var saved = Assert.IsType<GameSettingSaveData>(ProgressionPlay.Cached("_GameSettingData"));
            Assert.Equal(0.3f, saved.AudioVolumn, 3);

            // What the server kept comes back with the recovery data.
            setting.AudioVolumn = 1f;
            // The server's settings arrive as a JSON string inside
            // gameSettingData.GameSettingData, parsed in a second step.
            setting.LoadFromServer(JsonMapper.ToObject("{\"gameSettingData\":{\"GameSettingData\":\"{\\\"BgmVolumn\\\":0.5,\\\"AudioVolumn\\\":0.25}\"}}"));
            Assert.Equal(0.5f, setting.BgmVolumn, 3);
            Assert.Equal(0.25f, AudioListener.volume, 3);
            // Full volume is put back for later tests.
            setting.AudioVolumn = 1f;
        }

        [Fact]
        public void NameChangeCostsDiamondsAndLogoutReturnsToTheLoginWindow()
        {
            TestGame.Load();
            HeroInfo hero = ProgressionPlay.CreateHeroOnServer();
            RuntimePlatform platform = Application.platform;
            Application.platform = RuntimePlatform.WindowsEditor;   // no channel SDK to sign out of: the game asks its server directly
            try
            {
                GameManager.IsGameStart = true;
                ProgressionPlay.Window("AccountDetailPopup");
                ProgressionPlay.Click("AccountDetailPopup", "btn_changeName");
                GameObject input = ProgressionPlay.Find("ChangeNamePopup", "inputName");
                int price = Singleton<CommonData>.Instance.ChangeNamePrice;
                // The price label must show a positive cost.
                Assert.True(price > 0);
                Assert.Equal(price.ToString(), ProgressionPlay.Text("ChangeNamePopup", "label_price"));

                // Refused: an empty name, then a name without the diamonds for it.
                string name = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // A name of a single space counts as empty and is refused.
                NGUIClick.Type(input, " ");
                ProgressionPlay.Click("ChangeNamePopup", "btn_confirm");
                Assert.Contains("名字不能为空", ProgressionPlay.Messages());
                NGUIClick.Type(input, name);
                // One diamond short of the price is refused.
                hero.Diamond = price - 1;
                ProgressionPlay.Click("ChangeNamePopup", "btn_confirm");
                Assert.Contains("元宝不足", ProgressionPlay.Messages());
                // Neither refusal sends a request, so the client is not waiting on the server.
                Assert.False(MonoSingleton<ServerManager>.Instance.IsWaiting);

                hero.Diamond = 1000;
                ProgressionPlay.Click("ChangeNamePopup", "btn_confirm");
                // The rename is done when the reply sets the new name; the price is taken once.
                Assert.True(TestGame.RunUntil(() => hero.UserHeroName == name));
                Assert.Equal(1000 - price, (int)hero.Diamond);
                Assert.Equal(name, GameServer.Program.World.Heroes[hero.HeroUUID].Name);
                Assert.False(MMUIManager.Instance.IsWindowOpen("ChangeNamePopup"));
                Assert.Equal(name, ProgressionPlay.Text("AccountDetailPopup", "label_nameTitle"));

                // A name the server refuses costs nothing.
                int diamond = hero.Diamond;
                // Sent straight to the server, skipping the popup's own checks, so the server's
                // refusal is what is tested.
                AccountManager.Instance.AskForChangeName(" ");
                // The wait ends when the reply has arrived.
                Assert.True(TestGame.RunUntil(() => !MonoSingleton<ServerManager>.Instance.IsWaiting));
                Assert.Equal(name, hero.UserHeroName);
                Assert.Equal(diamond, (int)hero.Diamond);

                // Logout asks first; yes logs out.
                ProgressionPlay.Window("SettingPopup");
                ProgressionPlay.Click("SettingPopup", "btn_quit");
                // The logout asks first; yes goes on.
                ProgressionPlay.Click("NormalMessagePopup", "btn_yes");
                Assert.True(TestGame.RunUntil(() => !GameManager.IsGameStart), "logout reply not handled");
                // The logout clears the session key, and the server's hero is no longer online
                // (null).
                Assert.Null(MonoSingleton<ServerManager>.Instance.PassKey);
                Assert.True(MMUIManager.Instance.IsWindowOpen("LoginWindow"));
                Assert.Null(GameServer.Program.World.Heroes[hero.HeroUUID].Online);
            }
            finally
            {
                Application.platform = platform;
                GameManager.IsGameStart = false;
                GameManager.IsReload = false;
            }
        }

        /// <summary>
        /// The volumes and the quality level chosen on the settings page, back after a restart (J43);
        /// the server's announcement shown on the next select and from the settings (J45).
        /// </summary>
        [Fact]
        public void VolumeAndQualityAreKeptAfterARestartAndTheAnnouncementShows()
        {
            // A new temporary directory holds the data shared by both Play runs, so the second run
            // starts from what the first one kept.
            string data = Directory.CreateTempSubdirectory("start-test").FullName;
            // Set inside the first run and read in the second to pick the same hero.
            string uuid = null;
            StartTests.Play(data, start =>
            {
                StartTests.CreateHero(start);
                uuid = User.Me.CurHero.HeroUUID;
                // the announcement waits for the end of the Welcome guide
                Assert.True(start.WaitUntil(() => start.Find("GuiderPanel/btn_castle") != null, 5), start.Screen());
                start.Execute("click GuiderPanel/btn_castle");
                start.Execute("click MenuFixWindow/btn_setting");
                start.Execute("click SettingPopup/btn_setting");
                start.Execute("type SettingPopup/totalvolumeSlider 0.3");
                start.Execute("type SettingPopup/backVolumeSlider 0.6");
                start.Execute("click SettingPopup/btn_quality3");
                Assert.Equal(3, QualitySettings.GetQualityLevel());
                Assert.Equal(0.3f, AudioListener.volume, 3);
            });
            QualitySettings.SetQualityLevel(2, true);   // a new process starts at the default level
            StartTests.Play(data, start =>
            {
                // The quality chosen in the first run is back, even though the level was reset
                // between runs.
                Assert.Equal(3, QualitySettings.GetQualityLevel());
                // the account's heroes: this one's banner, then start
                start.Execute("click SelectHeroWindow/banner" + (User.Me.HeroBaseList.FindIndex(h => h.HeroUUID == uuid) + 1));
                start.Execute("click SelectHeroWindow/startButton");
                // The announcement shows after start; on failure the screen and the errors are
                // shown.
                Assert.True(start.WaitUntil(() => start.Find("AnnouncementPopup/btn_confirm") != null, 20), start.Screen() + TestGame.Errors);
                Assert.Equal(uuid, User.Me.CurHero.HeroUUID);
                Assert.Contains(GameServer.Program.World.AnnouncementText, start.Screen());
                MMUIManager.Instance.CloseWindow("AnnouncementPopup");   // its button also queues the activity popups

                start.Execute("click MenuFixWindow/btn_setting");
                start.Execute("click SettingPopup/btn_announce");
                // The settings' announce button shows the announcement's title again.
                Assert.Contains(GameServer.Program.World.AnnouncementTitle, start.Screen());
                MMUIManager.Instance.CloseWindow("AnnouncementPopup");
                start.Execute("click SettingPopup/btn_setting");
                Assert.Equal(0.3f, start.Find("SettingPopup/totalvolumeSlider").GetComponent<UISlider>().value, 3);
                Assert.Equal(0.6f, start.Find("SettingPopup/backVolumeSlider").GetComponent<UISlider>().value, 3);
                // Only the chosen quality's button shows its hook.
                Assert.NotNull(start.Find("SettingPopup/btn_quality3/hook"));
                Assert.Null(start.Find("SettingPopup/btn_quality2/hook"));
            });
            // The default quality level is put back for later tests.
            QualitySettings.SetQualityLevel(2, true);
        }
    }

    /// <summary>J44: modules unlocked by the stage reached, and the guides' finished state.</summary>
    public class GuiderTests
    {
        [Fact]
        public void StageClearUnlocksTheModulesOfTheStagesPassed()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            var guider = Singleton<GuiderManager>.Instance;
            var data = ProgressionPlay.Listen("Data");
            // Modules sorted by unlock stage: low unlocks first, high last, and the test needs
            // their stages to differ.
            var modules = guider.AllModuleUnlockData.Values.OrderBy(m => m.UnlockStage).ToList();
            ModuleUnlockInfo low = modules.First(), high = modules.Last();
            Assert.True(low.UnlockStage < high.UnlockStage);
            try
            {
                GameManager.IsGameStart = true;
                // A new hero's stage reaches no module, so a stage clear unlocks nothing and
                // raises no ModuleUnlock event.
                Singleton<MessageManager>.Instance.CastEvent("Stage", "StageClear");
                Assert.Empty(guider.UnlockedModuleList);
                Assert.DoesNotContain("ModuleUnlock", data);

                // Stage set past low's unlock stage but not past high's, so only low unlocks.
                hero.CurMaxStage = low.UnlockStage + 1;
                Singleton<MessageManager>.Instance.CastEvent("Stage", "StageClear");
                Assert.Contains(low.ModuleName, guider.UnlockedModuleList);
                Assert.DoesNotContain(high.ModuleName, guider.UnlockedModuleList);
                Assert.Contains("ModuleUnlock", data);

                // From the second rebirth on every module is open.
                Singleton<UpgradeManager>.Instance.currentLevel = 4;
                Singleton<MessageManager>.Instance.CastEvent("Stage", "StageClear");
                Assert.Equal(modules.Count, guider.UnlockedModuleList.Count);
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        [Fact]
        public void TheWelcomeGuideStartsOnTheFirstOpenOfItsPageAndEndsOnItsButton()
        {
            TestGame.Load();
            TestGame.NewHero();
            var guider = Singleton<GuiderManager>.Instance;
            // The first of the first-open guides; it starts when its key page opens.
            FirstOpenGuider welcome = guider.FOGuiderList.First();
            try
            {
                GameManager.IsGameStart = true;
                MMUIManager.Instance.OpenWindow(welcome.KeyPageName);
                // The guide starts a few frames after the page opens, so the test polls for it.
                Assert.True(TestGame.RunUntil(() => guider.CurGuider == welcome), "the guide did not start");
                Assert.True(guider.IsInTutorial);
                Assert.True(guider.GuiderPanel.gameObject.activeSelf);

                // Its step waits for the named button, then a tap on it ends the guide.
                string buttonName = welcome.StepGroup.Last().ButtonNames[0];
                GameObject button = null;
                // The step takes the button by moving it under the guide panel, and the wait ends
                // when it has been moved.
                Assert.True(TestGame.RunUntil(() => (button = GameObject.Find(buttonName)) != null && button.transform.parent == guider.GuiderPanel), "the step did not take the button");
                NGUIClick.Click(button);
                Assert.True(welcome.IsFinished, "the guide did not end: " + TestGame.Errors);
                Assert.False(guider.IsInTutorial);
                var saved = Assert.IsAssignableFrom<IEnumerable<GuiderSaveData>>(ProgressionPlay.Cached("_GuiderData"));
                Assert.Contains(saved, g => g.GuiderId == welcome.GuiderId && g.IsFinished);

                // A finished guide does not start again.
                MMUIManager.Instance.CloseWindow(welcome.KeyPageName);
                MMUIManager.Instance.OpenWindow(welcome.KeyPageName);
                // A short wait that may time out; its result is not used, as the assert after it
                // checks the guide did not start.
                TestGame.RunUntil(() => guider.IsInTutorial, 2);
                Assert.False(guider.IsInTutorial);
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }

        [Fact]
        public void FinishedGuidesStayFinishedAfterASaveAndLoad()
        {
            TestGame.Load();
            TestGame.NewHero();
            var guider = Singleton<GuiderManager>.Instance;
            BaseGuider first = guider.AllGuiderList.Values.First();
            Assert.False(first.IsFinished);
            try
            {
                GameManager.IsGameStart = true;
                // The finished state is saved, and SaveImmediately writes the cache now.
                first.SetFinishState(true);
                guider.Save();
                MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();

                // InitNewHeroData puts the guides back to unfinished, so that Load must bring the
                // state back from the save.
                guider.InitNewHeroData();
                Assert.False(first.IsFinished);
                guider.Load();
                Assert.True(first.IsFinished);

                // The server's copy restores it too.
                guider.InitNewHeroData();
                // The server's copy arrives as a JSON string in guiderData.GuiderData, with this
                // guide marked finished.
                guider.LoadGuiderServerData(JsonMapper.ToObject("{\"guiderData\":{\"GuiderData\":\"[{\\\"GuiderId\\\":" + first.GuiderId + ",\\\"IsFinished\\\":true}]\"}}"));
                Assert.True(first.IsFinished);
            }
            finally
            {
                GameManager.IsGameStart = false;
            }
        }
    }
}
