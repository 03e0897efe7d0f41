/*
 * Tests the game's item systems (equipment, the bag, jewels, runes, artifacts, fashion, pets, the
 * pet activity page and the stores) against the shared game singletons and the local game server.
 * ItemGame prepares one process for these tests: it loads the game data, adds the popup rows the
 * events look up, gives every window without a prefab an inactive bare window, connects a hero
 * through login and createHero, and forces the save cache out with Flush. Most direct tests change
 * a manager's state, check the balances, then call Flush and a Load method to prove that the saved
 * state is the state restored. ItemHub instead boots the full game start in-process, drives login
 * and hero creation through screen commands, hands the hub to a callback that clicks through the
 * windows, and restores the engine flags in its finally block.
 */
using IxdeZo;
using IxdeZo.Data;

namespace Tests
{
    /// <summary>Stands in for a window prefab the Assets lack.</summary>
    public class BareItemWindow : FensaVel.UI.MMUIBaseWindow
    {
        /// <summary>
        /// Holds the table the window was opened with, or an empty one when the opener passed null,
        /// so a test can read what a bare window received.
        /// </summary>
        public System.Collections.Hashtable Opened;

        /// <summary>
        /// Only records the open arguments; the bare window builds no UI, so any child that a test
        /// clicks must come from a real prefab.
        /// </summary>
        public override void OnWindowOpen(System.Collections.Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            // The null-coalescing keeps Opened non-null after any open, so readers need no null
            // check once the window has opened.
            Opened = hash ?? new System.Collections.Hashtable();
        }
    }

    /// <summary>
    /// Holds setup helpers that write to global singletons and PlayerPrefs, so every test calls
    /// Load first to reset the state the previous test left behind.
    /// </summary>
    static class ItemGame
    {
        /// <summary>TestGame.Load, plus window rows the bag and store events look up (missing from the Assets).</summary>
        public static void Load()
        {
            // Runs first because the window row list read next belongs to the LocalData that
            // TestGame.Load fills.
            TestGame.Load();
            // A reference to the live config list, so rows added here change the data that the UI
            // manager reads below.
            List<FensaVel.UI.UIWindowData> rows = MonoSingleton<LocalData>.Instance.UIWindowDataList;
            // Ten window keys; each is added only when no row carries it yet, so calling Load
            // again in the same process adds no duplicates.
            foreach (string key in new[] { "OfflineBonusPopup", "MeltWindow", "StoreWindow", "ChangeEquipPopup", "EDCommonTipsPopup", "PetDrawingRewardPopup", "NormalPurchasePopup", "EDPurchasePopup", "CommonRewardPopup", "EDActivityPopup" })
            {
                if (!rows.Exists(r => r.KeyName == key))
                {
                    // Every field is set from the key itself, and each row is parented under
                    // UIRoot as a PopUp of module Other.
                    rows.Add(new FensaVel.UI.UIWindowData { KeyName = key, ParKeyName = "UIRoot", RootPath = key, AssetName = key, ObjName = key, UIModule = "Other", WindowType = "PopUp" });
                }
            }
            // Runs after the rows are added, so the manager's window table includes the ten keys
            // when it is built.
            Singleton<FensaVel.UI.MMUIManager>.Instance.InitLocalData();
            // A window whose prefab the Assets lack opens as a bare window.
            foreach (FensaVel.UI.MMUIWindowInfo info in Singleton<FensaVel.UI.MMUIManager>.Instance.AllUIWindowInfo.Values)
            {
                // Tries the real prefab first; a null LoadedAsset afterwards marks a window whose
                // prefab could not be found.
                info.LoadAssetPrefab();
                if (info.LoadedAsset == null)
                {
                    // Named by the window key so that screen paths which start with the window
                    // name still resolve.
                    UnityEngine.GameObject bare = new UnityEngine.GameObject(info.WindowKeyName);
                    bare.AddComponent<BareItemWindow>();
                    // Kept inactive like a prefab template, so the object does not act as an open
                    // window until the manager instantiates it.
                    bare.SetActive(false);
                    // Written through reflection so the window info treats the bare object as its
                    // loaded prefab and opens it like any other window.
                    typeof(FensaVel.UI.MMUIWindowInfo).GetProperty("LoadedAsset").SetValue(info, bare);
                }
            }
            // The analytics object of the start's scene, which every diamond spend reports to.
            new UnityEngine.GameObject("DataAnalysisManager").AddComponent<DataAnalysisManager>();
        }

        /// <summary>A hero the server stand-in knows: login and createHero through AccountManager, as the windows send them.</summary>
        public static HeroInfo ServerHero()
        {
            // Opens the link to the local game server before anything is sent, since login and
            // createHero are server round trips.
            TestGame.Connect();
            // District 1 is set as the current one before login, so the calls below run with a
            // chosen district.
            DistrictManager.CurDistrict = new DistrictData { DisId = 1, DisName = "test" };
            // The "N" format gives 32 hex digits with no hyphens, so every call logs in a new
            // account and creates a new hero name.
            string id = Guid.NewGuid().ToString("N");
            AccountManager.Instance.Login("testsC-" + id);
            // RunUntil pumps the game until the login reply has filled the user id; the assert
            // fails with the given text when it never does.
            Assert.True(TestGame.RunUntil(() => !string.IsNullOrEmpty(User.Me.UserId)), "no login reply");
            // The name is "C" plus the first ten hex digits, eleven characters in all, and unique
            // to this call.
            AccountManager.Instance.CreateHero(HeroType.Warrior, "C" + id.Substring(0, 10));
            // Waits for the hero and also for the server manager to stop waiting, so the
            // createHero reply has been handled before the scene wait.
            Assert.True(TestGame.RunUntil(() => User.Me.CurHero != null && !MonoSingleton<ServerManager>.Instance.IsWaiting), "no createHero reply");
            // Only after the main scene is up does the returned hero have the managers that the
            // tests call.
            TestGame.AwaitMainScene();
            return User.Me.CurHero;
        }

        /// <summary>Writes the save cache to PlayerPrefs, as its timer does once the game has started.</summary>
        public static void Flush()
        {
            // The earlier value is kept so a test that had not started the game is left unstarted
            // after the save.
            bool started = GameManager.IsGameStart;
            // The save runs with the started flag set, the same condition under which its timer
            // writes the cache.
            GameManager.IsGameStart = true;
            MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
            // Restored straight after the save; there is no try block, so the old value comes back
            // only when SaveImmediately returns.
            GameManager.IsGameStart = started;
        }
    }

    /// <summary>J17: equipment (wear/change, refine, melt, make, sell) and the item bag.</summary>
    public class EquipTests
    {
        /// <summary>
        /// Creates a piece through EquipManager with a first argument of 1, then adds it to the
        /// current hero's bag; a full bag melts it instead, as the full-bag test shows.
        /// </summary>
        static EquipInfo Piece(EquipPos pos, EquipColor color)
        {
            // The bool passed here is false; its meaning is not shown, so it is kept as the other
            // tests pass it.
            EquipInfo equip = Singleton<EquipManager>.Instance.CreateEquip(1, color, false, pos);
            Assert.NotNull(equip);
            // Adds to User.Me.CurHero, which the assertions in each test expect to be the hero
            // that TestGame.NewHero returned.
            User.Me.CurHero.AddNewEquipToBag(equip, true);
            return equip;
        }

        /// <summary>
        /// Wearing a piece moves it out of the bag; wearing another at the same position swaps the
        /// first back, and the state survives a save and reload.
        /// </summary>
        [Fact]
        public void WearingAPieceSwapsTheOldOneBackToTheBagAndSaves()
        {
            ItemGame.Load();
            // A fresh hero, so the weapon slot is empty and no other weapon is in the bag before
            // the two pieces are added.
            HeroInfo hero = TestGame.NewHero();
            EquipInfo first = Piece(EquipPos.Weapon, EquipColor.White);
            EquipInfo second = Piece(EquipPos.Weapon, EquipColor.Green);

            // Wearing moves the piece from the bag into the weapon slot; it appears in one of the
            // two and not both.
            first.OnEquiped();
            Assert.Same(first, hero.EquipedList[EquipPos.Weapon]);
            Assert.DoesNotContain(first, hero.BagEquipList);

            // The second wear replaces the first: the first loses its worn flag and returns to the
            // bag.
            second.OnEquiped();
            Assert.Same(second, hero.EquipedList[EquipPos.Weapon]);
            Assert.False(first.IsEquiped);
            Assert.Contains(first, hero.BagEquipList);
            Assert.DoesNotContain(second, hero.BagEquipList);

            // What is saved is what a reload restores.
            ItemGame.Flush();
            // The reload builds the worn list from the saved data, so the check is by colour
            // rather than by reference.
            hero.LoadEquipData();
            Assert.Equal(EquipColor.Green, hero.EquipedList[EquipPos.Weapon].EquipColor);

            // Taking the piece off empties the slot and returns it to the bag.
            hero.EquipedList[EquipPos.Weapon].OnGetOff();
            Assert.Null(hero.EquipedList[EquipPos.Weapon]);
            // Two weapons are expected, the White one and the reloaded Green one, which holds
            // because the new hero's bag had no other weapon.
            Assert.Equal(2, hero.BagEquipList.FindAll(e => e.EquipPosition == EquipPos.Weapon).Count);
            // Any error collected while the test ran fails it here.
            Assert.Equal("", TestGame.Errors.ToString());
        }

        /// <summary>
        /// QuickRefine steps each position it can afford and stops when the gold runs out.
        /// </summary>
        [Fact]
        public void QuickRefineStepsEveryPositionItCanPayForAndNoMore()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // With no gold, no refine step is affordable, so the quick refine leaves every
            // position at level 0 and rank 0.
            hero.Gold = 0;
            Assert.False(hero.HaveAnyNormalRefine());
            hero.QuickRefine();
            Assert.All(hero.PosRefineData.Values, r => Assert.Equal(0, r.CurLevel + r.CurRank));

            // Gold equals the cheapest level-1 step, so exactly one step is paid: after it the
            // gold is 0 and every further step is refused.
            hero.Gold = MonoSingleton<LocalData>.Instance.RefineDataList.Where(r => r.Level == 1).Min(r => r.GoldCost);  // one step only
            Assert.True(hero.HaveAnyNormalRefine());
            hero.QuickRefine();
            Assert.Equal(0f, (float)hero.Gold);
            // Only one position has moved off zero, because the first step took all the gold.
            Assert.Equal(1, hero.PosRefineData.Values.Count(r => r.CurLevel + r.CurRank > 0));

