/*
 * Runs the game's fight features end to end and checks both the client managers and the server's
 * record of the hero. Each test first prepares a hero through the static Fights helpers. LocalHero
 * and ServerHero both load the data, run an optional table-editing callback, then add scene
 * objects, so table edits land after loading but before the hero exists. ServerHero then logs in
 * and creates a hero, waiting through TestGame.RunUntil for each reply. Server-side heroes live in
 * GameServer.Program.World, which most reads and writes here lock. Windows registers missing UI
 * rows and puts BareFightWindow objects in place of absent prefabs, so popups can open and be
 * inspected.
 */
using System.Collections;
using FensaVel.UI;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.Role;
using IxdeZo.UI;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>Set-up shared by the fight tests: a hero made locally or through the server's login and createHero.</summary>
    static class Fights
    {
        /// <summary>The analytics object the scene holds; stage, dungeon and arena clears report to it.</summary>
        static void SceneObjects()
        {
            // GameObject.Find looks the object up by name, so repeated set-ups add it only when no
            // active one exists yet.
            if (GameObject.Find("DataAnalysisManager") == null)
            {
                new GameObject("DataAnalysisManager").AddComponent<DataAnalysisManager>();
            }
        }

        /// <summary>Data phase plus a hero made locally (the server knows no hero for this session).</summary>
        public static HeroInfo LocalHero(Action tables = null)
        {
            TestGame.Load();
            // The callback runs after TestGame.Load has filled the tables and before the hero is
            // made, so edited rows and rebuilt managers are what the new hero and scene see.
            tables?.Invoke();
            SceneObjects();
            return TestGame.NewHero();
        }

        /// <summary>Data phase, then login and createHero through AccountManager, so the server holds the hero.</summary>
        public static HeroInfo ServerHero(Action tables = null)
        {
            TestGame.Load();
            tables?.Invoke();
            SceneObjects();
            // Connect comes before the district is set, and the district URL points the client at
            // the local server on TestGame.ServerPort, so login goes there.
            TestGame.Connect();
            DistrictManager.CurDistrict = new DistrictData { DisId = 1, DisName = "test", DisUrl = "ws://127.0.0.1:" + TestGame.ServerPort + "/ws" };
            // A fresh GUID gives each call its own account, so heroes left in the shared server
            // world by earlier tests don't collide with this one.
            AccountManager.Instance.Login("fight-" + Guid.NewGuid().ToString("N"));
            // A non-empty UserId is the sign that the login reply was handled; on failure the
            // message carries TestGame.Errors.
            Assert.True(TestGame.RunUntil(() => !string.IsNullOrEmpty(User.Me.UserId)), "login: " + TestGame.Errors);
            // The hero name is "F" plus the first ten hex digits of a new GUID, eleven characters
            // in all.
            AccountManager.Instance.CreateHero(HeroType.Warrior, "F" + Guid.NewGuid().ToString("N").Substring(0, 10));
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null), "createHero: " + TestGame.Errors);
            // Returns only after the main scene is reached, so later helpers find that scene's
            // objects.
            TestGame.AwaitMainScene();
            return User.Me.CurHero;
        }

        /// <summary>Another player on the server (another account), as other clients would have made him.</summary>
        public static GameServer.Hero OtherPlayer(int pvpRank, string type = "Mage", int power = 10)
        {
            var world = GameServer.Program.World;
            // The world's Heroes dictionary is shared with the server code, so the hero is built
            // and inserted under the same lock the rest of the file takes on the world.
            lock (world)
            {
                // A separate Account with its own UserId makes this hero another player's. Level
                // is fixed at 5, and Power defaults to 10 unless the caller passes one, as
                // InvadeTests does.
                var other = new GameServer.Hero
                {
                    UUID = Guid.NewGuid().ToString("N"), Name = "Other" + Guid.NewGuid().ToString("N").Substring(0, 6), Type = type,
                    Owner = new GameServer.Account { UserId = Guid.NewGuid().ToString("N") }, Level = 5, Power = power,
                    Created = DateTime.UtcNow, LastTime = DateTime.UtcNow, LastDaily = DateTime.Now.Date,
                };
                // Current and best rank both start at the given value; PvpTests pass their own
                // hero's rank minus one to put this player directly above it.
                other.PvpRank = other.TopPvpRank = pvpRank;
                // The indexer adds the hero under its fresh UUID, so it can be found with the same
                // key OnServer uses.
                world.Heroes[other.UUID] = other;
                return other;
            }
        }

        /// <summary>
        /// Looks up the server's record by the client hero's UUID. A hero made by LocalHero was
        /// never sent to the server, so this lookup suits ServerHero heroes. Some callers wrap it
        /// in a lock on the world.
        /// </summary>
        public static GameServer.Hero OnServer(HeroInfo hero) => GameServer.Program.World.Heroes[hero.HeroUUID];

        /// <summary>The current hero put on the scene as the fight puts him (with the floating-text layer hits need).</summary>
        public static Hero HeroOnScene()
        {
            // Hits draw floating text through a UHUD.UHUDText object; one is added only if Find
            // sees none.
            if (GameObject.Find("UHUDText") == null)
            {
                new GameObject("UHUDText").AddComponent<UHUD.UHUDText>();
            }
            // Final attributes are recomputed before the role data is fetched, so the scene hero
            // carries the current numbers.
            User.Me.CurHero.UpdateFinalAttribute();
            Hero hero = new GameObject("hero").AddComponent<Hero>();
            hero.RoleBehaviorData = RoleDataManager.Instance.GiveMeAHero();
            // Adding the hero to AllRoles lets code that walks that list, such as
            // StageShell.StartHeroAI in InvadeTests, reach it.
            RoleManager.Instance.AllRoles.Add(hero);
            return hero;
        }

        /// <summary>Waits until the server stand-in has handled what was sent so far (a round trip).</summary>
        public static bool ServerSaved(HeroInfo hero, string eventName, Func<JsonData, bool> check)
        {
            // Cached events are sent first; otherwise the awaited save could still sit on the
            // client and the wait would run out.
            MonoSingleton<ServerManager>.Instance.SendCachedEventToServer();
            // Polls with a limit argument of 5 until the server hero's Saves map holds eventName
            // and check accepts its payload. An earlier save of the same event that check rejects
            // keeps the poll going, so callers can wait for a particular new value.
            return TestGame.RunUntil(() =>
            {
                // The lock keeps this read of Saves from interleaving with the server's own use of
                // the world.
                lock (GameServer.Program.World)
                {
                    return OnServer(hero).Saves.TryGetValue(eventName, out var saved) && check(saved);
                }
            }, 5);
        }

        /// <summary>
        /// Registry rows for windows the Assets don't list yet (MMUIManager throws on an unknown key); a window whose
        /// prefab is missing opens as a BareFightWindow that keeps what it was opened with.
        /// </summary>
        public static void Windows(params string[] keys)
        {
            foreach (string key in keys)
            {
                // A row is added only for keys the list lacks, so the same key passed twice, or in
                // two calls, yields one row.
                if (!MonoSingleton<LocalData>.Instance.UIWindowDataList.Exists(w => w.KeyName == key))
                {
                    // Every added row parents the window under UIRoot as a PopUp of module Other
                    // and uses the key for the path, asset and object names.
                    MonoSingleton<LocalData>.Instance.UIWindowDataList.Add(new UIWindowData { KeyName = key, ParKeyName = "UIRoot", RootPath = key, AssetName = key, ObjName = key, UIModule = "Other", WindowType = "PopUp" });
                }
            }
            // InitLocalData is rerun after the rows are added so AllUIWindowInfo holds an entry
            // for each key, which the index below needs.
            MMUIManager.Instance.InitLocalData();
            foreach (string key in keys)
            {
                MMUIWindowInfo info = MMUIManager.Instance.AllUIWindowInfo[key];
                // Keys that were already listed go through this too, so any of them whose prefab
                // fails to load also gets a bare window.
                info.LoadAssetPrefab();
                if (info.LoadedAsset == null)
                {
                    // The bare object is deactivated to match a loaded prefab asset, and carries
                    // the BareFightWindow that records what it was opened with.
                    GameObject bare = new GameObject(key);
                    bare.AddComponent<BareFightWindow>();
                    bare.SetActive(false);
                    // LoadedAsset is written through reflection by property name; if no property
                    // of that name exists, GetProperty returns null and this line throws.
                    typeof(MMUIWindowInfo).GetProperty("LoadedAsset").SetValue(info, bare);
                }
            }
        }

        /// <summary>What a bare window was last opened with; null if it never opened.</summary>
        public static Hashtable Shown(string key)
        {
            // WindowObject is null until the window has been created, so Shown gives null for a
            // window never opened.
            GameObject window = MMUIManager.Instance.AllUIWindowInfo[key].WindowObject;
            // Also null when the object has no BareFightWindow, which is the case when a real
            // prefab loaded.
            return window != null ? window.GetComponent<BareFightWindow>()?.Opened : null;
        }

        /// <summary>An object of an open window, by name.</summary>
        public static GameObject Child(string window, string name) => MMUIHelper.FindDeepChild(MMUIManager.Instance.AllUIWindowInfo[window].WindowObject, name).gameObject;

        /// <summary>A tap on an object of an open window.</summary>
        public static void Click(string window, string name) => NGUIClick.Click(Child(window, name));

        /// <summary>
        /// Throws if the named child has no UILabel, because GetComponent then returns null.
        /// </summary>
        public static string Label(string window, string name) => Child(window, name).GetComponent<UILabel>().text;

        public static int Items(HeroInfo hero, int itemId)
        {
            // The id is turned into the ItemInfo held in AllItemDic because the hero's inventory
            // is keyed by that object; an id missing from AllItemDic throws here.
            ItemInfo item = ItemManager.Instance.AllItemDic[itemId];
            // An item the hero never held counts as 0; a stored count is cast to int.
            return hero.ItemInfoList.TryGetValue(item, out var n) ? (int)n : 0;
        }
    }

    /// <summary>Stands in for a window prefab the Assets lack.</summary>
    public class BareFightWindow : MMUIBaseWindow
    {
        /// <summary>
        /// Null until the first open, then the hash of the latest open, or an empty Hashtable when
        /// opened with none, so Shown can tell opened-without-arguments from never-opened.
        /// </summary>
        public Hashtable Opened;

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            Opened = hash ?? new Hashtable();
        }
    }

    /// <summary>J6: stage fights, the stage chest, sweeps and the hit rule.</summary>
    public class StageFightTests
    {
        static void RichStages()
        {
            // Each stage's clear gold becomes 100 times its ID, so stage 1 pays 100 and stage 4
            // pays 400; every stage gives 10 experience and drops 2 of the boss metal.
            foreach (StageData row in MonoSingleton<LocalData>.Instance.StageDataList)
            {
                row.ClearGoldBonus = 100 * row.ID;
                row.ClearExpBonus = 10;
                row.BossDropMetalNum = 2;
            }
            // The manager's stage and chest lists are emptied before InitLocalData rebuilds them
            // from the edited rows.
            StageManager.Instance.StageInfoList.Clear();
            StageManager.Instance.StageChestRewardList.Clear();
            StageManager.Instance.InitLocalData();
            // Registers the popups the stage and chest flows open, so opening one without a prefab
            // doesn't throw in MMUIManager.
            Fights.Windows("OfflineBonusPopup", "MeltWindow", "StoreWindow", "CommonRewardPopup");
        }

        [Fact]
        public void BossKillClearsTheStageIntoAChestThatPaysWhenOpenedFromTheFightScreen()
        {
            // RichStages runs as the table callback, so the stage manager is rebuilt before the
            // hero is created and sent to the server.
            HeroInfo hero = Fights.ServerHero(RichStages);
            StageManager stages = StageManager.Instance;
            Assert.Equal(1, stages.CurrentStage.ID);
            float gold = hero.Gold;
            // Item id 2 is the item these tests count as the boss-drop metal; it is counted before
            // the clear.
            int metal = Fights.Items(hero, 2);
            MMUIManager.Instance.OpenWindow("FightWindow");
            // The chest button starts hidden because no chest is waiting yet.
            Assert.False(Fights.Child("FightWindow", "btn_stageChest").activeSelf);

            stages.OnStageClear();   // what the fight does when the stage boss dies

            // A first-time clear moves the best stage from 1 to 2 and makes stage 2 current, and
            // queues exactly one chest instead of paying.
            Assert.Equal(2, (int)hero.CurMaxStage);
            Assert.Equal(2, stages.CurrentStage.ID);
            EDStageChestInfo chest = Assert.Single(EDStageChestManager.Instance.CurrentStageChestInfo);
            // Waits for an edStageChestData save whose JSON string contains an ID field, which a
            // saved chest entry brings.
            Assert.True(Fights.ServerSaved(hero, "edStageChestData", d => ((string)d["EDStageChestData"]).Contains("ID")), "the chest was not saved to the server");
            Assert.Equal(gold, (float)hero.Gold);   // nothing paid before the chest is opened

            // The first click is expected to open GeniusChestPopup, whose get button the next line
            // presses.
            Fights.Click("FightWindow", "btn_stageChest");   // the fight screen shows the waiting chest
            Fights.Click("GeniusChestPopup", "btn_get");

            Assert.Empty(EDStageChestManager.Instance.CurrentStageChestInfo);
            Assert.False(Fights.Child("FightWindow", "btn_stageChest").activeSelf);
            // Once the chest is opened, the saved chest list must be the empty JSON array string.
            Assert.True(Fights.ServerSaved(hero, "edStageChestData", d => (string)d["EDStageChestData"] == "[]"), "the opened chest is still saved on the server");
            // Gold rises by stage 1's ClearGoldBonus, 100 * 1 = 100, and item 2 by
            // BossDropMetalNum = 2, both set in RichStages.
            Assert.Equal(gold + 100, (float)hero.Gold);
            Assert.Equal(metal + 2, Fights.Items(hero, 2));
            Assert.Contains(chest.RewardList, r => r.RewardType == CommonRewardType.Equip);   // stage 1 gives a fixed armour
        }

        [Fact]
        public void AClearedStageIsReplayedAndSweptFromTheBigMap()
        {
            // A local hero is enough here, since nothing below is read from the server.
            HeroInfo hero = Fights.LocalHero(() => Fights.Windows("CommonRewardPopup"));
            StageManager stages = StageManager.Instance;
            StageData one = MonoSingleton<LocalData>.Instance.StageDataList.Find(r => r.ID == 1);
            // A hero who had reached stage 5 before (e.g. before a rebirth) plays stage 1 again: paid at once.
            hero.CurMaxStage = 5;
            // Checks the statistics picked up the raised best stage of 5 before CurMaxStage is
            // lowered to 1 again.
            Assert.Equal(5, (int)GameStatisticsData.Instance.MaxStage);
            hero.CurMaxStage = 1;
            // Refresh makes StageManager follow the lowered CurMaxStage, so the clear below is a
            // clear of stage 1.
            stages.Refresh();
            float gold = hero.Gold;
            stages.OnStageClear();
            // No chest is queued on this clear: the gold is paid directly, and CurMaxStage still
            // moves on to 2.
            Assert.Empty(EDStageChestManager.Instance.CurrentStageChestInfo);
            Assert.Equal(gold + one.ClearGoldBonus, (float)hero.Gold);
            Assert.Equal(2, (int)hero.CurMaxStage);

            // The sweep of stage 1, tapped on the big map while standing on stage 2.
            MMUIManager.Instance.OpenWindow("BigMapWindow");
            // Tapping the stage1 object opens StagePopup for stage 1, whose name label must show
            // the expected text.
            Fights.Click("BigMapWindow", "stage1");
            Assert.Equal("第1关", Fights.Label("StagePopup", "label_stageName"));
            // Rushes, metal and gold are read just before the sweep so each change of exactly one
            // sweep can be checked.
            int rushes = DailyDataManager.Instance.LeftStageRushTime;
            int metal = Fights.Items(hero, 2);
            gold = hero.Gold;
            Fights.Click("StagePopup", "btn_rush");
            // The sweep spends one daily rush, which both DailyDataManager and the big map's label
            // must show.
            Assert.Equal(rushes - 1, (int)DailyDataManager.Instance.LeftStageRushTime);
            Assert.Equal((rushes - 1).ToString(), Fights.Label("BigMapWindow", "label_leftTime"));
            // The sweep adds stage 1's boss metal, read from the row captured earlier.
            Assert.Equal(metal + one.BossDropMetalNum, Fights.Items(hero, 2));
            Assert.Equal(gold + stages.CurrentStage.ClearGoldBonus, (float)hero.Gold);   // the gold of the current stage, as the code means
            // The sweep leaves progress alone: the best stage stays 2.
            Assert.Equal(2, (int)hero.CurMaxStage);

            // Stage 2, not cleared yet, has no sweep, and its boss is challenged only from there.
            Fights.Click("BigMapWindow", "stage2");
            // Stage 2 is the current, uncleared stage, so its popup hides the sweep button.
            Assert.False(Fights.Child("StagePopup", "btn_rush").activeSelf);
            Fights.Click("BigMapWindow", "stage3");
            // The boss head of stage 3 opens ChallengeBossPopup; the challenge button must be
            // hidden and the tip label must show the expected text, since stage 2 is not passed.
            Fights.Click("StagePopup", "bossHead");
            Assert.False(Fights.Child("ChallengeBossPopup", "btn_challenge").activeSelf);
            Assert.Equal("通过前一关后才能挑战", Fights.Label("ChallengeBossPopup", "label_tips"));
        }

        [Fact]
        public void ABossStageChestRollsTheStagesDropTables()
        {
            HeroInfo hero = Fights.LocalHero(() =>
            {
                LocalData data = MonoSingleton<LocalData>.Instance;
                // Each of the two groups holds a single Item row with chance 1: group 9001 gives 3
                // of item 1 and group 9002 gives 1 of item 3.
                data.SecretDropDataList.Add(new SecretDropData { GroupId = 9001, Type = "Item", RealId = 1, RewardNum = 3, ChanceInGroup = 1f });
                data.SecretDropDataList.Add(new SecretDropData { GroupId = 9002, Type = "Item", RealId = 3, RewardNum = 1, ChanceInGroup = 1f });
                // Stage drop tables list groups as "group#weight" pairs separated by commas: 9007
                // uses 9001, 9008 uses 9002, and 9009 splits between them with weights 0.3 and
                // 0.7.
                data.SecretStageDropDataList.Add(new SecretStageDropData { SSId = 9007, GDropData = "9001#1" });
                data.SecretStageDropDataList.Add(new SecretStageDropData { SSId = 9008, GDropData = "9002#1" });
                data.SecretStageDropDataList.Add(new SecretStageDropData { SSId = 9009, GDropData = "9001#0.3,9002#0.7" });
                // The stage drop table is cleared and rebuilt so the rows added above are parsed
                // into it.
                EDDropManager.Instance.StageDropTable.Clear();
                EDDropManager.Instance.InitLocalData();
                // Stage 4 is pointed at tables 9007 and 9008, and RichStages runs last so the
                // stage manager is rebuilt with these IDs in place.
                StageData four = data.StageDataList.Find(r => r.ID == 4);
                four.DropRewardID1 = 9007;
                four.DropRewardID2 = 9008;
                RichStages();
            });
            // Putting the hero on stage 4 and refreshing makes stage 4 the current stage, so the
            // clear rolls its tables.
            hero.CurMaxStage = 4;
            StageManager.Instance.Refresh();
            int first = Fights.Items(hero, 1), third = Fights.Items(hero, 3);

            StageManager.Instance.OnStageClear();
            // The single queued chest is used through the manager directly, without the popup.
            EDStageChestManager.Instance.UseStageChest(Assert.Single(EDStageChestManager.Instance.CurrentStageChestInfo));

            // Each table's only group pays its reward once: item 1 rises by 3 and item 3 by 1.
            Assert.Equal(first + 3, Fights.Items(hero, 1));
            Assert.Equal(third + 1, Fights.Items(hero, 3));

            // A table of 30% group 1 and 70% group 2.
            int ones = Enumerable.Range(0, 2000).Count(i => EDDropManager.Instance.GetRandomDrop(9009).Item.ID == 1);
            // Of 2000 rolls at 30%, about 600 land on group 9001. The standard deviation is
            // sqrt(2000 * 0.3 * 0.7) ≈ 20.5, so the 500 to 700 window is about ±4.9 deviations
            // wide and a chance failure is very unlikely.
            Assert.InRange(ones, 500, 700);
        }

        [Fact]
        public void KillsCountOnlyInTheNormalStageAWaveOfCreepsEnters()
        {
            Fights.LocalHero();
            StageStateManager.Instance.Refresh();   // as the hero's data is loaded
            var messages = MessageManager.Instance;
            StageManager stages = StageManager.Instance;

            messages.CastEvent("Stage", "NormalMonsterKill");   // before any wave: not counted
            messages.CastEvent("Stage", "CreateCommonMonster");
            // The first wave moves the state to NormalStage, and only then does a kill raise
            // mKilledInStage from 0 to 1.
            Assert.Equal(StageState.NormalStage, StageStateManager.Instance.CurStageState);
            messages.CastEvent("Stage", "NormalMonsterKill");
            Assert.Equal(1, stages.mKilledInStage);

            // a wave born while the boss is awaited keeps the boss state, and its kills don't count
            messages.CastEvent("Stage", "PrepareForBoss");
            messages.CastEvent("Stage", "CreateCommonMonster");
            // The state name is spelled PrepairForBoss in the enum, as used here.
            Assert.Equal(StageState.PrepairForBoss, StageStateManager.Instance.CurStageState);
            messages.CastEvent("Stage", "NormalMonsterKill");
            Assert.Equal(1, stages.mKilledInStage);
        }

        [Fact]
        public void AHitTakesArmourOffTheAttack()
        {
            Fights.LocalHero();
            // The attacker is the current hero placed on the scene with its role data and the
            // floating-text layer.
            Hero attacker = Fights.HeroOnScene();
            // The target: another player's hero, as in the arena.
            HeroInfo other = HeroManager.Instance.HeroTypeDic[HeroType.Knight].GetCopy();
            other.UpdateFinalAttribute();
            Hero target = new GameObject("other").AddComponent<Hero>();
            // The target's RoleData is built straight from the copied Knight info, not through
            // GiveMeAHero, which the attacker used.
            target.RoleBehaviorData = new RoleData(other);
            RoleData from = attacker.RoleData, to = target.RoleData;
            float before = to.CurHPRatio;
            // The attack is the magic or physical attack, chosen by the attacker's damage type;
            // the next line takes the matching resistance of the target minus the attacker's
            // penetration, Mgp or Arp.
            float attack = from.Mydata.DamageType == DamageType.MagicDamage ? from.CurrentMagAttack : from.CurrentPhyAttack;
            float defence = from.Mydata.DamageType == DamageType.MagicDamage ? to.CurrentMagicRes - from.Mydata.Mgp : to.CurrentArmour - from.Mydata.Arp;
            // Penetration larger than the resistance would make defence negative, so it is floored
            // at 0.
            defence = Math.Max(0f, defence);
            // Armour keeps a share of 1 - defence / (defence + k) of the attack, where k is the
            // level coefficient of the target's level: defence 100 and k 300 keep 1 - 100/400 =
            // 75%.
            float reduced = attack * (1f - defence / (defence + RoleDataManager.Instance.CalculateLevelCoefficient(other.RoleLevel)));
            // The reduced damage is scaled by the target's LessHurtRatio and AtkHurtRatio and the
            // attacker's AtkDamageRatio, then divided by the target's effective max HP (MaxHP
            // times both HP ratios), because the test compares CurHPRatio, a fraction of max HP.
            float expected = reduced * to.LessHurtRatio * from.AtkDamageRatio * to.AtkHurtRatio / (to.Mydata.MaxHP * to.GameModeMaxHPRatio * to.CurMaxHPRatio);
            // Guards the premise: with zero defence the armour rule would not be exercised, and a
            // zero expected loss would pass trivially; the message prints every input.
            Assert.True(defence > 0f && expected > 0f, $"attack {attack} defence {defence} maxhp {to.Mydata.MaxHP} {to.LessHurtRatio} {from.AtkDamageRatio} {to.AtkHurtRatio} {to.GameModeMaxHPRatio} {to.CurMaxHPRatio}");

            // A hit can be dodged by chance; the first hit that lands must follow the rule.
            for (int i = 0; i < 20 && to.CurHPRatio == before; i++)
            {
                // Up to 20 hits are sent, stopping at the first that changes CurHPRatio; a dodged
                // hit leaves the ratio as it was.
                RoleDataManager.Instance.ProcessHit(new HitMessage("attack", attacker, target, null, false, 1f));
            }
            // Compared to 4 decimal places, so float rounding in the chain of products doesn't
            // fail the test.
            Assert.Equal(before - expected, to.CurHPRatio, 4);
        }
    }

    /// <summary>J7: the dungeon tower and its sweep.</summary>
    public class DungeonFightTests
    {
        [Fact]
        public void ATowerLevelIsFoughtFromItsWindowThenSweptWithoutMovingTheProgress()
        {
            HeroInfo hero = Fights.ServerHero(() => Fights.Windows("CommonRewardPopup"));
            DungeonManager dungeons = DungeonManager.Instance;
            // The first dungeon listed under key 1 of AllDungeonList, the same dungeon whose pass
            // level DungeonPassList[1] tracks.
            DungeonInfo first = dungeons.AllDungeonList[1][0];
            // At exactly the unlock stage the tap below must not open the detail window; one stage
            // more must.
            hero.CurMaxStage = first.UnlockStageId;
            MMUIManager.Instance.OpenWindow("DungeonWindow");
            Fights.Click("DungeonWindow", "dbItem1");
            Assert.False(MMUIManager.Instance.IsWindowOpen("DungeonDetailWindow"));   // opens only past the unlock stage
            hero.CurMaxStage = first.UnlockStageId + 1;
            // The window is opened again after the best stage is raised, so the second tap is made
            // on a window that sees the new value.
            MMUIManager.Instance.OpenWindow("DungeonWindow");
            Fights.Click("DungeonWindow", "dbItem1");
            // The freshly unlocked dungeon starts at pass level 1.
            Assert.Equal(1, hero.DungeonPassList[1]);

            // Level 1 is challenged: the boss fight starts on the selected level.
            Fights.Click("DungeonDetailWindow", "btn_challenge");
            Assert.Same(first, dungeons.CurSelect);
            // Challenge only marks the dungeon boss as pending on StageShell; the test then calls
            // OnDungeonStageClear directly in place of the fight.
            Assert.True(IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.m_PendingDungeonBoss);
            float gold = hero.Gold;
            dungeons.OnDungeonStageClear();   // the dungeon boss died
            // Clearing level 1 raises the pass level from 1 to 2 and pays that level's ClearGold.
            Assert.Equal(2, hero.DungeonPassList[1]);
            Assert.Equal(gold + first.ClearGold, (float)hero.Gold);
            // The saved heroDungeonData must be an array with one entry whose PassStageId is 2.
            Assert.True(Fights.ServerSaved(hero, "heroDungeonData", d => d.IsArray && d.Count == 1 && (int)d[0]["PassStageId"] == 2),
                "the server got no heroDungeonData with the new pass level");

            // Level 1 is now swept: paid again, one sweep spent, the progress stays.
            MMUIManager.Instance.OpenWindow("DungeonDetailWindow", MMUIHelper.Hash("DungeonId", 1));
            // Without this frame, child 0 of levelList could still be an item from the window's
            // earlier opening.
            EngineLoop.Frame();   // the old level items go
            GameObject levelOne = MMUIHelper.FindDeepChild(MMUIManager.Instance.AllUIWindowInfo["DungeonDetailWindow"].WindowObject, "levelList").GetChild(0).gameObject;
            // Shows the level item's detail state before its btn_challenge is clicked; for a
            // passed level that click sweeps, as the asserts below check.
            levelOne.GetComponent<DungeonLevelItemUI>().SetDetailState(true);
            int rushes = DailyDataManager.Instance.LeftDungeonStageRushTime;
            gold = hero.Gold;
            // The click is made on the level item's own button, not the window-level btn_challenge
            // used earlier.
            NGUIClick.Click(MMUIHelper.FindDeepChild(levelOne, "btn_challenge").gameObject);
            Assert.Equal(rushes - 1, (int)DailyDataManager.Instance.LeftDungeonStageRushTime);
            Assert.Equal(gold + first.ClearGold, (float)hero.Gold);
            // The sweep pays and spends one rush but leaves the pass level at 2.
            Assert.Equal(2, hero.DungeonPassList[1]);
        }
    }

    /// <summary>J8: the secret realm fought beside a teammate.</summary>
    public class SecretStageTests
    {
        [Fact]
        public void ATeammateIsChosenInTheTeamWindowAndEachBossClearClimbsALayer()
        {
            HeroInfo hero = Fights.ServerHero(() => Fights.Windows("CommonRewardPopup"));
            // Rank 1000 and type Archer; the FriendInfo below passes HeroType.Archer to match.
            GameServer.Hero mate = Fights.OtherPlayer(1000, "Archer");
            SecretStageManager secret = SecretStageManager.Instance;
            // A player the server recommends, offered as a teammate.
            FriendsManager.Instance.RecommendFriendList.Add(new FriendInfo(mate.UUID, mate.Name, HeroType.Archer, mate.Power, mate.Level, DateTime.Now, 0, 0, 0));

            MMUIManager.Instance.OpenWindow("TeamWindow");   // CastleWindow's team button
            // Unity names instantiated copies with a "(Clone)" suffix; the first such item in the
            // team window is expected to open ChooseSecretPopup.
            Fights.Click("TeamWindow", "SecretChooseItem(Clone)");
            // The layer label starts at 0/10 before any run.
            Assert.Equal("0/10", Fights.Label("ChooseSecretPopup", "label_currentLayer"));
            Fights.Click("ChooseSecretPopup", "btn_go");   // no teammate yet: the picker opens instead
            Assert.True(MMUIManager.Instance.IsWindowOpen("TeamPlayerPopup"));
            // No run has started, so the current realm's ID is still 0.
            Assert.Equal(0, secret.CurrentSecretInfo.ID);
            Transform rows = Fights.Child("TeamPlayerPopup", "friendPanel").transform;
            // Rows of the friend panel are scanned for an active one whose name label shows the
            // mate's name; inactive rows are skipped, and First throws if no row matches.
            GameObject row = Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).gameObject)
                .First(r => r.activeSelf && MMUIHelper.FindDeepChild<UILabel>(r, "label_name").text == mate.Name);
            NGUIClick.Click(MMUIHelper.FindDeepChild(row, "btn_go").gameObject);
            // The wait ends when CurrentTeamMate is filled from the chooseTeammate reply.
            Assert.True(TestGame.RunUntil(() => secret.CurrentTeamMate != null), "no chooseTeammate reply handled: " + TestGame.Errors);
            // MyTeammate is compared by UUID and CurrentTeamMate by display name, both to the
            // server's hero.
            Assert.Equal(mate.UUID, secret.MyTeammate.UUID);
            Assert.Equal(mate.Name, secret.CurrentTeamMate.UserHeroName);

            // With a teammate chosen, the same button starts realm 1 at layer 1 against boss 101.
            Fights.Click("ChooseSecretPopup", "btn_go");
            Assert.Equal(1, secret.CurrentSecretInfo.ID);
            Assert.Equal(1, (int)secret.CurrentSecretInfo.CurrentLayer);
            Assert.Equal(101, secret.CurrentSecretInfo.CurrentBossID);
            Assert.True(IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.m_pendingStartSecret);   // the realm is entered next

            float gold = hero.Gold;
            secret.OnSecretBossClear();   // the layer's boss died
            // The reward row of realm 1, layer 1; its RewardGoldNum is what that clear pays.
            SecretStageData one = MonoSingleton<LocalData>.Instance.SecretStageDataList.Find(r => r.ID == 1 && r.LayerID == 1);
            Assert.Equal(gold + one.RewardGoldNum, (float)hero.Gold);
            Assert.Equal(2, (int)secret.CurrentSecretInfo.CurrentLayer);
            // The save must be a JSON string holding the mate's UUID and a currentData object
            // whose CurrentLayer prints as 2.
            Assert.True(Fights.ServerSaved(hero, "teamSecretData", d => ((string)d["TeamSecretData"]).Contains(mate.UUID)
                && JsonMapper.ToObject((string)d["TeamSecretData"])["currentData"]["CurrentLayer"].ToString() == "2"),
                "the climb and the teammate were not saved to the server");
            // a layer's item drops at its table chance (0.3): some of fifty clears carry it
            Assert.Contains(Enumerable.Range(0, 50).Select(i => secret.GetCommonReward(secret.CurrentSecretInfo)),
                rewards => rewards.Exists(r => r.RewardType == CommonRewardType.Item));
        }

        [Fact]
        public void AfterTheDailyResetARunStartsBelowYesterdaysLayerWithTheSkippedGold()
        {
            HeroInfo hero = Fights.LocalHero(() => Fights.Windows("CommonRewardPopup"));
            SecretStageManager secret = SecretStageManager.Instance;
            // The first realm of the list, entered for both runs.
            TeamSecretInfo realm = secret.AllSecretInfoList[0];
            secret.GoSecretFight(realm);
            // The layer is set to 8 directly, as a run that reached layer 8 would leave it.
            secret.CurrentSecretInfo.CurrentLayer = 8;

            secret.ResetSecretData();   // the server's daily refresh
            // The reset ends the current run, so ID goes back to 0, and keeps its layer of 8 in
            // LastTimeSecretInfo.
            Assert.Equal(0, secret.CurrentSecretInfo.ID);
            Assert.Equal(8, (int)secret.LastTimeSecretInfo.CurrentLayer);

            secret.GoSecretFight(realm);   // the same realm again: it jumps ahead of layer 1
            int layer = secret.CurrentSecretInfo.CurrentLayer;
            // The new run lands between layers 3 and 7 inclusive, below yesterday's 8; the exact
            // layer varies, so the gold check sums whichever layers were skipped.
            Assert.InRange(layer, 3, 7);
            float gold = hero.Gold;
            // The gold is checked after the EnterSecret state event is invoked, not right after
            // GoSecretFight.
            StageStateManager.Instance.InvokeStageStateEvent("EnterSecret");
            int skipped = 0;
            // Sums RewardGoldNum of realm 1 for every layer below the landing one: landing on
            // layer 5 pays layers 1 to 4.
            for (int l = 1; l < layer; l++) skipped += MonoSingleton<LocalData>.Instance.SecretStageDataList.Find(r => r.ID == 1 && r.LayerID == l).RewardGoldNum;
            Assert.Equal(gold + skipped, (float)hero.Gold);
            Assert.Null(secret.ShowJumpToReward);   // paid once only
            // The notice popup's content label must mention the landing layer's number.
            GameObject notice = MMUIManager.Instance.AllUIWindowInfo["NormalTextPopup"].WindowObject;
            Assert.Contains(layer.ToString(), MMUIHelper.FindDeepChild<UILabel>(notice, "label_content").text);
        }
    }

    /// <summary>J9: invasions: another player's ghost attacked on the map.</summary>
    public class InvadeTests
    {
        [Fact]
        public void AGhostFromTheServerIsFoughtAndTheLossScored()
        {
            HeroInfo hero = Fights.ServerHero();
            // The server picks among the five players nearest in power: five of a power no one else has.
            int power = 900000000 + new System.Random().Next(1000000);
            // Only the server's record of the hero gets the new power, written under the world
            // lock.
            lock (GameServer.Program.World) Fights.OnServer(hero).Power = power;
            // Five other players with exactly that power; the ghost the server sends must be one
            // of them.
            var near = Enumerable.Range(0, 5).Select(i => Fights.OtherPlayer(1000, "Knight", power).UUID).ToList();
            InvadeDataManager invade = InvadeDataManager.Instance;

            invade.AskServerForAnInvade();
            // The ghost's HeroInfo appears once the askInvade reply is handled.
            Assert.True(TestGame.RunUntil(() => invade.CurInvadeHeroInfo != null), "no ghost from askInvade: " + TestGame.Errors);
            Assert.Contains(invade.CurInvadeHeroInfo.HeroUUID, near);
            Assert.False(string.IsNullOrEmpty(invade.CurInvadeUserName));
            Assert.Null(invade.CurInvaderHeroInfo);   // a hero on stage 1 is never invaded

            // The ghost walking the map is tapped: who he is, and the attack.
            MMUIManager.Instance.OpenWindow("FightWindow");
            var shell = IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance;
            // The ghost's click handler is called directly instead of tapping an object on the
            // map.
            shell.OnGhostHeroClick();
            Assert.Equal(invade.CurInvadeUserName, Fights.Label("InvadeInfoPopup", "label_name"));
            Fights.Click("InvadeInfoPopup", "btn_fight");
            // The fight button marks the ghost as the pending enemy and closes the info popup.
            Assert.True(shell.m_PendingGhostEnemey);
            Assert.False(MMUIManager.Instance.IsWindowOpen("InvadeInfoPopup"));

            // The hero dies attacking the ghost.
            invade.FightLose();
            // The loss clears the current ghost at once; the result arrives later with the
            // invadeResult reply.
            Assert.Null(invade.CurInvadeHeroInfo);
            Assert.True(TestGame.RunUntil(() => invade.LastResult != null), "no invadeResult reply handled: " + TestGame.Errors);
            // As the losing attacker the result is neither a defence nor a success, and the score
            // change is zero or negative.
            Assert.False(invade.LastResult.IsDefend);
            Assert.False(invade.LastResult.IsSuccess);
            Assert.True(invade.LastResult.DeltaScore <= 0);
            // The client's MyScore must equal the server hero's InvadeScore.
            Assert.Equal(Fights.OnServer(hero).InvadeScore, invade.LastResult.MyScore);
            // The info popup shows the new score with the expected prefix and hides its fight
            // button.
            Assert.Equal("我的入侵积分 " + invade.LastResult.MyScore, Fights.Label("InvadeInfoPopup", "label_myScore"));
            Assert.False(Fights.Child("InvadeInfoPopup", "btn_fight").activeSelf);
        }

        [Fact]
        public void TheFightPageStartsTheHeroesButNotTheGhostsAI()
        {
            Fights.LocalHero();
            Hero mine = Fights.HeroOnScene();
            Hero ghost = new GameObject("ghost").AddComponent<Hero>();
            // The ghost's role data is built from the PVPEnemy_Warrior key, and it is marked as a
            // ghost before its AI is stopped.
            ghost.RoleBehaviorData = new GhostHeroData("PVPEnemy_Warrior");
            ghost.IsGhostHero = true;
            ghost.StopAI();   // as StageShell.AddGhostHero leaves it
            RoleManager.Instance.AllRoles.Add(ghost);

            IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.StartHeroAI();   // FightWindow opens again

            // StartHeroAI enables the own hero's AICpt and leaves the ghost's disabled; both
            // objects must carry an AICpt for GetComponent to return one.
            Assert.True(mine.GetComponent<IxdeZo.AI.AICpt>().enabled);
            Assert.False(ghost.GetComponent<IxdeZo.AI.AICpt>().enabled);
        }
    }

    /// <summary>J10: the arena.</summary>
    public class PvpTests
    {
        [Fact]
        public void AnOpponentAboveIsChallengedFromTheArenaAndHisRankTaken()
        {
            HeroInfo hero = Fights.ServerHero();
            GameServer.Hero me = Fights.OnServer(hero);
            // The rival is placed one rank above the own hero on the server.
            GameServer.Hero rival = Fights.OtherPlayer(me.PvpRank - 1);
            int myRank = me.PvpRank;
            PvpManager pvp = PvpManager.Instance;

            pvp.EnterPvp();   // CastleWindow's arena button
            Assert.True(TestGame.RunUntil(() => MMUIManager.Instance.IsWindowOpen("PvpWindow")), "no arena window: " + TestGame.Errors);
            // The rank label is found by a path under myInfoItem; the rival's card is then found
            // by scanning the three player slots for his name, and First throws if none shows it.
            Assert.Equal("排名： " + myRank, Fights.Label("PvpWindow", "myInfoItem/label_rank"));
            GameObject card = new[] { "playerInfoItem1", "playerInfoItem2", "playerInfoItem3" }.Select(n => Fights.Child("PvpWindow", n))
                .First(c => MMUIHelper.FindDeepChild<UILabel>(c, "label_name").text == rival.Name);

            int fights = DailyDataManager.Instance.LeftPvpRushTime;
            // The challenge sends chooseOpponent; CurrentOpponent is filled from the reply and
            // StageShell marks a PVP enemy as pending.
            NGUIClick.Click(MMUIHelper.FindDeepChild(card, "btn_challenge").gameObject);
            Assert.True(TestGame.RunUntil(() => pvp.CurrentOpponent != null), "no chooseOpponent reply handled: " + TestGame.Errors);
            Assert.Equal(rival.UUID, pvp.CurrentOpponent.HeroUUID);
            Assert.True(IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.m_PendingPVPEnemey);

            pvp.EndPvp(pvp.CurrentOpponent, true);   // the opponent fell
            // Ending the fight spends one of the day's arena attempts.
            Assert.Equal(fights - 1, (int)DailyDataManager.Instance.LeftPvpRushTime);
            Assert.True(TestGame.RunUntil(() => MMUIManager.Instance.IsWindowOpen("TopPvpRankPopup")), "no new best rank shown: " + TestGame.Errors);
            // Beating the player directly above swaps the two: the hero takes myRank - 1 and the
            // rival drops to myRank, checked on the server under the lock.
            Assert.Equal(myRank - 1, hero.CurrentPvpRank);
            // The label is polled with a limit argument of 3 until it shows the new rank.
            Assert.True(TestGame.RunUntil(() => Fights.Label("TopPvpRankPopup", "label_currentRank") == (myRank - 1).ToString(), 3), "the new rank is not shown");
            lock (GameServer.Program.World) Assert.Equal(myRank, rival.PvpRank);

            pvp.EnterPvp();   // back to the arena, whose window the fight closed
            Assert.True(TestGame.RunUntil(() => MMUIManager.Instance.IsWindowOpen("PvpWindow")), "no arena window: " + TestGame.Errors);
            Fights.Click("PvpWindow", "btn_record");
            Assert.True(TestGame.RunUntil(() => MMUIManager.Instance.IsWindowOpen("PvpRecordPopup")), "no record window: " + TestGame.Errors);
            // The record list holds exactly one entry, the win over the rival.
            PvpRecordInfo record = Assert.Single(pvp.RecordList);
            Assert.Equal(rival.UUID, record.UUID);
            Assert.True(record.IsWin);
            Assert.Equal(rival.Name, Fights.Label("PvpRecordPopup", "label_name"));
        }

        [Fact]
        public void TheHerosHitsInAnArenaFightAreTheDamageTheServerKeepsForTheDamageBoard()
        {
            HeroInfo hero = Fights.ServerHero();
            GameServer.Hero rival = Fights.OtherPlayer(Fights.OnServer(hero).PvpRank - 1);
            // the server opens the damage board's activity
            MonoSingleton<ServerManager>.Instance.OnServerMessage("refreshActivity", JsonMapper.ToObject("{\"activityList\":[{\"Key\":\"btn_pvpDamageRank\"}]}"));
            PvpManager pvp = PvpManager.Instance;
            // Only the UUID and name come from the server's rival; the other fields of the summary
            // are fixed values.
            pvp.StartPvp(new PvpSimpleInfo(rival.UUID, 10, rival.Name, HeroType.Mage, 5, 1, 0, 0, 0, 1, 0));
            Assert.True(TestGame.RunUntil(() => pvp.CurrentOpponent != null), "no chooseOpponent reply handled: " + TestGame.Errors);

            var shell = IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance;
            // The shell's flags are moved by hand from pending to fighting, so the combat log
            // events below fall inside an arena fight.
            shell.m_PendingPVPEnemey = false;   // the opponent is on the scene
            shell.m_FightingPVPEnemey = true;
            Hero onScene = Fights.HeroOnScene();
            Monster opponent = new GameObject("opponent").AddComponent<Monster>();
            // Two hits of 1000 and 500 make the 1500 the server must hold afterwards.
            foreach (float hit in new[] { 1000f, 500f })   // the hero's hits, as the combat log reports them
            {
                MessageManager.Instance.CastEvent("Stage", "NewCombatLog", MMUIHelper.Hash("newValue", new CombatLog { SourceRole = onScene, TargetRole = opponent, DamageValue = hit }));
            }
            // Ending the won fight sends the summed damage to the server.
            pvp.EndPvp(pvp.CurrentOpponent, true);
            GameServer.Hero me = Fights.OnServer(hero);
            // Polled under the world lock until the server hero's PvpDamage reaches 1500.
            Assert.True(TestGame.RunUntil(() => { lock (GameServer.Program.World) return me.PvpDamage == 1500; }), "the damage was not kept: " + TestGame.Errors);

            EDTotalRankManager.Instance.GetPvpDamageRank();   // the board's page asks
            // Once fetched, the board must list the hero with a damage of 1500.
            Assert.True(TestGame.RunUntil(() => EDTotalRankManager.Instance.PvpDamageRank.Exists(r => r.HeroUUID == hero.HeroUUID && r.PvpDamageAccount == 1500)), "not on the board");
        }

        [Fact]
        public void NoChallengeIsSentWithoutFightsLeft()
        {
            HeroInfo hero = Fights.ServerHero();
            GameServer.Hero rival = Fights.OtherPlayer(1);
            // With no attempts left, StartPvp must send no challenge.
            DailyDataManager.Instance.LeftPvpRushTime = 0;
            PvpManager.Instance.StartPvp(new PvpSimpleInfo(rival.UUID, 10, rival.Name, HeroType.Mage, 5, 1, 0, 0, 0, 1, 0));
            // The predicate never holds, so RunUntil lets the game run for its whole limit of 1,
            // giving any stray reply time to arrive.
            TestGame.RunUntil(() => false, 1);
            Assert.Null(PvpManager.Instance.CurrentOpponent);
            // The server has recorded no battle for the hero.
            lock (GameServer.Program.World) Assert.Empty(Fights.OnServer(hero).PvpBattleList);
        }

        [Fact]
        public void TheRankListIsAskedAtMostOnceAMinute()
        {
            HeroInfo hero = Fights.ServerHero();
            PvpManager pvp = PvpManager.Instance;
            pvp.GetPvpRank();
            // The first call asks the server, and the wait ends once its reply fills RankList.
            Assert.True(TestGame.RunUntil(() => pvp.RankList.Count > 0), "no getPvpRank reply handled: " + TestGame.Errors);
            Assert.Equal(Fights.OnServer(hero).PvpRank, hero.CurrentPvpRank);
            // the list holds the top fifty: the hero is on it unless fifty others stand above it
            Assert.True(pvp.RankList.Exists(r => r.HeroUUID == hero.HeroUUID) || pvp.RankList.Count == 50);

            // Clearing the list makes any new server reply visible, since a reply would fill it
            // again.
            pvp.RankList.Clear();
            bool cast = false;
            // The listener on channel "Data" records whether a getPvpRank event is cast; the |=
            // keeps the flag true once set.
            MessageManager.Instance.AddListener((key, hash) => cast |= key == "getPvpRank", "Data");
            pvp.GetPvpRank();   // again within the minute: the cached list is shown
            // The event is still cast on the cached path.
            Assert.True(cast);
            // Runs with limit 1; the list stays empty because no second request reached the
            // server.
            TestGame.RunUntil(() => pvp.RankList.Count > 0, 1);
            Assert.Empty(pvp.RankList);
        }
    }

    /// <summary>J11: the world boss.</summary>
    public class WorldBossTests
    {
        [Fact]
        public void TheBossIsChallengedFromItsWindowAndTheFightsDamageUploadedAndPaid()
        {
            HeroInfo hero = Fights.ServerHero();
            WorldBossManager boss = WorldBossManager.Instance;
            boss.OpenBaseWindow();   // CastleWindow's world boss button
            Assert.True(TestGame.RunUntil(() => boss.CurSelectWorldBoss != null), "no getWorldBossModuleData reply handled: " + TestGame.Errors);
            // The client's total HP equals the server world's WorldBossTotalHp.
            Assert.Equal(GameServer.Program.World.WorldBossTotalHp, (double)boss.CurWorldBossData.totalHP);
            Assert.Equal("今日剩余挑战次数: 3/3", Fights.Label("WorldBossWindow", "requestTime"));

            Fights.Click("WorldBossWindow", "btn_challenge");
            // Challenge asks for confirmation in NormalMessagePopup; yes starts the fight, which
            // spends one of the three chances.
            Fights.Click("NormalMessagePopup", "btn_yes");
            Assert.True(TestGame.RunUntil(() => (int)boss.ChallengeChanceRemain == 2), "the fight did not start: " + TestGame.Errors);
            var shell = IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance;
            Assert.True(shell.m_PendingWorldBoss);

            Hero onScene = Fights.HeroOnScene();
            MessageManager.Instance.CastEvent("Stage", "CreateWorldBoss");   // the boss is on the scene
            // Creating the boss gives the scene hero a GuildExtraDMG buff, which the end of the
            // fight removes.
            Assert.NotNull(RoleBuffManager.Instance.GetAnExistBuff(RoleBuffEffect.GuildExtraDMG, onScene));
            shell.m_PendingWorldBoss = false;
            // The flags are moved by hand from pending to fighting, so the combat log below counts
            // toward the boss fight.
            shell.m_FightingWorldBoss = true;
            Monster bossOnScene = new GameObject("boss").AddComponent<Monster>();
            foreach (float hit in new[] { 1000f, 500f })   // the hero's hits, as the combat log reports them
            {
                MessageManager.Instance.CastEvent("Stage", "NewCombatLog", MMUIHelper.Hash("newValue", new CombatLog { SourceRole = onScene, TargetRole = bossOnScene, DamageValue = hit }));
            }
            // 1000 + 500 = 1500 damage counted for this fight.
            Assert.Equal(1500d, (double)boss.LastFightDamageCount);

            float gold = hero.Gold;
            int diamond = hero.Diamond;
            boss.EndWorldBossFight();   // the fight's time is up
            Assert.Null(RoleBuffManager.Instance.GetAnExistBuff(RoleBuffEffect.GuildExtraDMG, onScene));
            Assert.Equal(gold + 500, (float)hero.Gold);   // the 1000 tier, not the first nor the 10000 one
            // The same tier also pays 5 diamonds.
            Assert.Equal(diamond + 5, (int)hero.Diamond);
            // Once paid, the per-fight damage counter is back at 0.
            Assert.Equal(0d, (double)boss.LastFightDamageCount);
            Assert.True(MMUIManager.Instance.IsWindowOpen("WorldBossAttendRewardPopup"));
            Assert.Equal("1500", Fights.Label("WorldBossAttendRewardPopup", "dmgCountLabel"));
            GameServer.Hero me = Fights.OnServer(hero);
            // Polled under the world lock until the server hero's WorldBossDamage is 1500.
            Assert.True(TestGame.RunUntil(() => { lock (GameServer.Program.World) return me.WorldBossDamage == 1500; }), "the damage was not uploaded");
        }

        [Fact]
        public void AfterABossFightFromTheCastleTheStageFightGoesOn()
        {
            // Plays the game from a new temporary directory through StartTests; the lambda gets
            // the driver that clicks objects by window path.
            StartTests.Play(Directory.CreateTempSubdirectory("start-test").FullName, start =>
            {
                StartTests.CreateHero(start);
                StageManager stage = StageManager.Instance;
                StartTests.Run(() => false, 3);   // the Welcome guide takes the castle button
                Singleton<FensaVel.Guider.GuiderManager>.Instance.UnlockedModuleList.Add(FensaVel.Guider.ModuleEnum.WorldBoss);   // its castle lock opens, as a clear of stage 4 would
                start.Execute("click GuiderPanel/btn_castle");
                start.Execute("click CastleWindow/btn_worldBoss");
                // Waits up to 10 for the challenge button; a failure message shows the screen and
                // the errors.
                Assert.True(start.WaitUntil(() => start.Find("WorldBossWindow/btn_challenge") != null, 10), start.Screen() + TestGame.Errors);
                start.Execute("click WorldBossWindow/btn_challenge");
                start.Execute("click NormalMessagePopup/btn_yes");
                // Waits up to 30 for the boss fight to begin.
                Assert.True(start.WaitUntil(() => IxdeZo.Stage.StageShell.Instance.m_FightingWorldBoss, 30), start.Screen() + TestGame.Errors);
                // the boss falls or the fight's time is up: the damage is paid
                Assert.True(StartTests.Run(() => MMUIManager.Instance.IsWindowOpen("WorldBossAttendRewardPopup"), 40), start.Screen() + TestGame.Errors);
                // the hero recovers, walks on to the next room, and its waves fall again
                int kills = stage.mKilledInStage;
                // The kill count must rise above its value after the reward popup within 40,
                // showing stage waves are fought again.
                Assert.True(StartTests.Run(() => stage.mKilledInStage > kills, 40), start.Screen() + TestGame.Errors);
            });
        }

        [Fact]
        public void ABossKillRenewsTheKillRewards()
        {
            HeroInfo hero = Fights.ServerHero();
            WorldBossManager boss = WorldBossManager.Instance;
            // The first kill reward is marked as taken and saved, so the server holds an entry
            // with IsGet true before the push.
            boss.BossKillPrizeRecordList[0] = true;   // the kill reward taken
            boss.SaveWorldBossModuleCommonData();
            Assert.True(Fights.ServerSaved(hero, "saveWorldBossData", d => ((string)d["killRewardRecord"]).Contains("\"IsGet\":true")));

            // Pushed by the server when the boss falls.
            MonoSingleton<ServerManager>.Instance.OnServerMessage("needRefreshWorldBossReward", JsonMapper.ToObject("{\"isSuccess\":true}"));

            // Expected is one false per WorldBossDataList row, compared element by element with
            // BossKillPrizeRecordList.
            Assert.Equal(MonoSingleton<LocalData>.Instance.WorldBossDataList.Select(r => false), boss.BossKillPrizeRecordList);
            Assert.True(Fights.ServerSaved(hero, "saveWorldBossData", d => ((string)d["killRewardRecord"]).Contains("\"IsGet\":false")),
                "the renewed kill rewards were not saved to the server");
        }

        [Fact]
        public void AnHonourPrizeOfTheRankListShowsTheHonourIcon()
        {
            Fights.ServerHero();
            WorldBossRankRewardData row = MonoSingleton<LocalData>.Instance.WorldBossRankRewardDataList[0];
            // Both reward types of the first rank-reward row are set to honor.
            row.RewardType1 = row.RewardType2 = "honor";
            MMUIManager.Instance.OpenWindow("WorldBossLootPopup");
            // The tag3state tab is expected to show the first rank row's prizes.
            Fights.Click("WorldBossLootPopup", "tag3state");
            Assert.Equal("ding_5_3", Fights.Child("WorldBossLootPopup", "prize1Icon").GetComponent<UISprite>().spriteName);
            Assert.Equal("ding_5_3", Fights.Child("WorldBossLootPopup", "prize2Icon").GetComponent<UISprite>().spriteName);
        }

        [Fact]
        public void EncouragingCostsWhatTheWindowShows()
        {
            HeroInfo hero = Fights.ServerHero();
            WorldBossManager boss = WorldBossManager.Instance;
            // A known balance lets the cost be read off as a difference.
            hero.Diamond = 1000;
            // The cost row is indexed by the current EncourageCount, read before the request.
            int shown = MonoSingleton<LocalData>.Instance.WorldBossEncourageCostDataList[(int)boss.EncourageCount].CurCost;   // WorldBossWindowUI's label and check

            boss.EncourageWorldBossFight();
            // The reply is taken as handled once EncourageCount reaches 1.
            Assert.True(TestGame.RunUntil(() => (int)boss.EncourageCount == 1), "no encourageWorldBossFight reply handled: " + TestGame.Errors);
            // Diamonds drop by exactly the cost the window would show.
            Assert.Equal(1000 - shown, (int)hero.Diamond);
        }
    }

    /// <summary>J12: the adventure board.</summary>
    public class AdventureTests
    {
        [Fact]
        public void ADiceThrownOnTheBoardIsCountedByTheServerAndTheGridPaid()
        {
            HeroInfo hero = Fights.ServerHero(() => Fights.Windows("CommonRewardPopup"));
            AdventureManager adv = AdventureManager.Instance;
            int left;
            // The server's count of throws left, read under the world lock.
            lock (GameServer.Program.World) left = Fights.OnServer(hero).Adv.LeftThrowTime;
            MMUIManager.Instance.OpenWindow("AdventureWindow");
            // The label shows throws left, a slash, and MaxThrowTime.
            Assert.Equal(left + "/" + UniData.Instance.MaxThrowTime, Fights.Label("AdventureWindow", "label_times"));
            float gold = hero.Gold;
            // Item id 47 is the item the plain-grid branch below checks.
            int diamond = hero.Diamond, stones = Fights.Items(hero, 47);

            Fights.Click("AdventureWindow", "btn_diceOnce");
            Assert.True(TestGame.RunUntil(() => adv.CachedSingleResult != null), "no singleThrow reply handled: " + TestGame.Errors);
            ThrowResult result = adv.CachedSingleResult;
            Assert.InRange(result.DiceNum, 1, 6);
            // The walk starts from grid 1: a throw of 4 lands on grid 5.
            Assert.Equal(1 + result.DiceNum, (int)adv.CurGridId);
            Assert.Equal(left - 1, (int)adv.LeftThrowTime);
            // GridMap is indexed by grid id, and the landing grid's type must match the reply.
            Assert.Equal(adv.CurMap.GridMap[1 + result.DiceNum].GridType, result.GridType);
            // The saved JSON must contain GridId with the landing grid's number.
            Assert.True(Fights.ServerSaved(hero, "adventureData", d => ((string)d["AdventureData"]).Contains("\"GridId\":" + (1 + result.DiceNum))),
                "the new grid was not saved to the server");

            // The dice shown, the walk skipped: a plain grid has paid, an event grid opens its popup.
            TestGame.RunUntil(() => Fights.Child("AdventureWindow", "walkingMask").activeSelf, 5);
            // jump skips the walk once the walking mask has appeared.
            Fights.Click("AdventureWindow", "jump");
            if (result.IsSpecial)
            {
                // Question grids open QuestionPopup, Totem_HP grids TotemPopup, Fight grids
                // AdvFightPopup, and any other special grid AdvBusinessPopup.
                string popup = result.GridType == AdvGridType.Question ? "QuestionPopup" : result.GridType == AdvGridType.Totem_HP ? "TotemPopup"
                    : result.GridType == AdvGridType.Fight ? "AdvFightPopup" : "AdvBusinessPopup";
                Assert.True(MMUIManager.Instance.IsWindowOpen(popup), popup + " is not open");
            }
            else
            {
                // Only the balance matching the reward type moves: a grid paying 200 gold raises
                // gold by 200 and leaves diamonds and item 47 as they were.
                CommonRewardData paid = result.CachedReward;
                Assert.Equal(paid.RewardType == CommonRewardType.Diamond ? diamond + paid.Value : diamond, (int)hero.Diamond);
                Assert.Equal(paid.RewardType == CommonRewardType.Gold ? gold + paid.Value : gold, (float)hero.Gold);
                Assert.Equal(paid.RewardType == CommonRewardType.Item && paid.Item.ID == 47 ? stones + paid.Value : stones, Fights.Items(hero, 47));
            }
            // The label shows one throw fewer, whichever grid was hit.
            Assert.Equal((left - 1) + "/" + UniData.Instance.MaxThrowTime, Fights.Label("AdventureWindow", "label_times"));
        }
    }

    /// <summary>J13: totems.</summary>
    public class TotemTests
    {
        [Fact]
        public void ATotemIsLevelledFromItsPopupWithItsStones()
        {
            HeroInfo hero = Fights.ServerHero();
            // The hero's HP totem and the item it levels with.
            TotemInfo totem = hero.MyTotemInfo.Find(t => t.GridType == AdvGridType.Totem_HP);
            ItemInfo stone = totem.LevelUpItem;
            MMUIManager.Instance.OpenWindow("TotemPopup", MMUIHelper.Hash("TotemInfo", totem));
            Assert.Equal("0级", Fights.Label("TotemPopup", "label_level"));

            Fights.Click("TotemPopup", "btn_upgrade");   // no stone yet
            // Without stones the upgrade leaves the level at 0.
            Assert.Equal(0, (int)totem.CurLevel);

            hero.AddNewItem(stone, 3);
            // The cost of the first level, read from TotemLevelUpCostInfo[0].
            int cost = TotemManager.Instance.TotemLevelUpCostInfo[0];
            // The next-level bonus text is taken before the upgrade; afterwards the current bonus
            // label must show that text.
            string next = Fights.Label("TotemPopup", "label_nextBonus");
            Fights.Click("TotemPopup", "btn_upgrade");
            Assert.Equal(1, (int)totem.CurLevel);
            // Stones left are 3 minus the cost: 1 when the cost is 2.
            Assert.Equal(3 - cost, (int)hero.ItemInfoList[stone]);
            Assert.Equal("1级", Fights.Label("TotemPopup", "label_level"));
            Assert.Equal(next, Fights.Label("TotemPopup", "label_bonus"));
            // The level-1 bonus adds HP above zero.
            Assert.True(totem.GetCurBonusAttri().HP > 0f);
            // The saved TotemData must contain "CurLevel":1.
            Assert.True(Fights.ServerSaved(hero, "totemData", d => ((string)d["TotemData"]).Contains("\"CurLevel\":1")),
                "the levelled totem was not saved to the server");

            Fights.Click("TotemPopup", "btn_upgrade");   // a totem never passes the hero's level
            Assert.Equal(1, (int)totem.CurLevel);

            // a pet set in a slot stays with this hero's totem, not with the template the next hero's totems copy
            PetInfo pet = PetManager.Instance.AllPetList[1];
            // Puts the pet at index 1 of AllPetList into slot 1 of this totem.
            totem.ChangePet(1, pet);
            Assert.Same(pet, totem.InsidePetList[1]);
            // The template at this totem's id in AllTotemInfoList keeps slot 1 empty.
            Assert.Null(TotemManager.Instance.AllTotemInfoList[totem.TotemId].InsidePetList[1]);
        }
    }
}
