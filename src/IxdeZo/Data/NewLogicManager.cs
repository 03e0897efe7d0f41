/*
 * Works out the red dots of the game's windows when they are read, and tells open windows when a
 * group of them may have changed. InitEventListener hooks OnDataEvent to the "Data" and "Stage"
 * channels of MessageManager. Each event key is looked up in EventGroups, and each group it maps
 * to is raised through Cast on NewLogicEvent; windows then re-read the matching properties below.
 * No flag is cached: each property recomputes from the current hero and other managers on every
 * read. The one stored state is guildTaskProgress, which guild task events set and clear. Refresh
 * and UpdateMailLogicData raise groups directly, without an event.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FensaVel.Guider;

namespace IxdeZo.Data
{
    /// <summary>
    /// The red dots ("new" marks) of the windows. Each flag is worked out from the state of the
    /// current hero and the managers when it is read; when something that can change a flag happens
    /// (a "Data" or "Stage" event of MessageManager), NewLogicEvent tells the open windows which
    /// group of marks to redraw ("NewEquipDataChange", "NewSkillLogicDataChange", "NewGuild", ...).
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class NewLogicManager : Singleton<NewLogicManager>
    {
        /// <summary>
        /// Handlers get a group key, not the event key. Every key Cast receives comes from AllKeys,
        /// from an EventGroups value, or is "NewMail", and all of these are in AllKeys.
        /// </summary>
        public delegate void NewLogicEventHandler(string key);

        /// <summary>
        /// Raised only while a current hero exists. With no subscriber, Cast does nothing.
        /// </summary>
        public event NewLogicEventHandler NewLogicEvent;

        /// <summary>
        /// Every group key a window may redraw on.
        /// </summary>
        private static readonly string[] AllKeys =
        {
            "NewEquipDataChange", "NewRefineDataChange", "NewJewel", "NewFashionDataChange", "NewMakeEquipDataChange",
            "NewSkillLogicDataChange", "NewAttriLogicDataChange", "NewUpgrade", "NewArtifactDataChange",
            "NewGeniusLogicDataChange", "NewStoreReward", "NewSignGet", "NewBigMapChest", "NewActivity", "NewTaskGet",
            "NewCard", "NewPrivilege", "NewPet", "NewGuild", "NewWorldBoss", "NewFriend", "NewMail",
        };

        /// <summary>
        /// Which groups an event of the "Data" or "Stage" channel can change.
        /// </summary>
        private static readonly Dictionary<string, string[]> EventGroups = new Dictionary<string, string[]>
        {
            { "GetEquip", new[] { "NewEquipDataChange", "NewJewel" } },
            { "ChangeEquip", new[] { "NewEquipDataChange", "NewJewel", "NewArtifactDataChange" } },
            { "Melt", new[] { "NewEquipDataChange", "NewMakeEquipDataChange" } },
            { "BuildAEquip", new[] { "NewEquipDataChange", "NewMakeEquipDataChange" } },
            { "Refine", new[] { "NewRefineDataChange", "NewArtifactDataChange" } },
            { "OneKeyRefine", new[] { "NewRefineDataChange", "NewArtifactDataChange" } },
            { "QuickRefine", new[] { "NewRefineDataChange", "NewArtifactDataChange" } },
            { "Gold", new[] { "NewRefineDataChange" } },
            { "EquipJewel", new[] { "NewJewel" } },
            { "UnEquipJewel", new[] { "NewJewel" } },
            { "UnloadAllJewel", new[] { "NewJewel" } },
            { "UnloadOneKindJewel", new[] { "NewJewel" } },
            { "UnloadOneEquipJewel", new[] { "NewJewel" } },
            { "JewelChange", new[] { "NewJewel" } },
            { "JewelLevelUp", new[] { "NewJewel" } },
            { "GetFashion", new[] { "NewFashionDataChange" } },
            { "ChangeFashion", new[] { "NewFashionDataChange" } },
            { "GainSkill", new[] { "NewSkillLogicDataChange" } },
            { "EquipSkill", new[] { "NewSkillLogicDataChange" } },
            { "CurrentHonourChange", new[] { "NewSkillLogicDataChange" } },
            { "TotalHonourChange", new[] { "NewSkillLogicDataChange" } },
            { "LevelUp", new[] { "NewAttriLogicDataChange", "NewUpgrade" } },
            { "AddAttri", new[] { "NewAttriLogicDataChange" } },
            { "MinusAttri", new[] { "NewAttriLogicDataChange" } },
            { "ConfirmUnsavedAttri", new[] { "NewAttriLogicDataChange" } },
            { "RecomAddAttri", new[] { "NewAttriLogicDataChange" } },
            { "Reborn_hero", new[] { "NewUpgrade", "NewSkillLogicDataChange", "NewAttriLogicDataChange" } },
            { "Upgrade_hero", new[] { "NewUpgrade", "NewSkillLogicDataChange" } },
            { "ReceiveTask", new[] { "NewTaskGet", "NewUpgrade", "NewActivity" } },
            { "SetTaskValue", new[] { "NewTaskGet", "NewUpgrade", "NewActivity" } },
            { "ArtifactActivate", new[] { "NewArtifactDataChange" } },
            { "NewArtifact", new[] { "NewArtifactDataChange" } },
            { "GeFragChange", new[] { "NewGeniusLogicDataChange" } },
            { "GainNewGenius", new[] { "NewGeniusLogicDataChange" } },
            { "GeniusLevelUp", new[] { "NewGeniusLogicDataChange" } },
            { "EquipGenius", new[] { "NewGeniusLogicDataChange" } },
            { "UnEquipGenius", new[] { "NewGeniusLogicDataChange" } },
            { "RefreshStoreItem", new[] { "NewStoreReward" } },
            { "SilverOnce", new[] { "NewStoreReward" } },
            { "SilverTence", new[] { "NewStoreReward" } },
            { "GoldOnce", new[] { "NewStoreReward" } },
            { "GoldTence", new[] { "NewStoreReward" } },
            { "GetASignUpPrize", new[] { "NewSignGet" } },
            { "GetATotalSignUpPrize", new[] { "NewSignGet" } },
            { "GetChestReward", new[] { "NewBigMapChest" } },
            { "UseStageChest", new[] { "NewBigMapChest" } },
            { "GetNewStageChest", new[] { "NewBigMapChest" } },
            { "StageClear", new[] { "NewBigMapChest", "NewGeniusLogicDataChange", "NewSkillLogicDataChange" } },
            { "GetActivityReward", new[] { "NewActivity" } },
            { "ReceiveSevenDay", new[] { "NewActivity" } },
            { "PurchaseDevelopFund", new[] { "NewActivity" } },
            { "PurchaseSevenDaily", new[] { "NewActivity" } },
            { "GetPlateReward", new[] { "NewActivity" } },
            { "GetFirstBuyReward", new[] { "NewActivity" } },
            { "GetDiamondPlateReward", new[] { "NewActivity" } },
            { "ActivityChangeNewDay", new[] { "NewActivity", "NewSignGet", "NewStoreReward", "NewCard" } },
            { "Diamond", new[] { "NewActivity" } },
            { "getMonthCard", new[] { "NewCard" } },
            { "getUltraCard", new[] { "NewCard" } },
            { "purchaseMonthCard", new[] { "NewCard", "NewActivity" } },
            { "purchaseUltraCard", new[] { "NewCard", "NewActivity" } },
            { "purchaseDiamond", new[] { "NewPrivilege", "NewActivity" } },
            { "ReceiveVIP", new[] { "NewPrivilege" } },
            { "NewPet", new[] { "NewPet" } },
            { "GeneratePet", new[] { "NewPet", "NewStoreReward" } },
            { "UpPet", new[] { "NewPet" } },
            { "BackPet", new[] { "NewPet" } },
            { "PetStarUp", new[] { "NewPet" } },
            { "PetLevelUp", new[] { "NewPet" } },
            { "refreshGuildLoot", new[] { "NewGuild" } },
            { "RefreshGuildData", new[] { "NewGuild" } },
            { "RefreshGuildBossData", new[] { "NewGuild" } },
            { "SetGuildTaskValue", new[] { "NewGuild" } },
            { "GetGuildTaskReward", new[] { "NewGuild" } },
            { "refreshWorldBossLoot", new[] { "NewWorldBoss" } },
            { "RefreshWorldBossData", new[] { "NewWorldBoss" } },
            { "newFriendRequest", new[] { "NewFriend" } },
            { "addFriend", new[] { "NewFriend" } },
            { "ignoreFriend", new[] { "NewFriend" } },
            { "deleteFriend", new[] { "NewFriend" } },
            { "sendFriendCoin", new[] { "NewFriend" } },
            { "receiveFriendCoin", new[] { "NewFriend" } },
            { "ZeroMail", new[] { "NewMail" } },
            { "RecieveAMail", new[] { "NewMail" } },
        };

        /// <summary>
        /// A guild task has progressed since the guild's task list was last looked at.
        /// </summary>
        private bool guildTaskProgress;

        /// <summary>
        /// Keeps a second InitEventListener call from adding OnDataEvent to the channels again,
        /// which would raise every mapped group twice per event.
        /// </summary>
        private bool isListening;

        #region events

        /// <summary>
        /// Subscribes one handler to both channels. Events of other channels never reach this
        /// class.
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Set before the listeners are added, so any later call returns at once.
            if (isListening)
            {
                return;
            }
            isListening = true;
            Singleton<MessageManager>.Instance.AddListener(OnDataEvent, "Data");
            Singleton<MessageManager>.Instance.AddListener(OnDataEvent, "Stage");
        }

        /// <summary>
        /// The hash is ignored: the flags are recomputed from manager state when windows read them,
        /// so the event values are not needed.
        /// </summary>
        private void OnDataEvent(string keyName, Hashtable hash)
        {
            // A null key would make Dictionary.TryGetValue throw ArgumentNullException, so it is
            // dropped first.
            if (keyName == null)
            {
                return;
            }
            // The guild task flag changes before the groups are raised. Both keys map to
            // "NewGuild", so the window that redraws on it already reads the new
            // IsGuildTaskAvailable.
            if (keyName == "SetGuildTaskValue")
            {
                guildTaskProgress = true;
            }
            else if (keyName == "GetGuildTaskReward")
            {
                guildTaskProgress = false;
            }
            string[] groups;
            // A key missing from EventGroups raises nothing. A listed key raises its groups in
            // array order: "Gold" raises only "NewRefineDataChange", while "StageClear" raises
            // "NewBigMapChest", then "NewGeniusLogicDataChange", then "NewSkillLogicDataChange".
            if (!EventGroups.TryGetValue(keyName, out groups))
            {
                return;
            }
            foreach (var group in groups)
            {
                Cast(group);
            }
        }

        /// <summary>
        /// Both checks must pass. With no hero the windows are not told, since the flags would all
        /// read empty or false anyway.
        /// </summary>
        private void Cast(string key)
        {
            if (NewLogicEvent != null && User.Me.CurHero != null)
            {
                NewLogicEvent(key);
            }
        }

        /// <summary>
        /// After loading, or when the hub opens: every group is redrawn.
        /// </summary>
        public void Refresh()
        {
            // Raises all 22 group keys in AllKeys order, whatever has changed.
            foreach (var key in AllKeys)
            {
                Cast(key);
            }
        }

        /// <summary>
        /// A new mail has come in.
        /// </summary>
        public void UpdateMailLogicData()
        {
            // Raises only "NewMail", the same group the "RecieveAMail" and "ZeroMail" events map
            // to, without passing through OnDataEvent.
            Cast("NewMail");
        }

        /// <summary>
        /// Reads User.Me.CurHero on each use, so the flags follow a change of current hero without
        /// any reset. The flags below treat a null hero as nothing to mark.
        /// </summary>
        private static HeroInfo Hero
        {
            get { return User.Me.CurHero; }
        }

        #endregion

        #region hero: equipment, refine, jewels, fashions

        /// <summary>
        /// Positions where the bag holds a piece for this class that is better than the one worn.
        /// </summary>
        public List<EquipPos> NewEquipPosList
        {
            get
            {
                // A new list is built on every read. Callers that keep it hold a snapshot.
                var list = new List<EquipPos>();
                if (Hero == null)
                {
                    return list;
                }
                // Only positions that are keys of EquipedList are checked. Bag pieces for a
                // position missing there never mark it.
                foreach (var pair in Hero.EquipedList)
                {
                    var worn = pair.Value;
                    // A position with nothing worn is marked by any matching piece for this class.
                    // Otherwise the piece must score strictly higher: worn Point 120 and bag Point
                    // 130 marks the position, but two pieces at 120 do not.
                    bool better = Hero.BagEquipList.Exists(e =>
                        e.EquipPosition == pair.Key && e.MatchCurHero && (worn == null || e.Point > worn.Point));
                    if (better)
                    {
                        list.Add(pair.Key);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Builds the whole position list just to test whether it is empty.
        /// </summary>
        public bool HaveNewEquip
        {
            get { return NewEquipPosList.Count > 0; }
        }

        /// <summary>
        /// Positions whose next refine step can be paid for.
        /// </summary>
        public List<EquipPos> RefinePosList
        {
            get
            {
                var list = new List<EquipPos>();
                if (Hero == null)
                {
                    return list;
                }
                // Only positions listed in PosRefineData with a non-null entry are checked.
                // Whether the step can be paid is left to IsRefineAvailable.
                foreach (var pair in Hero.PosRefineData)
                {
                    if (pair.Value != null && pair.Value.IsRefineAvailable)
                    {
                        list.Add(pair.Key);
                    }
                }
                return list;
            }
        }

        public bool HaveNewRefine
        {
            get { return RefinePosList.Count > 0; }
        }

        /// <summary>
        /// The piece worn there has an empty socket and the bag a jewel for it.
        /// </summary>
        public bool HasNewJewelSlot(EquipPos pos)
        {
            EquipInfo equip;
            // Short-circuits: with no hero, no entry for the position or a null piece, the result
            // is false and IsJewelAvailable is never read.
            return Hero != null && Hero.EquipedList.TryGetValue(pos, out equip) && equip != null && equip.IsJewelAvailable;
        }

        /// <summary>
        /// Positions where a newly won fashion for this class waits in the bag.
        /// </summary>
        public List<FashionPos> NewFashionPos
        {
            get
            {
                var list = new List<FashionPos>();
                if (Hero == null)
                {
                    return list;
                }
                foreach (var fashion in Hero.BagFashionList)
                {
                    // Several new fashions at one position give that position once. The order
                    // follows the first such fashion found in the bag.
                    if (fashion.IsNew && fashion.MatchCurHero && !list.Contains(fashion.FaPosition))
                    {
                        list.Add(fashion.FaPosition);
                    }
                }
                return list;
            }
        }

        public bool HaveNewFashion
        {
            get { return NewFashionPos.Count > 0; }
        }

        #endregion

        #region hero: skills, attributes, upgrade, artifacts

        /// <summary>
        /// Slotted skills whose next level the honour covers.
        /// </summary>
        public List<SkillInfo> SkillToLevelUp
        {
            get
            {
                var list = new List<SkillInfo>();
                if (Hero == null)
                {
                    return list;
                }
                foreach (var skill in Hero.SkillSlotInfo.Values)
                {
                    // A skill whose current level is not a key of SkillLevelUpDic is skipped
                    // before CanLevelUp is asked. Null slot entries are skipped too.
                    if (skill != null && Singleton<CommonData>.Instance.SkillLevelUpDic.ContainsKey(skill.CurrentLevel)
                        && skill.CanLevelUp)
                    {
                        list.Add(skill);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Skills of this class not learnt yet whose conditions are met.
        /// </summary>
        public List<SkillInfo> SkillToUnlock
        {
            get
            {
                var list = new List<SkillInfo>();
                if (Hero == null)
                {
                    return list;
                }
                // Checks every skill of the hero's type that SkillManager lists, leaving out those
                // the hero already holds.
                foreach (var skill in Singleton<SkillManager>.Instance.GetHeroAllSkillList(Hero.HeroType))
                {
                    if (!Hero.ContainsSkill(skill) && skill.CanUnlock)
                    {
                        list.Add(skill);
                    }
                }
                return list;
            }
        }

        public bool HaveNewSkill
        {
            // With ||, SkillToUnlock is built only when no slotted skill can level up.
            get { return SkillToLevelUp.Count > 0 || SkillToUnlock.Count > 0; }
        }

        public bool HaveNewAttriPoint
        {
            // Unspent attribute points mark the attribute window.
            get { return Hero != null && (int)Hero.LeftAttribute > 0; }
        }

        public bool IsUpgradeAvailable
        {
            get
            {
                var upgrade = Singleton<UpgradeManager>.Instance;
                // IsMax is tested first, so IsUpgradeAvailable is read only while a further
                // upgrade exists.
                return Hero != null && !upgrade.IsMax && upgrade.IsUpgradeAvailable;
            }
        }

        /// <summary>
        /// An artifact has a level whose refine condition is met but is not active yet.
        /// </summary>
        public bool HaveNewActivate
        {
            // Exists stops at the first artifact that can be activated.
            get { return Hero != null && Hero.ArtifactList.Exists(a => a.CanActivate); }
        }

        #endregion

        #region hero: talents (genius)

        /// <summary>
        /// Talents the fragments are enough to raise.
        /// </summary>
        public List<GeniusInfo> GeniusToLevelUp
        {
            get
            {
                // FindAll returns a new list. With no hero, an empty one is returned instead.
                return Hero == null ? new List<GeniusInfo>() : Hero.GeniusList.FindAll(g => g.IsLevelUpAvailable);
            }
        }

        public bool HaveNewGenius
        {
            get { return GeniusToLevelUp.Count > 0; }
        }

        /// <summary>
        /// Talents that could go into an open, empty slot.
        /// </summary>
        public List<GeniusInfo> AvailableGeniusList
        {
            get
            {
                var list = new List<GeniusInfo>();
                if (Hero == null)
                {
                    return list;
                }
                // Slots are numbered from 1 up to the unlocked count. With 0 unlocked the loop
                // never runs, no slot is free, and the list stays empty.
                int unlocked = Hero.UnlockedGeniusNum;
                bool freeSlot = false;
                for (int slot = 1; slot <= unlocked; slot++)
                {
                    GeniusInfo inSlot;
                    // A slot counts as free when it is missing from GeniusSlotInfo or holds null.
                    // With 3 unlocked, slots 1 and 2 filled and 3 absent, the loop stops at slot
                    // 3.
                    if (!Hero.GeniusSlotInfo.TryGetValue(slot, out inSlot) || inSlot == null)
                    {
                        freeSlot = true;
                        break;
                    }
                }
                if (!freeSlot)
                {
                    return list;
                }
                // Once one free slot exists, every unequipped, unlocked talent is listed, whatever
                // its level.
                return Hero.GeniusList.FindAll(g => !g.IsEquiped && g.IsUnlocked);
            }
        }

        public bool HaveAvailableGenius
        {
            get { return AvailableGeniusList.Count > 0; }
        }

        #endregion

        #region stores, sign-in, chests, pets

        /// <summary>
        /// Today's free talent draw is still there.
        /// </summary>
        public bool HasNewStoreReward
        {
            // Marks only while a hero exists and GeniusStoreManager reports today's draw as free.
            get { return Hero != null && (bool)Singleton<GeniusStoreManager>.Instance.IsTodayFree; }
        }

        public bool HasNewPetDrawing
        {
            get { return Hero != null && Singleton<PetDrawingManager>.Instance.IsDrawingOnceFree; }
        }

        public bool hasNewSign
        {
            get
            {
                var sign = Singleton<SignUpManager>.Instance;
                // Either today's sign-in or a cumulative sign-in prize is enough.
                return Hero != null && (sign.isSignUpAvailable || sign.IsTotalPrizeAvailable());
            }
        }

        /// <summary>
        /// The next stage chest (one for every ten stages) can be opened.
        /// </summary>
        public bool HasNewChestInBigMap
        {
            get
            {
                if (Hero == null)
                {
                    return false;
                }
                // The next chest's id is one more than the number already taken: with two taken,
                // chest 3 is next.
                int next = Hero.StageChestGetList.Count + 1;
                var chests = Singleton<StageManager>.Instance.StageChestRewardList;
                // The chest must exist in StageChestRewardList, and the highest stage must be
                // strictly above id × 10. For chest 3, CurMaxStage 30 does not mark it but 31
                // does.
                return chests != null && chests.Exists(c => c.Id == next) && (int)Hero.CurMaxStage > next * 10;
            }
        }

        /// <summary>
        /// A fighting slot is empty while an owned pet is not in any slot.
        /// </summary>
        public bool HasAvailablePet
        {
            get
            {
                if (Hero == null)
                {
                    return false;
                }
                var pets = Singleton<PetManager>.Instance;
                // Without slot or pet data, no mark is shown.
                if (pets.CurrentPetSlot == null || pets.CurrentPetList == null)
                {
                    return false;
                }
                // With no slots at all, Any is false and no mark is shown, however many pets are
                // owned.
                bool emptySlot = pets.CurrentPetSlot.Values.Any(p => p == null);
                // Slots {1: petA, 2: null} with pets [petA, petB] give an empty slot and an idle
                // petB, so the mark shows. With pets [petA] only, no pet is idle.
                bool idlePet = pets.CurrentPetList.Exists(p => !pets.CurrentPetSlot.Values.Contains(p));
                return emptySlot && idlePet;
            }
        }

        #endregion

        #region friends and mail

        public bool HasNewApply
        {
            get
            {
                var requests = Singleton<FriendsManager>.Instance.FriendRequestList;
                // Any pending friend request marks the friend window.
                return Hero != null && requests != null && requests.Count > 0;
            }
        }

        /// <summary>
        /// A friend has sent coins that can still be taken today.
        /// </summary>
        public bool HasFriendsReward
        {
            get
            {
                var friends = Singleton<FriendsManager>.Instance.FriendsList;
                // Needs receives left today and at least one friend whose IsApply is set. With no
                // receives left, sent coins are not marked.
                return Hero != null && friends != null && (int)Singleton<DailyDataManager>.Instance.LeftFriCoinReceiveTime > 0
                       && friends.Exists(f => f.IsApply);
            }
        }

        public bool hasNewMail
        {
            get { return Hero != null && Singleton<MailBoxManager>.Instance.IsNewMailInBox; }
        }

        #endregion

        #region activities

        public bool HasNewHappySeven
        {
            get
            {
                var seven = Singleton<HappySevenDayManager>.Instance;
                // A closed seven-day activity shows no mark, even with completed tasks not yet
                // taken.
                return Hero != null && !seven.IsActivityClose
                       && seven.AllHappySevenActivityInfo.Exists(t => t.IsCompleted && !t.IsReceived);
            }
        }

        /// <summary>
        /// A VIP gift of a reached VIP level is not taken yet.
        /// </summary>
        public bool HasNewVipReward
        {
            get
            {
                // Any privilege reward that is completed but not received marks it.
                return Hero != null && Singleton<PrivilegeManager>.Instance.PrivilegeRewardDic.Values
                    .Any(r => r.IsCompleted && !r.IsReceived);
            }
        }

        public bool HasNewSevenDay
        {
            get
            {
                var dic = Singleton<EDActivityManager>.Instance.SevenDayLogInActivityDic;
                // A missing dictionary counts as nothing to take.
                return Hero != null && dic != null && dic.Values.Any(a => a.IsCompleted && !a.IsReceived);
            }
        }

        /// <summary>
        /// Something was bought and the first-purchase gift is not taken.
        /// </summary>
        public bool HasNewFirstBuy
        {
            get
            {
                // Needs a purchase on record while the first-buy gift flag still reads not taken.
                return Hero != null && Singleton<SDKPayMentManager>.Instance.HavePurchase
                       && !(bool)Singleton<EDActivityManager>.Instance.IsFirstBuyGet;
            }
        }

        public bool HasNewPlate
        {
            get
            {
                var plate = Singleton<TurnPlateManager>.Instance;
                // Needs the activity to be open and spins left.
                return Hero != null && plate.IsActivityOpen && plate.AvailableTimes > 0;
            }
        }

        public bool HasNewSumUp
        {
            get { return Hero != null && Singleton<PurchaseActivityManager>.Instance.HasNewSumUp; }
        }

        public bool HasNewDailyDiamond
        {
            get { return Hero != null && Singleton<PurchaseActivityManager>.Instance.HasNewDailyDiamond; }
        }

        public bool HasNewPrivilegePlate
        {
            get { return Hero != null && Singleton<PurchaseActivityManager>.Instance.HasNewPrivilegePlate; }
        }

        public bool HasNewTotalPurchase
        {
            get { return Hero != null && Singleton<TimeLimitedGiftManager>.Instance.HasNewTotalPurchase; }
        }

        public bool HasNewTotalConsume
        {
            get { return Hero != null && Singleton<TimeLimitedGiftManager>.Instance.HasNewTotalConsume; }
        }

        public bool HasNewTotalLogin
        {
            get { return Hero != null && Singleton<TimeLimitedGiftManager>.Instance.HasNewTotalLogin; }
        }

        public bool HasNewFund
        {
            get { return Hero != null && Singleton<DevelopFundManager>.Instance.HasNewFund; }
        }

        public bool HasNewPowerRank
        {
            get { return Hero != null && Singleton<EDTotalRankManager>.Instance.HasPowerRankPrice; }
        }

        /// <summary>
        /// A daily task or achievement can be taken, or one of the activity pages has something.
        /// </summary>
        public bool HasNewActivity
        {
            get
            {
                if (Hero == null)
                {
                    return false;
                }
                var tasks = Singleton<EDTaskManager>.Instance;
                // Daily tasks and achievements are tested first, then each activity page in order.
                // The first true one ends the check.
                return tasks.DailyAvailableNum > 0 || tasks.AchievementAvailableNum > 0 || HasNewSevenDay || HasNewFirstBuy
                       || HasNewPlate || HasNewSumUp || HasNewDailyDiamond || HasNewPrivilegePlate || HasNewTotalPurchase
                       || HasNewTotalConsume || HasNewTotalLogin || HasNewFund || HasNewPowerRank;
            }
        }

        /// <summary>
        /// A month or ultra card's gift of today is not taken.
        /// </summary>
        public bool HasNewCard
        {
            get
            {
                var card = Singleton<MonthCardManager>.Instance;
                // Either card is enough, but only for a user of that card whose gift for today is
                // still there.
                return Hero != null && ((card.IsMonthCardUser && !card.HasTodayMonthCardGet)
                                        || (card.IsUltraCardUser && !card.HasTodayUltraCardGet));
            }
        }

        #endregion

        #region guild and world boss

        private static GuildStatusInfo Guild
        {
            get
            {
                var status = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus;
                // Null both without status data and outside a guild, so the guild flags read false
                // for a player without a guild.
                return status != null && status.IsInGuild ? status : null;
            }
        }

        /// <summary>
        /// A damage reward of the guild boss whose damage is reached is not taken.
        /// </summary>
        public bool IsNewGuildBossTotalDamageReward
        {
            get
            {
                var guild = Guild;
                if (Hero == null || guild == null || guild.BossInfo == null)
                {
                    return false;
                }
                var records = Singleton<GuildDataManager>.Instance.BossTotalDamagePrizeRecordList;
                var rewards = MonoSingleton<LocalData>.Instance.GuildBossTotalDamageRewardDataList;
                // Prize records and damage rewards are paired by index, and the loop stops at the
                // shorter list. With DamageValue [1000, 5000], records [true, false] and total
                // damage 6000, index 1 is untaken and reached, so the result is true.
                for (int i = 0; i < records.Count && i < rewards.Count; i++)
                {
                    if (!records[i] && guild.BossInfo.MyGuildTotalDamage >= rewards[i].DamageValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The reward of a defeated guild boss is not taken.
        /// </summary>
        public bool IsNewGuildBossKillReward
        {
            get
            {
                var guild = Guild;
                if (Hero == null || guild == null || guild.BossInfo == null)
                {
                    return false;
                }
                var records = Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList;
                var bosses = guild.BossInfo.GuildBossDataList;
                // The i-th kill record belongs to the i-th boss of GuildBossDataList. A defeated
                // boss whose record is false marks the window.
                for (int i = 0; i < records.Count && i < bosses.Count; i++)
                {
                    if (!records[i] && bosses[i].IsDefeated)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Either a reached damage reward or a boss kill reward shows the loot mark.
        /// </summary>
        public bool IsNewGuildBossLoot
        {
            get { return IsNewGuildBossTotalDamageReward || IsNewGuildBossKillReward; }
        }

        /// <summary>
        /// A guild task has progressed since the last reward was taken.
        /// </summary>
        public bool IsGuildTaskAvailable
        {
            // guildTaskProgress is false until a SetGuildTaskValue event arrives, and a
            // GetGuildTaskReward event clears it. The flag lives only in this instance.
            get { return Hero != null && Guild != null && guildTaskProgress; }
        }

        public bool HasNewGuild
        {
            // Guild loot or task progress marks the guild entry.
            get { return IsNewGuildBossLoot || IsGuildTaskAvailable; }
        }

        /// <summary>
        /// The kill reward of a world boss already passed is not taken.
        /// </summary>
        public bool IsNewWorldBossLoot
        {
            get
            {
                if (Hero == null)
                {
                    return false;
                }
                var world = Singleton<WorldBossManager>.Instance;
                // With no current world boss, nothing is marked.
                var current = world.CurWorldBossData;
                if (current == null)
                {
                    return false;
                }
                foreach (var boss in world.AllWorldBossInfoList)
                {
                    // As the loot popup lists them: the bosses of the current band already passed,
                    // with a prize.
                    int level = boss.LevelID;
                    // BossType 1 covers LevelID up to 50, type 2 covers 51 to 100, and any other
                    // type covers above 100.
                    bool inBand = current.BossType == 1 ? level <= 50
                        : current.BossType == 2 ? level > 50 && level <= 100
                        : level > 100;
                    // Bosses at or beyond the current BossID are not yet passed and are skipped,
                    // as are bosses with a zero in either prize value. With BossType 2 and BossID
                    // 63, boss 63 is skipped and boss 60 is checked.
                    if (!inBand || level >= current.BossID || (int)boss.PrizeValue1 == 0 || (int)boss.PrizeValue2 == 0)
                    {
                        continue;
                    }
                    // The record index is LevelID − 1: boss 60 uses entry 59. An index outside the
                    // record list is skipped rather than treated as untaken.
                    int index = level - 1;
                    if (index >= 0 && index < world.BossKillPrizeRecordList.Count && !world.BossKillPrizeRecordList[index])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion
    }
}