            // Saved and reloaded, the refine data still shows that single refined position.
            ItemGame.Flush();
            hero.LoadRefineData();
            Assert.Equal(1, hero.PosRefineData.Values.Count(r => r.CurLevel + r.CurRank > 0));
        }

        /// <summary>
        /// Melting gives forge points for the bag pieces but not for a worn one, and a forge offer
        /// is priced and stored on the hero.
        /// </summary>
        [Fact]
        public void MeltingGivesForgePointsAndTheForgeOffersArePricedAndSaved()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // The starting forge points, so the gain can be checked exactly.
            int before = hero.MeltValue;
            EquipInfo worn = Piece(EquipPos.Helmet, EquipColor.White);
            // The helmet is worn before it is put in the melt list, to show that a worn piece is
            // skipped.
            worn.OnEquiped();
            List<EquipInfo> melt = new List<EquipInfo> { Piece(EquipPos.Glove, EquipColor.Blue), Piece(EquipPos.Weapon, EquipColor.White), worn };
            // Only the two bag pieces count toward the expected gain; the worn helmet's value is
            // left out.
            int value = melt[0].MeltValue + melt[1].MeltValue;
            Assert.True(value > 0);

            // Returns the pieces the melt produced, which the checks below expect to find in the
            // bag.
            List<EquipInfo> gained = Singleton<EquipManager>.Instance.MeltSomeEquip(melt);
            // Points rise by exactly the two bag pieces' melt values.
            Assert.Equal(before + value, (int)hero.MeltValue);
            Assert.DoesNotContain(hero.BagEquipList, e => ReferenceEquals(e, melt[0]));   // a new piece may equal it
            Assert.Same(worn, hero.EquipedList[EquipPos.Helmet]);  // a worn piece is not melted
            // Every piece the melt gave is in the bag.
            Assert.All(gained, e => Assert.Contains(e, hero.BagEquipList));

            // The offer is built for key 2 and is expected to be stored at that same key in the
            // hero's make list and make cost table.
            MakeEquipInfo offer = Singleton<EquipManager>.Instance.CreateEquipToMake(2);
            Assert.NotNull(offer.EquipToMake);
            Assert.True(offer.MeltValueCost > 0);
            // The hero keeps the same object the manager returned, not a copy.
            Assert.Same(offer.EquipToMake, hero.MakeEquipList[2]);
            // The stored cost equals the offer's cost, so the forge window and the offer show one
            // price.
            Assert.Equal(offer.MeltValueCost, (int)hero.MakeEquipMeltCost[2]);
        }

        /// <summary>
        /// A full bag melts each new piece for forge points until diamonds buy ten more places.
        /// </summary>
        [Fact]
        public void AFullBagMeltsNewPiecesUntilItIsEnlargedForDiamonds()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            CommonData common = Singleton<CommonData>.Instance;
            // Capacity is set to the current count, so the bag is full before the next piece
            // arrives.
            hero.BagCapacity = hero.BagEquipList.Count;
            int capacity = hero.BagCapacity;
            // The forge points before the piece arrives; the gain is checked against this.
            int melt = hero.MeltValue;

            EquipInfo piece = Singleton<EquipManager>.Instance.CreateEquip(1, EquipColor.Green, false, EquipPos.Boots);
            // With the bag full, the piece is not added and its melt value is added to the forge
            // points instead.
            hero.AddNewEquipToBag(piece, true);
            Assert.DoesNotContain(piece, hero.BagEquipList);
            Assert.Equal(melt + piece.MeltValue, (int)hero.MeltValue);

            // Clears the shipped price table so that one known price applies: 100 diamonds at the
            // current capacity and no price at any other size.
            common.EnlargeBagCost.Clear();
            common.EnlargeBagCost[capacity] = 100;
            // One diamond short, so the enlargement is refused and the capacity stays the same.
            hero.Diamond = 99;
            hero.EnlargeBagCap();
            Assert.Equal(capacity, (int)hero.BagCapacity);
            // With exactly 100 diamonds the price is paid down to 0 and the capacity grows by 10.
            hero.Diamond = 100;
            hero.EnlargeBagCap();
            Assert.Equal(0, (int)hero.Diamond);
            Assert.Equal(capacity + 10, (int)hero.BagCapacity);
            // The same piece now fits, because the bag has ten free places.
            hero.AddNewEquipToBag(piece, true);
            Assert.Contains(piece, hero.BagEquipList);
            hero.EnlargeBagCap();  // no price at this size: the bag is at its largest
            Assert.Equal(capacity + 10, (int)hero.BagCapacity);
        }

        /// <summary>
        /// An item cost is refused when too few items are held and is taken from the stock when
        /// enough are.
        /// </summary>
        [Fact]
        public void ItemCostsAreRefusedUntilEnoughItemsAreHeld()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // The key 1 item, held in a local so the counts can be added directly.
            ItemInfo feather = Singleton<ItemManager>.Instance.AllItemDic[1];  // fashion costs are paid in item 1

            // Never held: refused, not a crash.
            Assert.False(RewardHelper.IsCostAvailable(UsedItemType.Fashion, 5));
            // Five added, then a cost of five is accepted and taken in the same call: the count
            // falls from 5 to 0.
            hero.AddNewItem(feather, 5);
            // A true result here also spends the cost, as the count of 0 on the next line shows.
            Assert.True(RewardHelper.IsCostAvailable(UsedItemType.Fashion, 5));
            Assert.Equal(0, Singleton<ItemManager>.Instance.GetItemNumById(1));
            // Used up: refused again.
            Assert.False(RewardHelper.IsCostAvailable(UsedItemType.Fashion, 1));

            // Three added to the empty stock, two used, leaving 1, which the save and reload must
            // keep.
            hero.AddNewItem(feather, 3);
            Singleton<ItemManager>.Instance.UseItem(1, 2);
            ItemGame.Flush();
            // Reload reads the item counts from the flushed save.
            hero.LoadItemData();
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetItemNumById(1));
        }
    }
}

namespace Tests
{
    /// <summary>J18: jewels socketed into worn equipment, merged three into one, and jewel boxes.</summary>
    public class JewelTests
    {
        /// <summary>
        /// Fetched from the singleton on every access, so it always reflects the current manager.
        /// </summary>
        static JewelManager Jewels => Singleton<JewelManager>.Instance;

        /// <summary>
        /// Picks the common jewel of the level with the lowest id; First throws when the table has
        /// no such jewel.
        /// </summary>
        static JewelBaseInfo Common(int level)
        {
            return Jewels.AllJewelList.Values.Where(j => j.ThisJewelType == JewelType.Common && j.Level == level)
                .OrderBy(j => (int)j.Id).First();
        }

        /// <summary>
        /// A jewel set into a worn piece leaves the bag and is saved; taking the piece off returns
        /// it.
        /// </summary>
        [Fact]
        public void AJewelGoesIntoAWornPieceAndBackToTheBagWhenThePieceComesOff()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            JewelBaseInfo jewel = Common(1);
            // Two in the bag, so one can be socketed and one left.
            Jewels.GainNewJewel(jewel, 2);

            // Nothing worn at the ring: refused, the bag unchanged.
            Assert.False(Jewels.EquipJewel(EquipPos.Ring, jewel, 1));
            // The refusal leaves the count at 2, so nothing was taken before the check.
            Assert.Equal(2, (int)Jewels.JewelsBag[jewel.Id]);

            EquipInfo weapon = Singleton<EquipManager>.Instance.CreateEquip(1, EquipColor.White, false, EquipPos.Weapon);
            // Added to the bag with false and then worn, so the weapon position has a piece with
            // sockets.
            hero.AddNewEquipToBag(weapon, false);
            weapon.OnEquiped();
            // Socket 1 exists only when the piece has at least one socket.
            Assert.True(weapon.JewelNum >= 1);
            // Socket index 1 at the weapon position; the call returns true when the jewel is
            // placed.
            Assert.True(Jewels.EquipJewel(EquipPos.Weapon, jewel, 1));
            Assert.Same(jewel, Jewels.EquipJewelDic[EquipPos.Weapon][1]);
            // Bag count falls from 2 to 1 and the equipped count rises to 1, so each jewel is in
            // one of the two tables.
            Assert.Equal(1, (int)Jewels.JewelsBag[jewel.Id]);
            Assert.Equal(1, (int)Jewels.EquipedJewelList[jewel.Id]);
            // Socketing gives the weapon position some non-empty attribute.
            Assert.True(Jewels.GetJewelPosAttribute(EquipPos.Weapon).GetNonEmptyAttriList().Count > 0);

            ItemGame.Flush();
            // The bag is saved as a JSON object keyed by the jewel id as text, holding the count
            // of 1.
            Assert.Equal(1, (int)LocalSaveDataManager.Instance.LoadHeroData<LitJson.JsonData>("JewelBag")[((int)jewel.Id).ToString()]);
            // The socket save is a list of rows per position, whose JewelIDs field is a JSON
            // string keyed by socket number.
            EquipJewelSaveData saved = LocalSaveDataManager.Instance.LoadHeroDataList<EquipJewelSaveData>("JewelEquiped").Find(d => d.EquipPos == "Weapon");
            Assert.Equal((int)jewel.Id, (int)JsonHelper.Deserialize<LitJson.JsonData>(saved.JewelIDs)["1"]);

            // Taking the piece off empties its sockets: the bag is back to 2, the equipped count
            // to 0, and no record is left.
            weapon.OnGetOff();
            Assert.Equal(2, (int)Jewels.JewelsBag[jewel.Id]);
            Assert.Equal(0, (int)Jewels.EquipedJewelList[jewel.Id]);
            Assert.Empty(Jewels.EquipedJewelRecords);
        }

        /// <summary>
        /// Three identical jewels merge into one of the next level, paid with gold equal to the
        /// jewel's price.
        /// </summary>
        [Fact]
        public void ThreeJewelsMergeIntoOneOfTheNextLevelForGold()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            JewelBaseInfo jewel = Common(1);
            // Only two are held, so adding to the melt list is refused and the list stays empty.
            Jewels.GainNewJewel(jewel, 2);
            Jewels.AddJewelToMeltList(jewel);
            Assert.Empty(Jewels.MeltJewelList);  // two are not enough

            // The third one lets the list take all three, so its count is 3.
            Jewels.GainNewJewel(jewel, 1);
            Jewels.AddJewelToMeltList(jewel);
            Assert.Equal(3, Jewels.MeltJewelList.Count);
            // One gold short of the jewel's price, so the merge is refused and all three stay in
            // the bag.
            hero.Gold = (int)jewel.Price - 1;
            Jewels.JewelLevelUp();
            Assert.Equal(3, (int)Jewels.JewelsBag[jewel.Id]);  // no gold, nothing spent

            // Exactly the price: the gold falls to 0, the three are used up, and one jewel of the
            // next id is gained.
            hero.Gold = (int)jewel.Price;
            Jewels.JewelLevelUp();
            Assert.Equal(0f, (float)hero.Gold);
            Assert.Equal(0, (int)Jewels.JewelsBag[jewel.Id]);
            // The next level of the kind is read as the current id plus one.
            Assert.Equal(1, (int)Jewels.JewelsBag[jewel.Id + 1]);
            Assert.Empty(Jewels.MeltJewelList);

            // The top level of a kind merges no further.
            JewelBaseInfo top = Jewels.AllJewelList.Values.Where(j => j.JewelEffectlType == jewel.JewelEffectlType).OrderBy(j => (int)j.Level).Last();
            Jewels.GainNewJewel(top, 3);
            Jewels.AddJewelToMeltList(top);
            Assert.Empty(Jewels.MeltJewelList);
        }

        /// <summary>
        /// Using a jewel box from the bag draws its jewels from its drop group.
        /// </summary>
        [Fact]
        public void AJewelBoxFromTheBagGivesItsDrawsOfJewels()
        {
            ItemGame.Load();
            LocalData config = MonoSingleton<LocalData>.Instance;
            JewelBaseInfo jewel = Common(1);
            // An item row of type JewelBox with id 9101, added to the live config.
            config.ItemDataList.Add(new ItemData { ID = 9101, Name = "box", ItemType = "JewelBox", FromType = "InCommonStage" });
            // One box row for a Warrior at hero level 1: three jewels drawn from group 91.
            config.JewelBoxDataList.Add(new JewelBoxData { HeroType = "Warrior", UpgradeLevel = 0, HeroLevel = 1, JewelNum = 3, JewelGroupId = 91, BoxType = "Rare" });
            // Group 91 holds one entry at chance 1, so each draw gives one of this jewel.
            config.JewelBoxDropData.Add(new JewelDropData { GroupId = 91, Type = "Jewel", RealId = jewel.Id, RewardNum = 1, ChanceInGroup = 1 });
            // Both managers are rebuilt after the rows are added, so the box and its drops are
            // known.
            Singleton<ItemManager>.Instance.InitLocalData();
            Singleton<JewelDropManager>.Instance.InitLocalData();
            // A Warrior, to match the box row's hero type.
            HeroInfo hero = TestGame.NewHero(HeroType.Warrior);
            ItemInfo box = Singleton<ItemManager>.Instance.GetItemInfoByID(9101);
            hero.AddNewItem(box, 2);

            // One box used: the box count falls from 2 to 1, and three draws of one jewel each
            // make 3 in the jewel bag.
            Singleton<ItemManager>.Instance.UseItem(box, 1);
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetItemNumById(9101));
            Assert.Equal(3, (int)Jewels.JewelsBag[jewel.Id]);
        }
    }
}

namespace Tests
{
    /// <summary>J19: runes (gained, levelled with fragments, slotted) and the rune draw store.</summary>
    public class GeniusTests
    {
        /// <summary>
        /// Fetched from the singleton on every access.
        /// </summary>
        static GeniusStoreManager Store => Singleton<GeniusStoreManager>.Instance;

        /// <summary>
        /// A gold draw runs only after a successful server handshake; the eleventh single draw
        /// gives a whole rune.
        /// </summary>
        [Fact]
        public void AGoldDrawRunsAfterTheServerHandshakeAndEveryEleventhGivesARune()
        {
            ItemGame.Load();
            // A hero on the server, because the handshake is a server round trip.
            HeroInfo hero = ItemGame.ServerHero();
            // Set by the handshake's callback, so the test can see whether the draw ran.
            bool drawn = false;

            // A refused handshake draws nothing.
            Store.ShakeHand(btn => { drawn = true; Store.GoldOnce(); }, new UnityEngine.GameObject("btn"));
            // Feeds the manager a failed handshake reply directly; the callback does not run.
            MonoSingleton<ServerManager>.Instance.OnServerMessage("shakeHand", LitJson.JsonMapper.ToObject("{\"isSuccess\":false}"));
            Assert.False(drawn);

            // The real reply, pumped by RunUntil, runs the callback, which makes one draw.
            Assert.True(TestGame.RunUntil(() => drawn && !MonoSingleton<ServerManager>.Instance.IsWaiting), "no shakeHand reply");
            Assert.Equal(1, (int)Store.GoldOnceTimes);
            // The first single draw gives one reward: one fragment of rune 9201.
            CommonRewardData reward = Assert.Single(Store.CurrentRewardList);
            Assert.Equal(CommonRewardType.GeniusFrag, reward.RewardType);
            Assert.Equal(1, (int)hero.GeniusFragList[9201]);
            ItemGame.Flush();
            // The count is written to the save under the store key, read back from its
            // goldOnceTimes field.
            Assert.Equal(1, (int)LocalSaveDataManager.Instance.LoadHeroData<GeniusStoreSaveData>("_GeniusStoreData").goldOnceTimes);

            // The count is set to 10, so the next draw is the eleventh, which gives a rune rather
            // than fragments.
            Store.GoldOnceTimes = 10;
            Store.GoldOnce();
            Assert.Equal(CommonRewardType.Genius, Assert.Single(Store.CurrentRewardList).RewardType);
            Assert.True(hero.ContainsGenius(Store.CurrentRewardList[0].Genius));
            // The count moves from 10 to 11.
            Assert.Equal(11, (int)Store.GoldOnceTimes);
        }

        /// <summary>
        /// The first two ten-draws give the class rune; after that a miss raises the luck weight by
        /// the set delta.
        /// </summary>
        [Fact]
        public void TheFirstTwoTenDrawsGiveTheClassRuneThenMissesRaiseTheLuck()
        {
            ItemGame.Load();
            // The luck weight grows by 100 for each miss, the value checked in the save below.
            MonoSingleton<UniData>.Instance.GoldTenceLuckWeightDelta = 100;
            // A Warrior, whose class rune is expected to be 9202.
            HeroInfo hero = TestGame.NewHero(HeroType.Warrior);

            Store.GoldTence();
            // Ten rewards; exactly one of them is a whole rune, and its id is 9202.
            Assert.Equal(10, Store.CurrentRewardList.Count);
            Assert.Equal(9202, Store.CurrentRewardList.Single(r => r.RewardType == CommonRewardType.Genius).Genius.Id);
            Assert.True(hero.ContainsGenius(Singleton<GeniusManager>.Instance.GetGeniusInfoById(9202)));
            // The other nine give fragments of rune 9201, nine in all.
            Assert.Equal(9, (int)hero.GeniusFragList[9201]);
            Store.GoldTence();  // the class rune again: its fragments
            // Of the expected 25 fragments of 9202, 5 match what a repeat rune gives in the
            // levelling test below.
            Assert.Equal(20 + 5, (int)hero.GeniusFragList[9202]);
            Assert.Equal(2, (int)Store.GoldTenceTimes);

            Store.GoldTence();  // a plain rune: a miss, the luck weight grows
            // The third ten-draw is counted even though it gives no class rune.
            Assert.Equal(3, (int)Store.GoldTenceTimes);
            ItemGame.Flush();
            GeniusStoreSaveData saved = LocalSaveDataManager.Instance.LoadHeroData<GeniusStoreSaveData>("_GeniusStoreData");
            // The save keeps the three ten-draws and one miss's worth of luck weight: 0 + 100 =
            // 100.
            Assert.Equal(3, saved.GoldTenceTimes);
            Assert.Equal(100, saved.GoldTenceLuckWeight);
        }

        /// <summary>
        /// A rune levels up by spending its fragments, a repeat rune becomes fragments, and a rune
        /// sits in one slot at a time.
        /// </summary>
        [Fact]
        public void ARuneLevelsUpWithItsFragmentsAndMovesBetweenSlots()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            GeniusInfo template = Singleton<GeniusManager>.Instance.GetGeniusInfoById(9201);
            // One rune from the template, given through the common reward path.
            RewardHelper.GetReward(new CommonRewardData(CommonRewardType.Genius, template, 1));
            // The hero's own rune, found by id, is the object checked below.
            GeniusInfo rune = hero.GeniusList.Single(g => g.Id == 9201);
            Assert.Equal(1, (int)rune.CurrentLevel);
            // Fragments already held; the gain below brings the total to exactly 19.
            int held = hero.GeniusFragList[9201];

            // Level 2 needs 20 fragments.
            hero.GainGeniusFrag(9201, 19 - held);
            // At 19 of the 20 needed, the level-up is not offered and LevelUp does nothing.
            Assert.False(rune.IsLevelUpAvailable);
            rune.LevelUp();
            Assert.Equal(1, (int)rune.CurrentLevel);
            // One more makes 20, so LevelUp raises the level to 2 and spends the fragments down to
            // 0.
            hero.GainGeniusFrag(9201, 1);
            rune.LevelUp();
            Assert.Equal(2, (int)rune.CurrentLevel);
            Assert.Equal(0, (int)hero.GeniusFragList[9201]);

            // Gaining the same rune again gives its fragments instead.
            RewardHelper.GetReward(new CommonRewardData(CommonRewardType.Genius, template, 1));
            // Still a single rune with this id; the repeat did not add a second copy.
            Assert.Single(hero.GeniusList, g => g.Id == 9201);
            Assert.Equal(5, (int)hero.GeniusFragList[9201]);

            // Slot 1, then slot 2: the second equip empties the first, so the rune ends in slot 2
            // alone.
            hero.EquipGenius(1, rune);
            hero.EquipGenius(2, rune);
            Assert.Null(hero.GeniusSlotInfo[1]);
            Assert.Same(rune, hero.GeniusSlotInfo[2]);

            ItemGame.Flush();
            // The reload rebuilds the slots, the level and the fragment counts from the flushed
            // save.
            hero.LoadGeniusData();
            Assert.Equal(9201, hero.GeniusSlotInfo[2].Id);
            Assert.Equal(2, (int)hero.GeniusSlotInfo[2].CurrentLevel);
            Assert.Equal(5, (int)hero.GeniusFragList[9201]);
            Assert.Equal(0, (int)hero.GeniusFragList[9202]);  // every rune is listed, at 0 when none are held
        }
    }
}

namespace Tests
{
    /// <summary>J20: artifacts, whose attribute levels open with the refine levels of the equipment positions.</summary>
    public class ArtifactTests
    {
        /// <summary>
        /// A cleared dungeon gives its artifact, whose attribute levels open with refine levels and
        /// double after enough clears.
        /// </summary>
        [Fact]
        public void ClearingADungeonGivesItsArtifactAndRefinesActivateItsLevels()
        {
            ItemGame.Load();
            // The shipped tower's artifact: levels 1 and 2 need every position at refine 1.
            ArtifactData row = MonoSingleton<LocalData>.Instance.ArtifactDataList.Single(a => a.DungeonId == 1);
            HeroInfo hero = TestGame.NewHero();
            // The dungeon has been passed once.
            hero.DungeonPassList[1] = 1;
            // The UI manager instance, used to open windows and to find their objects.
            FensaVel.UI.MMUIManager windows = FensaVel.UI.MMUIManager.Instance;

            // None yet: the hero window's artifact button opens nothing.
            windows.OpenWindow("HeroDetailWindow");
            // With no artifact yet, the hero window's button opens no artifact window.
            NGUIClick.Click(windows.AllUIWindowInfo["HeroDetailWindow"].WindowObject.FindDeepChild("btn_artifact").gameObject);
            Assert.False(windows.IsWindowOpen("ArtifactWindow"));

            // Unlocked twice, yet only one artifact is held, so a repeat unlock adds none.
            hero.UnlockArtifact(1);
            hero.UnlockArtifact(1);
            ArtifactInfo relic = Assert.Single(hero.ArtifactList);
            Assert.False(relic.CanActivate);  // nothing refined yet

            // Enough gold that the quick refine is not held back by cost.
            hero.Gold = 1000000;
            hero.QuickRefine();  // every position to refine level 1
            Assert.True(relic.CanActivate);
            Assert.False(relic.CanDouble);  // the dungeon not passed more than 5 times
            // The same button, now with an artifact, opens the window.
            NGUIClick.Click(windows.AllUIWindowInfo["HeroDetailWindow"].WindowObject.FindDeepChild("btn_artifact").gameObject);
            UnityEngine.GameObject window = windows.AllUIWindowInfo["ArtifactWindow"].WindowObject;
            Assert.True(window.activeSelf);
            // The window shows the data row's name, and the necklace label shows the refine step
            // of +1.
            Assert.Equal(row.Name, window.FindDeepChild<UILabel>("label_name").text);
            Assert.Equal("+1", window.FindDeepChild<UILabel>("label_necklace").text);
            // The activate button opens every level whose refine need is met: levels 1 and 2 of
            // four.
            NGUIClick.Click(window.FindDeepChild("btn_activate").gameObject);
            // Sorted by level key, the flags read on, on, off, off.
            Assert.Equal(new[] { true, true, false, false }, relic.ActivateAttriList.OrderBy(p => p.Key).Select(p => p.Value));
            // With those two opened, nothing more can be activated.
            Assert.False(relic.CanActivate);
            // The activated levels show; the ones still locked are greyed.
            Assert.Equal("shenqi_3_1", window.FindDeepChild("attriBonus2").gameObject.FindDeepChild<UISprite>("activeState").spriteName);
            // A locked level's text is drawn in a colour other than white.
            Assert.NotEqual(UnityEngine.Color.white, window.FindDeepChild("attriBonus3").gameObject.FindDeepChild<UILabel>("label_attriDetail").color);
            // The two opened levels give 10 physical attack and 100 HP in total.
            SLAttribute bonus = relic.GetFinalAttribute();
            Assert.Equal(10f, (float)bonus.PhyAttack);
            Assert.Equal(100f, (float)bonus.HP);

            // Six passes, more than five, allow doubling.
            hero.DungeonPassList[1] = 6;
            Assert.True(relic.CanDouble);
            // Activating again doubles the attack from 10 to 20.
            relic.ActivateAttribute();
            Assert.Equal(20f, (float)relic.GetFinalAttribute().PhyAttack);

            ItemGame.Flush();
            // The reload keeps the doubled flag of level 2 and leaves level 3 closed.
            hero.LoadArtifactData();
            ArtifactInfo loaded = Assert.Single(hero.ArtifactList);
            Assert.True(loaded.DoubledAttriList[2]);
            Assert.False(loaded.ActivateAttriList[3]);
        }
    }
}

namespace Tests
{
    /// <summary>J21: fashion bought in the dress store with feathers (item 1) and worn for its bonus.</summary>
    public class FashionTests
    {
        /// <summary>
        /// A fashion bought with feathers is worn through the fashion list's change button and
        /// raises HP by its percent bonus.
        /// </summary>
        [Fact]
        public void AFashionBoughtWithFeathersIsWornForItsPercentBonus()
        {
            ItemGame.Load();
            LocalData config = MonoSingleton<LocalData>.Instance;
            // The shipped helmet rows are removed so that one known row is offered: id 9401 for
            // 30, with the bonus "HP#0.1".
            config.FashionDataList.RemoveAll(f => f.Position == "Helmet");
            config.FashionDataList.Add(new FashionData { FashionId = 9401, Name = "hat", Position = "Helmet", PosId = 1, RewardId = 9401, Price = 30, MatchedType = "", Des = "", BonusAttri = "HP#0.1" });
            // Rebuilt after the config change, so the dress store sees the new row.
            Singleton<FashionManager>.Instance.InitLocalData();
            HeroInfo hero = TestGame.NewHero();
            // The dress store keys its offers by the fashion position's number.
            StoreItemInfo offer = Singleton<DressStoreManager>.Instance.AllDressItemDic[(int)FashionPos.Helmet];
            Assert.Equal(9401, offer.Dress.FasionId);
            Assert.Equal(30, (int)offer.Price);

            // The purchase is refused: the offer stays unsold and the bag stays empty.
            Singleton<DressStoreManager>.Instance.BuyFashion(offer);  // no feathers
            Assert.False(offer.IsSoldOut);
            Assert.Empty(hero.BagFashionList);

            // Exactly 30 feathers, the price, so the purchase spends them down to 0.
            hero.AddNewItem(Singleton<ItemManager>.Instance.AllItemDic[1], 30);
            Singleton<DressStoreManager>.Instance.BuyFashion(offer);
            Assert.True(offer.IsSoldOut);
            Assert.Equal(0, Singleton<ItemManager>.Instance.GetItemNumById(1));
            FashionInfo hat = Assert.Single(hero.BagFashionList);
            ItemGame.Flush();
            // The sold-out flag is written to the save, under the key of the helmet position.
            Assert.True(LocalSaveDataManager.Instance.LoadHeroDataList<NormalStoreItemSaveData>("_FashionStoreList").Find(s => s.ID == (int)FashionPos.Helmet).IsSoldOut);

            // The change button of the fashion list wears it.
            hero.UpdateFinalAttribute();
            // HP before wearing, the base of the percent bonus.
            float hp = hero.FinalAttribute.HP;
            var item = new UnityEngine.GameObject("item").AddComponent<IxdeZo.UI.ChangeFashionItemUI>();
            // The private field is set through reflection, as the list would set it when it builds
            // the item.
            typeof(IxdeZo.UI.ChangeFashionItemUI).GetField("thisFashionInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(item, hat);
            // The private Wear method is the one the change button calls.
            typeof(IxdeZo.UI.ChangeFashionItemUI).GetMethod("Wear", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(item, null);
            // Wearing moves the fashion from the bag onto the body slot.
            Assert.Same(hat, hero.BodyFashionList[FashionPos.Helmet]);
            Assert.Empty(hero.BagFashionList);
            // With the 0.1 bonus, HP becomes the old value times 1.1, checked to two decimal
            // places.
            Assert.Equal(hp * 1.1f, (float)hero.FinalAttribute.HP, 2);  // shown as "+10%"

            ItemGame.Flush();
            // Reloaded from the save, the helmet slot holds fashion 9401.
            hero.LoadFashionData();
            Assert.Equal(9401, hero.BodyFashionList[FashionPos.Helmet].FasionId);
        }

        /// <summary>
        /// A fashion reward on the pet drawing board survives a round trip through its save data,
        /// for both fashion reward types.
        /// </summary>
        [Fact]
        public void AFashionOnThePetDrawingBoardIsKeptByItsSaveData()
        {
            ItemGame.Load();
            TestGame.NewHero();
            // Any shipped fashion serves; the first one's reward id is used.
            int rewardId = Singleton<FashionManager>.Instance.FashionInfoList[0].RewardId;
            foreach (CommonRewardType type in new[] { CommonRewardType.Fashion, CommonRewardType.FashionReward })
            {
                // A board item with id 1 holding the reward, which is then saved.
                var drawn = new PetDrawingItemInfo(new PetDrawingItemData { ID = 1 }) { Reward = RewardHelper.GetCommonReward(type, rewardId, 1) };
                var restored = new PetDrawingItemInfo(new PetDrawingItemData { ID = 1 });
                // A fresh item with the same id loads the saved data.
                restored.LoadSaveData(drawn.GetSaveData());
                // Each reward type is read from its own field: fashion for Fashion and
                // FashionReward for FashionReward.
                Assert.Equal(rewardId, type == CommonRewardType.Fashion ? restored.Reward.fashion.RewardId : restored.Reward.FashionReward.RewardId);
                // The reward's value of 1 is kept as well.
                Assert.Equal(1, (int)restored.Reward.Value);
            }
        }
    }
}

namespace Tests
{
    /// <summary>J22: from the hub, on the shipped pet tables: a pet hatched from its fragments, slotted to fight beside the hero, fed up a level and reborn; the daily free draw, then draws paid in diamonds.</summary>
    public class PetTests
    {
        /// <summary>
        /// Fails unless the screen text contains the given text; the message includes the whole
        /// screen and the collected errors.
        /// </summary>
        static void Sees(Start.GameStart start, string text)
        {
            // Reads the screen once, so the check and the message show the same text.
            string screen = start.Screen();
            Assert.True(screen.Contains(text), "not on the screen: " + text + "\n" + screen + TestGame.Errors);
        }

        /// <summary>
        /// Pets through the hub: summon, slot, feeding, rebirth, and the pet draw.
        /// </summary>
        [Fact]
        public void FromTheHubAPetIsHatchedSlottedFedRebornAndDrawn()
        {
            // Runs the full game start in a new temp directory and hands the play callback the
            // live start.
            StartTests.Play(Directory.CreateTempSubdirectory("pet-test").FullName, start =>
            {
                // Creates a hero through the start's create form before the pet window is used.
                StartTests.CreateHero(start);
                PetManager pets = Singleton<PetManager>.Instance;
                ItemManager items = Singleton<ItemManager>.Instance;
                HeroInfo hero = User.Me.CurHero;
                // Pet 1, the one whose card and name the checks below read.
                PetInfo wolf = pets.AllPetList[1];
                start.Execute("click MenuFixWindow/btn_pet");
                Sees(start, "[PetWindow]");

                // no fragments: the card shows the pet, whose summon is refused
                start.Execute("click PetWindow/petPanel/PetBookItem(Clone)/btn_detail");
                // With no fragments, the star-up is refused and a message appears on screen.
                start.Execute("click PetDetailPopup/btn_starUp");
                Sees(start, "碎片不足");
                start.Execute("click PetDetailPopup/btn_close");

                // the draw, on the store's pet page: free once a day, then diamonds
                hero.Diamond = 0;
                // The draw page opens from the pet window's button.
                start.Execute("click PetWindow/btn_petDrawing");
                Sees(start, "petPage/btn_once/label_price: 免费");
                // The free draw goes through although the diamonds are 0.
                start.Execute("click StoreWindow/petPage/btn_once");
                // Half a second lets the reward popup appear.
                start.Wait(0.5f);
                Sees(start, "[PetDrawingRewardPopup]");
                start.Execute("click PetDrawingRewardPopup/btn_quit");
                // After the free draw the shown price is 20.
                Sees(start, "petPage/btn_once/label_price: 20");
                start.Execute("click StoreWindow/petPage/btn_once");
                Sees(start, "元宝不足");
                start.Execute("click NormalMessagePopup/btn_no");
                Assert.Equal(1, items.GetItemNumById(22));  // a pet coin a draw
                // Exactly the price: the draw spends the diamonds down to 0 and gives a second pet
                // coin.
                hero.Diamond = 20;
                start.Execute("click StoreWindow/petPage/btn_once");
                Assert.Equal(0, (int)hero.Diamond);
                Assert.Equal(2, items.GetItemNumById(22));
                start.Wait(0.5f);
                start.Execute("click PetDrawingRewardPopup/btn_quit");
                start.Execute("click StoreWindow/petPage/btn_back");

                // fragments enough to hatch (the draws may have given some): the card summons, then sends the pet to slot 1
                RewardHelper.GetReward(new CommonRewardData(CommonRewardType.PetFrag, wolf, 10));
                // Leaving and opening the pet window again makes it read the new fragment count.
                start.Execute("click MenuFixWindow/btn_hero");  // away and back: the pet window shows the fragments on opening
                start.Execute("click MenuFixWindow/btn_pet");
                Sees(start, "btn_detail/label_detail: 召唤");
                // The first click summons the pet, which starts at star 1.
                start.Execute("click PetWindow/petPanel/PetBookItem(Clone)/btn_detail");
                Assert.Equal(1, (int)pets.AllPetList[1].CurrentStar);
                // The second click on the same card sends the pet to slot 1.
                start.Execute("click PetWindow/petPanel/PetBookItem(Clone)/btn_detail");
                Sees(start, "equiped/label_sTitle: 霜狼   Lv.1");
                Assert.Contains(wolf, hero.MyPetList);
                // The hero in the role manager has pet 1 in its pets table, so the pet fights
                // beside it.
                Assert.True(Singleton<IxdeZo.Role.RoleManager>.Instance.MyHero().Pets.ContainsKey(1), "the pet does not fight beside the hero");

                // two feeds of 50 exp take it from level 1 (100 exp) to 2
                RewardHelper.GetReward(new CommonRewardData(CommonRewardType.Item, items.GetItemInfoByID(30), 2));
                // Opens the cultivation window, where the feed buttons are.
                start.Execute("click PetWindow/btn_petCultivate");
                start.Execute("click PetCultivateWindow/levelItem/feed1");
                // One feed of 50 is not enough for the 100 that level 2 needs, so the level stays
                // 1.
                Assert.Equal(1, (int)wolf.CurrentLevel);
                start.Execute("click PetCultivateWindow/levelItem/feed1");
                // The second feed makes 100, so the level becomes 2.
                Assert.Equal(2, (int)wolf.CurrentLevel);
                Sees(start, "label_power: 战力: 40");

                // rebirth for a rebirth stone: level 1 again and the feeds back
                if (items.GetItemNumById(45) > 0) items.UseItem(45, items.GetItemNumById(45));  // a draw may have given one
                // Without a stone the rebirth is refused after the confirm.
                start.Execute("click PetCultivateWindow/btn_reborn");
                start.Execute("click PetRebornPopup/btn_confirm");
                Sees(start, "重生石不足");
                // One stone given, so the next rebirth goes through.
                RewardHelper.GetReward(new CommonRewardData(CommonRewardType.Item, items.GetItemInfoByID(45), 1));
                start.Execute("click PetCultivateWindow/btn_reborn");
                // The feed count before the rebirth; it rises by the 2 feeds spent on level 2.
                int feeds = items.GetItemNumById(30);
                start.Execute("click PetRebornPopup/btn_confirm");
                // Back at level 1, with both feeds returned and the one stone used.
                Assert.Equal(1, (int)wolf.CurrentLevel);
                Assert.Equal(feeds + 2, items.GetItemNumById(30));
                Assert.Equal(0, items.GetItemNumById(45));
            });
        }
    }
}

namespace Tests
{
    /// <summary>J23: the pet activity page on the shipped rows: draws for diamonds (refused without), score and its chests, and the server's score rank.</summary>
    public class PetActivityTests
    {
        /// <summary>
        /// Fetched from the singleton on every access.
        /// </summary>
        static PetActivityManager Activity => Singleton<PetActivityManager>.Instance;

        /// <summary>
        /// The pet activity page: diamond draws add score, the score opens chests, and the server
        /// ranks the score.
        /// </summary>
        [Fact]
        public void ThePageDrawsForDiamondsAddsScoreOpensAChestAndTheServerRanksIt()
        {
            ItemGame.Load();
            // A hero on the server, because each draw and the rank are server calls.
            HeroInfo hero = ItemGame.ServerHero();
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            // EDActivityPopup puts the page of btn_petActivity in its right side
            UnityEngine.GameObject page = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(FensaVel.ResourcesGetHelper.GetResource("Activity/SecondPages/page_petActivity"));
            // Parented under UIRoot so the page is in the live UI tree.
            page.transform.parent = UnityEngine.GameObject.Find("UIRoot").transform;
            // The page's script, refreshed before the labels are read.
            var ui = page.GetComponent<IxdeZo.UI.PetActivityPageUI>();
            ui.RefreshUI();
            // A local helper that finds a label by name anywhere under the page.
            UILabel Label(string name) => FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(page, name);
            // A local helper that clicks a child of the page and waits for the server to stop
            // waiting.
            void Click(string name)
            {
                NGUIClick.Click(FensaVel.UI.MMUIHelper.FindDeepChild(page, name).gameObject);
                Assert.True(TestGame.RunUntil(() => !server.IsWaiting), "no reply");  // the shakeHand, then recordPetActivity
            }
            // The shown single-draw price of 30 and a score of 0.
            Assert.Equal("30", Label("label_oncePrice").text);
            Assert.Equal("0", Label("label_score").text);

            // One diamond short of the price of 30: nothing is spent and no score is added.
            hero.Diamond = 29;
            Click("btn_once");
            Assert.Equal(0, (int)Activity.AllScore);
            Assert.Equal(29, (int)hero.Diamond);

            // Exactly 30: spent to 0, score 1, and one of item 32 gained.
            hero.Diamond = 30;
            Click("btn_once");
            Assert.Equal(0, (int)hero.Diamond);
            Assert.Equal(1, (int)Activity.AllScore);
            Assert.Equal(1, Singleton<ItemManager>.Instance.GetItemNumById(32));
            // The label shows the new score only after a refresh.
            ui.RefreshUI();
            Assert.Equal("1", Label("label_score").text);

            // the first chest (score 1) opens for its 500 gold
            float gold = hero.Gold;
            // Chest 1 needs a score of 1; opening it gives 500 gold and marks it received.
            NGUIClick.Click(page.transform.Find("chests/chest1").gameObject);
            Assert.Equal(gold + 500, (float)hero.Gold);
            Assert.True(Activity.AllPetChestInfo[1].IsReceived);
            // The flushed save holds chest 1 as received.
            ItemGame.Flush();
            Assert.Contains(LocalSaveDataManager.Instance.LoadHeroDataList<EDActivitySaveData>("PetActivityChestData"), c => c.ID == 1 && c.IsReceived);  // not to be opened again after a restart
            // Chest 2 is not yet complete at a score of 1.
            Assert.False(Activity.AllPetChestInfo[2].IsCompleted);

            // The ten-draw costs 270, spent to 0, and adds 10 score: 1 + 10 = 11, which completes
            // chest 2.
            hero.Diamond = 270;
            Click("btn_tence");
            Assert.Equal(0, (int)hero.Diamond);
            Assert.Equal(11, (int)Activity.AllScore);
            Assert.True(Activity.AllPetChestInfo[2].IsCompleted);

            // a minute later the page asks the server again; the popup it sits in is open
            typeof(PetActivityManager).GetField("ActivityPowerRefreshTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Activity, default(DateTime));
            // Opens the popup the page sits in.
            Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("EDActivityPopup");
            // Deactivating and then activating the page runs Unity's disable and enable callbacks
            // again, which start the rank request.
            page.SetActive(false);
            page.SetActive(true);
            // Waits until the rank list holds this hero's row.
            Assert.True(TestGame.RunUntil(() => Activity.PetActivityScoreRank.Exists(r => r.HeroUUID == hero.HeroUUID)), "no getPetActivityRank reply");
            PetActivityRankInfo mine = Activity.PetActivityScoreRank.Find(r => r.HeroUUID == hero.HeroUUID);
            // The rank row carries the score of 11 and the same rank the manager holds.
            Assert.Equal(11, mine.Score);
            Assert.Equal(Activity.MyRank, mine.Rank);
            Assert.True(Activity.MyRank >= 1);
            // The rank number sits inside NGUI colour markup on the rank label.
            Assert.Equal("第[6DF144FF]" + Activity.MyRank + "[-]名", FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(page.transform.Find("myRankBg").gameObject, "label_rank").text);
            // Some rank row on the page shows this hero's name.
            Assert.Contains(page.GetComponentsInChildren<PetActivityRankUI>(), row => FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(row.gameObject, "label_name").text == hero.UserHeroName);
        }
    }
}

namespace Tests
{
    /// <summary>J24: the mystery store (bought with its currency, restocked by the server) and buying gold with diamonds.</summary>
    public class StoreTests
    {
        /// <summary>
        /// Fetched from the singleton on every access.
        /// </summary>
        static StoreManager Store => Singleton<StoreManager>.Instance;

        /// <summary>
        /// The mystery store: an offer is paid in its currency, marked sold out and saved, and a
        /// server push restocks it.
        /// </summary>
        [Fact]
        public void AMysteryStoreItemIsPaidForSoldOutSavedAndRestockedOnTheServerPush()
        {
            ItemGame.Load();
            HeroInfo hero = TestGame.NewHero();
            // The store holds six offers.
            Assert.Equal(6, Store.AllStoreItemInfo.Count);
            // The first equipment offer with a price, so the bag count shows the purchase.
            StoreItemInfo item = Store.AllStoreItemInfo.Values.First(i => i.RewardType == CommonRewardType.Equip && i.Price > 0);
            hero.Diamond = 0;
            hero.Gold = 0;
            // The bag size before the purchase.
            int bag = hero.BagEquipList.Count;

            // The purchase button: the item's price in its currency, then the store hands it over.
            Assert.False(RewardHelper.IsCostAvailable(item.ThisUsedItemType, item.Price, "黑店购买", IxviVexDataLog.ConsumeChangeType.BlackStorePurchase));
            // Exactly the price in the offer's own currency, the other balance left at 0.
            if (item.ThisUsedItemType == UsedItemType.Diamond) hero.Diamond = item.Price; else hero.Gold = (int)item.Price;
            // The accepted check takes the price, as in the item-cost test, so both balances read
            // 0 after the purchase.
            Assert.True(RewardHelper.IsCostAvailable(item.ThisUsedItemType, item.Price, "黑店购买", IxviVexDataLog.ConsumeChangeType.BlackStorePurchase));
            // Hands the piece over and marks the offer sold out.
            Store.PurchaseItem(item);
            Assert.Equal(0, (int)hero.Diamond);
            Assert.Equal(0f, (float)hero.Gold);
            Assert.True(item.IsSoldOut);
            Assert.Equal(bag + 1, hero.BagEquipList.Count);
            // The sold-out offer gives nothing, so the bag count stays the same.
            Store.PurchaseItem(item);  // sold out: nothing more
            Assert.Equal(bag + 1, hero.BagEquipList.Count);

            // Saved and reloaded, the offer is still sold out.
            ItemGame.Flush();
            Store.LoadCommonSotreData();
            Assert.True(Store.AllStoreItemInfo[item.ID].IsSoldOut);

            // The push restocks the store: six offers, none of them sold out.
            MonoSingleton<ServerManager>.Instance.OnServerMessage("needRefreshStore", LitJson.JsonMapper.ToObject("{}"));
            Assert.Equal(6, Store.AllStoreItemInfo.Count);
            Assert.DoesNotContain(Store.AllStoreItemInfo.Values, i => i.IsSoldOut);
        }

        /// <summary>
        /// Gold is bought with diamonds at a rising price, up to a daily limit from the privilege
        /// table.
        /// </summary>
        [Fact]
        public void GoldIsBoughtWithDiamondsUpToTheDailyLimit()
        {
            ItemGame.Load();
            LocalData config = MonoSingleton<LocalData>.Instance;
            // The privilege row with id 0 is replaced so that two gold buys are allowed each day.
            config.PrivilegeDataList.RemoveAll(p => p.ID == 0);
            config.PrivilegeDataList.Add(new PrivilegeData { ID = 0, PurchaseGoldTime = 2 });
            // Rebuilt so the new row applies.
            Singleton<PrivilegeManager>.Instance.InitLocalData();
            CommonData common = Singleton<CommonData>.Instance;
            // Prices by purchase number: the first buy costs 10 and the second 20.
            common.PurchaseTimesPriceList.RemoveAll(p => p.PurchaseType == PurchaseTimesType.PurchaseGold);
            common.PurchaseTimesPriceList.Add(new TimesPriceInfo(new RefreshTimesPriceData { PurchaseType = "PurchaseGold", PurchaseTime = 0, Price = 10 }));
            common.PurchaseTimesPriceList.Add(new TimesPriceInfo(new RefreshTimesPriceData { PurchaseType = "PurchaseGold", PurchaseTime = 1, Price = 20 }));
            HeroInfo hero = TestGame.NewHero();
            PurchaseGoldManager buy = Singleton<PurchaseGoldManager>.Instance;
            DailyDataManager daily = Singleton<DailyDataManager>.Instance;
            hero.Gold = 0;
            // The gold one buy gives, which must be above 0.
            float once = buy.RewardGoldOnce;
            Assert.True(once > 0);

            // Nine diamonds, one short of 10: no gold is given and no buy is counted.
            hero.Diamond = 9;
            buy.BuyOnce();
            Assert.Equal(0f, (float)hero.Gold);
            Assert.Equal(0, (int)daily.PurchaseGoldTime_Num);

            // 100 diamonds, minus 10, leave 90, with one buy counted and the next price at 20.
            hero.Diamond = 100;
            buy.BuyOnce();
            Assert.Equal(90, (int)hero.Diamond);
            Assert.Equal(once, (float)hero.Gold);
            Assert.Equal(1, (int)daily.PurchaseGoldTime_Num);
            Assert.Equal(20, (int)buy.BuyOncePrice);

            // Five buys would go past the one left today, so nothing is spent.
            buy.BuyFive();  // one purchase left today
            Assert.Equal(90, (int)hero.Diamond);
            // The second buy costs 20: 90 - 20 = 70.
            buy.BuyOnce();
            Assert.Equal(70, (int)hero.Diamond);
            // The third buy is past the limit of 2, so the diamonds stay at 70.
            buy.BuyOnce();  // limit reached
            Assert.Equal(70, (int)hero.Diamond);
            Assert.Equal(2, (int)daily.PurchaseGoldTime_Num);
        }

        /// <summary>
        /// A world store item sells for courage up to its daily limit, and the daily refresh resets
        /// it.
        /// </summary>
        [Fact]
        public void AWorldStoreItemSellsForCourageUpToItsLimitUntilTheDailyReset()
        {
            ItemGame.Load();
            WorldStoreManager world = Singleton<WorldStoreManager>.Instance;
            HeroInfo hero = TestGame.NewHero();
            WorldBossManager boss = Singleton<WorldBossManager>.Instance;
            WorldStoreItemInfo item = world.AllWorldStoreInfo[1];   // shipped: 2 of item 1 for 50 courage, twice a day

            // Sixty courage: one buy costs 50 and leaves 10, and gives 2 of item 1.
            boss.MyCourageEssenceNumber = 60;
            world.PurchaseItem(item);
            Assert.Equal(10, (int)boss.MyCourageEssenceNumber);
            Assert.Equal(2, Singleton<ItemManager>.Instance.GetItemNumById(1));
            world.PurchaseItem(item);  // 10 of 50
            // The second attempt at 10 courage was refused, so the count stays 1.
            Assert.Equal(1, (int)item.PurchaseTimes);

            // 100 courage: the second buy leaves 50 and reaches the limit, so the item is sold
            // out.
            boss.MyCourageEssenceNumber = 100;
            world.PurchaseItem(item);
            Assert.True(item.IsSoldOut);
            world.PurchaseItem(item);  // the limit of 2
            Assert.Equal(50, (int)boss.MyCourageEssenceNumber);
            // Two buys of 2 each make 4 of item 1.
            Assert.Equal(4, Singleton<ItemManager>.Instance.GetItemNumById(1));

            // Flushed, then the count is cleared by hand so the Load must bring back the saved 2.
            ItemGame.Flush();
            item.PurchaseTimes = 0;
            world.Load();
            Assert.Equal(2, (int)item.PurchaseTimes);

            // The daily refresh push resets the count to 0 and the sold-out flag.
            MonoSingleton<ServerManager>.Instance.OnServerMessage("needRefreshCommonData", LitJson.JsonMapper.ToObject("{}"));
            Assert.Equal(0, (int)item.PurchaseTimes);
            Assert.False(item.IsSoldOut);
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The start in-process with a new hero at the hub, as StartTests drives it; the jobs' windows are then
    /// reached by clicks from MenuFixWindow and CastleWindow.
    /// </summary>
    static class ItemHub
    {
        /// <summary>
        /// Boots the whole game start in-process against the local server, drives it to the hub
        /// with a new hero, runs the callback, and then restores the engine state.
        /// </summary>
        public static void Play(Action<Start.GameStart> play)
        {
            // The port of the local server that the start connects to.
            int port = TestGame.ServerPort;
            // Every test plays the stand-in's one local account, whose four hero slots the tests fill:
            // its heroes are forgotten, so each test starts from the create form.
            foreach (GameServer.Account account in GameServer.Program.World.Accounts.Values)
            {
                // Every account's heroes are cleared, so the start opens on the create form rather
                // than a hero list.
                account.Heroes.Clear();
            }
            // Kept so the finally block can put back the platform that the boot may change.
            UnityEngine.RuntimePlatform platform = UnityEngine.Application.platform;
            TestGame.Reset();
            // The engine loop is reset before the boot and again after the play, so each test
            // starts with an empty loop.
            UnityEngine.EngineLoop.Reset();
            // The start is booted from the repository root, so paths relative to it resolve.
            Directory.SetCurrentDirectory(TestGame.RepoRoot);
            // The start's output goes to a StringWriter rather than the console.
            var start = new Start.GameStart(new StringWriter());
            // Boots against the local server, with a new temp directory for its files.
            start.Boot("127.0.0.1:" + port, Directory.CreateTempSubdirectory("item-test").FullName);
            try
            {
                // Waits up to 20 for the quick login button and the district label; on failure the
                // message shows the screen and the errors.
                Assert.True(start.WaitUntil(() => start.Find("LoginWindow/btn_quickLogin") != null && start.Screen().Contains("1区"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);
                // Quick login leads to the create form, since the account has no heroes.
                start.Execute("click LoginWindow/btn_quickLogin");
                Assert.True(start.WaitUntil(() => start.Find("CreateHeroWindow/btn_createHero") != null, 10), start.Screen() + TestGame.Errors);
                // A name with a random number from 1000 to 9999, since Unity's integer Range
                // excludes its maximum.
                start.Execute("type CreateHeroWindow/inputNickName 物品" + UnityEngine.Random.Range(1000, 10000));
                start.Execute("click CreateHeroWindow/btn_createHero");
                // The hub counts as reached when MenuFixWindow is among the open windows.
                Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("MenuFixWindow"), 20), start.Screen() + TestGame.Errors);
                start.Wait(1);
                // The test's own steps run at the hub.
                play(start);
                // Fails when any logged error contains an exception.
                Assert.True(!TestGame.Errors.ToString().Contains("Exception:"), TestGame.Errors.ToString());
            }
            finally
            {
                // Runs even when the play fails, so the next test starts from an unstarted, reset
                // engine.
                UnityEngine.Application.Quit();
                UnityEngine.EngineLoop.Reset();
                UnityEngine.Application.platform = platform;
                // The started and splash flags are cleared so the next boot goes through the start
                // again.
                GameManager.IsGameStart = false;
                SplashSceneManager.SplashEnd = false;
            }
        }

        /// <summary>A tap on an object that must be on screen.</summary>
        public static void Click(this Start.GameStart start, string path)
        {
            // Fails with the screen and the errors when the path is not on screen, rather than
            // clicking nothing.
            Assert.True(start.Find(path) != null, "not on screen: " + path + "\n" + start.Screen() + TestGame.Errors);
            start.Execute("click " + path);
        }

        /// <summary>The castle, by the guide's button on a new hero or else the menu's.</summary>
        public static void OpenCastle(this Start.GameStart start)
        {
            // A new hero's guide panel shows its own castle button; otherwise the menu's button is
            // used.
            start.Click(start.Find("GuiderPanel/btn_castle") != null ? "GuiderPanel/btn_castle" : "MenuFixWindow/btn_castle");
            // Waits up to 5 for the castle window to open.
            Assert.True(start.WaitUntil(() => start.OpenWindowNames().Contains("CastleWindow"), 5), start.Screen() + TestGame.Errors);
        }
    }

    /// <summary>Each job of this file from the hub through its windows, on the shipped rows.</summary>
    public class ItemWindowTests
    {
        /// <summary>
        /// Like the direct tests' helper, without the null check; the piece goes into the current
        /// hero's bag.
        /// </summary>
        static EquipInfo Piece(EquipPos pos, EquipColor color)
        {
            EquipInfo equip = Singleton<EquipManager>.Instance.CreateEquip(1, color, false, pos);
            User.Me.CurHero.AddNewEquipToBag(equip, true);
            return equip;
        }

        /// <summary>
        /// Equipment through the bag window: wearing, changing, refining, selling, melting and
        /// making.
        /// </summary>
        [Fact]
        public void J17_APieceIsWornFromTheBagRefinedMeltedMadeAndSold()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                EquipInfo first = Piece(EquipPos.Weapon, EquipColor.White);
                EquipInfo second = Piece(EquipPos.Weapon, EquipColor.Green);
                // Opens the bag from the hub menu.
                start.Click("MenuFixWindow/btn_bag");

                // An empty slot offers the bag's pieces; the first is worn, then changed for the other.
                start.Click("BagWindow/EquipInfo/Weapon");
                // The empty weapon slot lists the bag's pieces; the change button wears the first.
                start.Click("ChangeEquipPopup/availableEquipList/btn_change");
                // The worn piece, kept to check that the change swaps it out.
                EquipInfo worn = hero.EquipedList[EquipPos.Weapon];
                Assert.NotNull(worn);
                // From a filled slot, the change goes through the equip detail popup.
                start.Click("BagWindow/EquipInfo/Weapon");
                start.Click("EquipDetailPopup/btn_changeEquip");
                start.Click("ChangeEquipPopup/availableEquipList/btn_change");
                // The weapon slot now holds the other piece, and the first is back in the bag.
                Assert.NotSame(worn, hero.EquipedList[EquipPos.Weapon]);
                Assert.Contains(worn, hero.BagEquipList);

                // Refining: refused without the gold, then one step paid.
                hero.Gold = 0;
                // The refine popup opens from the worn weapon's details.
                start.Click("BagWindow/EquipInfo/Weapon");
                start.Click("EquipDetailPopup/btn_refineEquip");
                start.Click("RefinePopup/btn_refine");
                Assert.Contains("金币不足", start.Screen());
                // With no gold the refine is refused and the weapon stays at level 0, rank 0.
                Assert.Equal(0, hero.PosRefineData[EquipPos.Weapon].CurLevel + hero.PosRefineData[EquipPos.Weapon].CurRank);
                // A thousand gold pays one step: the gold drops and the weapon's refine level
                // becomes 1.
                hero.Gold = 1000;
                start.Click("RefinePopup/btn_refine");
                Assert.True((float)hero.Gold < 1000f);
                Assert.Equal(1, hero.PosRefineData[EquipPos.Weapon].CurLevel);
                // Both popups are closed so the bag window's sell button can be reached.
                start.Click("RefinePopup/btn_close");
                start.Click("EquipDetailPopup/btn_close");

                // Selling: a worn piece is refused, a bag piece pays its price.
                start.Click("BagWindow/btn_sell");
                // In sell mode, the worn weapon is refused and stays worn.
                start.Click("BagWindow/EquipInfo/Weapon");
                Assert.Contains("穿戴中的装备不能出售", start.Screen());
                Assert.NotNull(hero.EquipedList[EquipPos.Weapon]);
                // The bag count and gold before the sale.
                int count = hero.BagEquipList.Count;
                float gold = hero.Gold;
                // Selling the bag's first piece removes it and pays some gold.
                start.Click("BagWindow/equip0/equipIcon");
                Assert.Equal(count - 1, hero.BagEquipList.Count);
                Assert.True((float)hero.Gold > gold);
                start.Click("BagWindow/btn_sell");

                // An item of the bag is sold from its details.
                hero.AddNewItem(Singleton<ItemManager>.Instance.AllItemDic[1], 2);
                // The gold before the item sale.
                gold = hero.Gold;
                // The item tab of the bag shows the item.
                start.Click("BagWindow/btn_item");
                start.Click("BagWindow/item0");
                start.Click("BagItemDetailPopup/btn_sell");
                // One item sold: one left, and the gold rises by the item's sell price.
                start.Click("SellItemPopup/btn_sell");
                Assert.Equal(1, Singleton<ItemManager>.Instance.GetItemNumById(1));
                Assert.Equal(gold + (int)Singleton<ItemManager>.Instance.AllItemDic[1].SellPrice, (float)hero.Gold);
                // The popup is closed and the equipment tab opened again.
                start.Click("SellItemPopup/btn_close");
                start.Click("BagWindow/btn_equip");

                // Melting the bag's pieces gives forge points, which make a new piece.
                Piece(EquipPos.Ring, EquipColor.Blue);
                // Two more bag pieces, so there is something to melt.
                Piece(EquipPos.Boots, EquipColor.White);
                // The forge points before melting.
                int melt = hero.MeltValue;
                start.Click("BagWindow/btn_melt");
                // The melt runs from the melt window.
                start.Click("MeltWindow/btn_startMelt");
                start.Click("NormalMessagePopup/btn_no");   // new pieces: asked to wear them first; no melts anyway
                // The melt raised the forge points.
                Assert.True((int)hero.MeltValue > melt);
                // Ten thousand forge points, so the make step is not held back by points.
                hero.MeltValue = 10000;
                start.Click("MeltWindow/btn_make");
                count = hero.BagEquipList.Count;
                // Making the first offer adds one piece to the bag and spends forge points.
                start.Click("MeltWindow/makeEquip1/btn_startMake");
                Assert.Equal(count + 1, hero.BagEquipList.Count);
                Assert.True((int)hero.MeltValue < 10000);
                // The back button returns to the bag window.
                start.Click("MeltWindow/btn_back");
                Assert.Contains("[BagWindow]", start.Screen());
            });
        }

        /// <summary>
        /// Jewels through the bag: one socketed into a worn piece, then three merged for gold.
        /// </summary>
        [Fact]
        public void J18_AJewelIsSetIntoAWornPieceAndThreeAreMerged()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                JewelManager jewels = Singleton<JewelManager>.Instance;
                // A worn weapon, so its sockets can be used.
                Piece(EquipPos.Weapon, EquipColor.White).OnEquiped();
                // Four of jewel 101: one to socket and three to merge.
                jewels.GainNewJewel(jewels.AllJewelList[101], 4);
                start.Click("MenuFixWindow/btn_bag");

                // The worn piece's socket takes a jewel from the bag.
                start.Click("BagWindow/EquipInfo/Weapon");
                // The jewel popup opens from the worn weapon's details.
                start.Click("EquipDetailPopup/btn_jewel");
                start.Click("JewelEquipDetailPopup/socket1");
                start.Click("ChooseJewelPopup/contentPanel/btn_choose");
                // Socket 1 holds jewel 101 and the bag count falls from 4 to 3.
                Assert.Equal(101, (int)jewels.EquipJewelDic[EquipPos.Weapon][1].Id);
                Assert.Equal(3, (int)jewels.JewelsBag[101]);
                // The popup is closed so the bag's jewel tab can be reached.
                start.Click("JewelEquipDetailPopup/btn_close");

                // Three merge into one of the next level for gold; without the gold it is refused.
                start.Click("BagWindow/btn_jewel");
                // The first jewel of the bag's jewel tab opens its details.
                start.Click("BagWindow/bagJewel0");
                start.Click("JewelDetailPopup/btn_jewel");
                // The jewel is chosen for the merge.
                start.Click("JewelGeneratePopup/bagJewel0");
                // With no gold the merge is refused and the three stay.
                hero.Gold = 0;
                start.Click("JewelGeneratePopup/btn_generate");
                Assert.Contains("金币不足", start.Screen());
                Assert.Equal(3, (int)jewels.JewelsBag[101]);
                // A thousand gold: the three become one of jewel 102 and the gold falls by jewel
                // 101's price.
                hero.Gold = 1000;
                start.Click("JewelGeneratePopup/btn_generate");
                Assert.Equal(0, (int)jewels.JewelsBag[101]);
                Assert.Equal(1, (int)jewels.JewelsBag[102]);
                Assert.Equal(1000 - (int)jewels.AllJewelList[101].Price, (int)(float)hero.Gold);
                // Fewer than three: refused.
                start.Click("JewelGeneratePopup/bagJewel0");
                // With none of jewel 101 left the merge is refused with a message.
                Assert.Contains("合成需要3个相同宝石", start.Screen());
            });
        }

        /// <summary>
        /// Runes through the castle: the draw store, a slot, and a level-up.
        /// </summary>
        [Fact]
        public void J19_ARuneIsDrawnLevelledAndSlotted()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                hero.CurMaxStage = 20;   // the first rune slot opens at stage 20
                Singleton<FensaVel.Guider.GuiderManager>.Instance.UnlockedModuleList.Add(FensaVel.Guider.ModuleEnum.Genius);   // its castle lock opens, as a clear of stage 3 would
                // Opens the castle, then the rune window, then its draw store.
                start.OpenCastle();
                start.Click("CastleWindow/btn_genius");
                start.Click("GeniusWindow/btn_getGenius");

                // The single draw costs diamonds: refused without them.
                hero.Diamond = 0;
                // With no diamonds the single draw is refused and the draw count stays 0.
                start.Click("StoreWindow/geniusPage/btn_goldOnce");
                Assert.True(start.WaitUntil(() => start.Screen().Contains("元宝不足"), 5), start.Screen());
                // The refusal message is dismissed by its no button.
                start.Execute("click NormalMessagePopup/btn_no");
                Assert.Equal(0, (int)Singleton<GeniusStoreManager>.Instance.GoldOnceTimes);

                // The first ten draw is free and gives the class rune and fragments of another.
                start.Click("StoreWindow/geniusPage/btn_goldTence");
                // Waits for the ten-draw's rune to reach the hero's list.
                Assert.True(start.WaitUntil(() => hero.GeniusList.Count > 0, 5), start.Screen() + TestGame.Errors);
                // The first rune held, checked in its slot below.
                GeniusInfo rune = hero.GeniusList[0];
                // A thousand diamonds: the single draw spends the price from the common data.
                hero.Diamond = 1000;
                start.Click("StoreWindow/geniusPage/btn_goldOnce");
                Assert.True(start.WaitUntil(() => (int)hero.Diamond == 1000 - (int)Singleton<CommonData>.Instance.GoldOncePrice, 5), start.Screen() + TestGame.Errors);

                // Slotted from the rune window, then levelled with its fragments.
                start.Click("StoreWindow/geniusPage/btn_back");   // back to the rune window it came from
                // Slot 1's select button opens the list of runes to choose.
                start.Click("GeniusWindow/slot1/btn_selectGenius");
                start.Click("ChooseGeniusPopup/contentPanel/btn_choose");
                // The chosen rune is now in slot 1.
                Assert.Same(rune, hero.GeniusSlotInfo[1]);
                // The level before the upgrade.
                int level = rune.CurrentLevel;
                start.Click("GeniusWindow/slot1/btn_upgrade");
                // Without fragments the upgrade is refused.
                Assert.Contains("符文碎片不足", start.Screen());
                // Exactly the fragments the next level needs, so the second upgrade raises the
                // level by one.
                hero.GainGeniusFrag(rune.Id, rune.unlockNextLevelHonour);
                start.Click("GeniusWindow/slot1/btn_upgrade");
                Assert.Equal(level + 1, (int)rune.CurrentLevel);
            });
        }

        /// <summary>
        /// Fashion through the castle's dress store, then worn from the bag.
        /// </summary>
        [Fact]
        public void J21_AFashionIsBoughtInTheDressStoreAndWorn()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                ItemInfo feather = Singleton<ItemManager>.Instance.AllItemDic[1];   // the dress store's currency
                start.OpenCastle();
                // The store opens from the castle, then the dress tab.
                start.Click("CastleWindow/btn_store");
                start.Click("StoreWindow/btn_dress");
                // The offer under key 1, bought from the dress page.
                StoreItemInfo offer = Singleton<DressStoreManager>.Instance.AllDressItemDic[1];

                // With no feathers the purchase is refused: the offer stays unsold and the bag
                // empty.
                start.Click("StoreWindow/dressPage/btn_purchase");
                Assert.False(offer.IsSoldOut);
                Assert.Empty(hero.BagFashionList);
                // Exactly the price in feathers, spent to 0 by the purchase.
                hero.AddNewItem(feather, offer.Price);
                start.Click("StoreWindow/dressPage/btn_purchase");
                Assert.True(offer.IsSoldOut);
                Assert.Equal(0, Singleton<ItemManager>.Instance.GetItemNumById(1));
                // One fashion in the bag, which is worn next.
                FashionInfo bought = Assert.Single(hero.BagFashionList);

                // Worn from the bag's fashion slot of its position.
                start.Click("MenuFixWindow/btn_bag");
                // The bag's fashion slot is found by the fashion's position name.
                start.Click("BagWindow/FashionInfo/" + bought.FaPosition);
                start.Click("ChangeFashionPopup/availableFashionList/btn_change");
                // The slot of that position now wears the bought fashion.
                Assert.Equal(bought.FasionId, hero.BodyFashionList[bought.FaPosition].FasionId);
            });
        }

        /// <summary>
        /// The mystery, world and guild stores through the castle: each refuses an empty balance,
        /// then takes its price.
        /// </summary>
        [Fact]
        public void J24_AnItemIsBoughtInTheMysteryStoreForItsPrice()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                start.OpenCastle();
                start.Click("CastleWindow/btn_store");
                // The offer with the lowest id; the bag check below expects it to be a piece of
                // equipment.
                StoreItemInfo offer = Singleton<StoreManager>.Instance.AllStoreItemInfo.Values.OrderBy(i => i.ID).First();
                // The bag count before the purchase.
                int bag = hero.BagEquipList.Count;

                // Without the currency the purchase is refused.
                hero.Gold = 0;
                // Both balances are 0, so the purchase is refused whatever currency the offer
                // uses.
                hero.Diamond = 0;
                start.Click("StoreWindow/storePage/btn_purchase");
                Assert.False(offer.IsSoldOut);
                // The refusal text checked is the one for the offer's currency.
                Assert.Contains(offer.ThisUsedItemType == UsedItemType.Diamond ? "元宝不足" : "金币不足", start.Screen());
                start.Execute("click NormalMessagePopup/btn_no");

                // A thousand of both currencies, so either price is paid.
                hero.Gold = 1000;
                hero.Diamond = 1000;
                start.Click("StoreWindow/storePage/btn_purchase");
                // On failure, the message lists every offer's key, id and sold-out flag.
                Assert.True(offer.IsSoldOut, start.Screen() + string.Join(",", Singleton<StoreManager>.Instance.AllStoreItemInfo.Select(p => p.Key + ":" + p.Value.ID + ":" + p.Value.IsSoldOut)));
                // The offer's currency falls from 1000 by the price, and one piece is added to the
                // bag.
                Assert.Equal(1000 - (int)offer.Price, offer.ThisUsedItemType == UsedItemType.Diamond ? (int)hero.Diamond : (int)(float)hero.Gold);
                Assert.Equal(bag + 1, hero.BagEquipList.Count);

                // The world store sells for courage, the guild store for guild coins: refused without, then paid.
                WorldBossManager boss = Singleton<WorldBossManager>.Instance;
                // The world store's item 1, priced in courage.
                WorldStoreItemInfo worldItem = Singleton<WorldStoreManager>.Instance.AllWorldStoreInfo[1];
                start.Click("StoreWindow/btn_worldStore");
                // With no courage the purchase is refused and the count stays 0.
                start.Click("StoreWindow/worldStorePage/btn_purchase");
                Assert.Equal(0, (int)worldItem.PurchaseTimes);
                // A hundred courage: one buy, the courage falls by the item's price.
                boss.MyCourageEssenceNumber = 100;
                start.Click("StoreWindow/worldStorePage/btn_purchase");
                Assert.Equal(1, (int)worldItem.PurchaseTimes);
                Assert.Equal(100 - (int)worldItem.Price, (int)boss.MyCourageEssenceNumber);

                GuildDataManager guild = Singleton<GuildDataManager>.Instance;
                // The guild store's item 1, priced in guild coins.
                GuildStoreItemInfo guildItem = Singleton<GuildStoreManager>.Instance.AllGuildStoreInfo[1];
                start.Click("StoreWindow/btn_consortia");
                // With no coins the purchase is refused and the count stays 0.
                start.Click("StoreWindow/guildStorePage/btn_purchase");
                Assert.Equal(0, (int)guildItem.PurchaseTimes);
                // A hundred coins: one buy, the coins fall by the item's price.
                guild.MyGuildGoldNumber = 100;
                start.Click("StoreWindow/guildStorePage/btn_purchase");
                Assert.Equal(1, (int)guildItem.PurchaseTimes);
                Assert.Equal(100 - (int)guildItem.Price, (int)guild.MyGuildGoldNumber);
            });
        }

        /// <summary>
        /// Extra arena fights and tower sweeps are bought for diamonds through the purchase popup.
        /// </summary>
        [Fact]
        public void MoreArenaFightsAndTowerSweepsAreBoughtForTheirPrice()
        {
            ItemHub.Play(start =>
            {
                HeroInfo hero = User.Me.CurHero;
                DailyDataManager daily = Singleton<DailyDataManager>.Instance;
                // the arena's and the tower's castle locks open, as clears of stages 3 and 2 would
                Singleton<FensaVel.Guider.GuiderManager>.Instance.UnlockedModuleList.AddRange(new[] { FensaVel.Guider.ModuleEnum.PVP, FensaVel.Guider.ModuleEnum.Artifact });
                // Opens the castle and then the arena, waiting for its add button.
                start.OpenCastle();
                start.Click("CastleWindow/btn_pvp");
                Assert.True(start.WaitUntil(() => start.Find("PvpWindow/btn_addTimes") != null, 5), start.Screen() + TestGame.Errors);
                // Fights left before any purchase.
                int fights = daily.LeftPvpRushTime;

                // The arena's "+": the price shown, refused without the diamonds, then paid.
                hero.Diamond = 0;
                // The add button shows a price of 20.
                start.Click("PvpWindow/btn_addTimes");
                Assert.Equal("20", start.Find("NormalPurchasePopup/label_price").GetComponent<UILabel>().text);
                // With no diamonds the purchase is refused and the fights stay the same.
                start.Click("NormalPurchasePopup/btn_yes");
                Assert.Contains("元宝不足", start.Screen());
                Assert.Equal(fights, (int)daily.LeftPvpRushTime);
                start.Execute("click NormalMessagePopup/btn_no");
                // A hundred diamonds: the buy adds 5 fights and leaves 80.
                hero.Diamond = 100;
                start.Click("NormalPurchasePopup/btn_yes");
                Assert.Equal(fights + 5, (int)daily.LeftPvpRushTime);
                Assert.Equal(80, (int)hero.Diamond);

                // The tower's "+": one more sweep for its price.
                start.Click("PvpWindow/btn_back");
                // The tower opens from the castle after the arena is left.
                start.Click("CastleWindow/btn_dungeon");
                // Sweeps left before any purchase.
                int sweeps = daily.LeftDungeonStageRushTime;
                // The tower's add button also shows a price of 20.
                start.Click("DungeonWindow/leftTime/add");
                Assert.Equal("20", start.Find("NormalPurchasePopup/label_price").GetComponent<UILabel>().text);
                // The buy adds 1 sweep, and the diamonds fall from 80 to 60.
                start.Click("NormalPurchasePopup/btn_yes");
                Assert.Equal(sweeps + 1, (int)daily.LeftDungeonStageRushTime);
                Assert.Equal(60, (int)hero.Diamond);
            });
        }
    }
}
