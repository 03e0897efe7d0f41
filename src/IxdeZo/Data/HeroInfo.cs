/*
 * Holds one hero's whole state and keeps three things in step: the in-memory collections, the
 * derived attributes and the saved copies. Changes come in through methods such as AddExp,
 * EquipSkill, AddNewItem or QuickRefine. Each one edits a collection, calls the matching Save*
 * method, and announces the change through CastData or the "TotalPower" channel. A Save* method
 * writes locally and to the server only when this object is User.Me.CurHero. RefreshData
 * subscribes OnTotalPowerEvent to that channel, so each announcement ends in UpdateFinalAttribute,
 * which rebuilds primary stats, combat stats and power in a fixed order. Loading goes the other
 * way: LoadHeroData reads the local saves and LoadServerData reads the server's JSON, each part
 * through an Init* reset followed by a fill from the saved lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.Helper;
using IxdeZo.DataInterface;
using LitJson;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A hero: the player's current hero (User.Me.CurHero, a copy of HeroManager's template for its
    /// class) and, through the subclasses, arena opponents and invaders. It holds the hero's level,
    /// currencies, allotted attribute points, skills, talents (genius), equipment, fashions, refine
    /// levels, items, artifacts and dungeon progress, works out the final attributes and the power
    /// from them, and saves each part locally (LocalSaveDataManager, keys under BaseKey) and to the
    /// server (the hero* events of ServerDataManager).
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class HeroInfo : IRoleData
    {
        #region constants

        /// <summary>
        /// Free attribute points each level brings.
        /// </summary>
        public const int AttriPointsPerLevel = 5;

        /// <summary>
        /// Bag size of a new hero.
        /// </summary>
        public const int InitBagCapacity = 50;

        /// <summary>
        /// Seconds between two attacks at attack speed 0.
        /// </summary>
        public const float BaseAttackInterval = 1f;

        /// <summary>
        /// Every hero moves at this speed: MoveSpeed returns it unchanged, so no attribute, item or
        /// bonus alters movement.
        /// </summary>
        public const float BaseMoveSpeed = 3f;

        /// <summary>
        /// Skill slots are keyed 1 to this count in InitClassData, InitSkillData and MySkillList.
        /// Raising it adds empty slots, but UnlockedSkillSlotNum still opens at most three.
        /// </summary>
        private const int SkillSlotCount = 3;
        /// <summary>
        /// Talent slots are keyed 1 to this count, and it also caps UnlockedGeniusNum. With three
        /// stage thresholds and at most three rebirths counted, the cap of six is reached exactly.
        /// </summary>
        private const int GeniusSlotCount = 6;

        /// <summary>
        /// Names of the local save entries, one per part of the hero. Each Save* method writes
        /// under its key and the matching Load* reads it back, so renaming a key means the loader
        /// no longer finds what was saved under the old name.
        /// </summary>
        private const string CommonDataKey = "_HeroCommonData";
        private const string AttriDataKey = "_HeroAttriData";
        private const string SkillDataKey = "_HeroSkillData";
        private const string SkillSlotDataKey = "_HeroSkillSlotData";
        private const string GeniusDataKey = "_HeroGeniusData";
        private const string GeniusSlotDataKey = "_HeroGeniusSlotData";
        private const string GeniusFragDataKey = "_HeroGeniusFragData";
        private const string GeniusChestDataKey = "_HeroGeniusChestData";
        private const string BagEquipDataKey = "_HeroBagEquipData";
        private const string WearEquipDataKey = "_HeroWearEquipData";
        private const string ForgeEquipDataKey = "_HeroForgeEquipData";
        private const string ForgeCostDataKey = "_HeroForgeCostData";
        private const string BagFashionDataKey = "_HeroBagFashionData";
        private const string WearFashionDataKey = "_HeroWearFashionData";
        private const string RefineDataKey = "_HeroRefineData";
        private const string ItemDataKey = "_HeroItemData";
        private const string ArtifactDataKey = "_HeroArtifactData";
        private const string DungeonDataKey = "_HeroDungeonData";

        #endregion

        #region fields for the subclasses

        /// <summary>
        /// The class's growth per level, built from HeroData in the constructor and handed on to
        /// copies by GetCopy. UpdateUniversalData turns it and CurLevel into the level's primary
        /// stats.
        /// </summary>
        protected FLAttriGrowth attriGrowth;

        /// <summary>
        /// The attribute points the player has allotted (saved in heroAttriData).
        /// </summary>
        protected FLAttribute userBaseFLAttribute;

        /// <summary>
        /// Primary stats as of the last UpdateUniversalData. Nothing updates it between calls, so
        /// it lags behind any change until the next recalculation.
        /// </summary>
        protected FLAttribute finalFLAttribute;

        /// <summary>
        /// Combat stats rebuilt from scratch by UpdateUniversalData. For the player's hero,
        /// UpdateFinalAttribute then multiplies them by the guild tech. The combat getters below
        /// read this field directly.
        /// </summary>
        protected SLAttribute finalAttribute;

        /// <summary>
        /// Furthest stage of this hero. SetCommonData keeps it at least 1 and a rebirth resets it
        /// to 1. CurMaxStage is virtual, so a subclass can answer from somewhere else.
        /// </summary>
        protected ObscuredInt curMaxStage;

        /// <summary>
        /// One buffer shared by every read of MySkillList. Each read clears and refills it, so a
        /// caller keeping the list sees it change at the next read.
        /// </summary>
        protected readonly List<ISkillData> _mySkillList = new List<ISkillData>();

        #endregion

        /// <summary>
        /// Backing fields of the properties that raise events. Init and load code writes these
        /// directly, so restoring a save neither broadcasts changes nor enters diamonds in
        /// GameCountManager's ledger.
        /// </summary>
        private ObscuredFloat gold;
        private ObscuredInt diamond;
        private ObscuredInt currentHonour;
        private ObscuredInt totalHonour;
        private ObscuredInt totalPower;
        /// <summary>
        /// Points allotted in the window but not yet confirmed. AddAttri and MinusAttri move points
        /// between this and LeftAttribute, and only ConfirmUnsavedAttri makes them count in the
        /// attributes.
        /// </summary>
        private FLAttribute unSavedAttribute;
        /// <summary>
        /// Guards RefreshData so that OnTotalPowerEvent is registered on the "TotalPower" channel
        /// once, however often RefreshData runs.
        /// </summary>
        private bool isListening;

        /// <summary>
        /// Every collection starts empty and the slot tables have no keys yet. InitClassData,
        /// called by the HeroData constructor and by GetCopy, must run before any code that indexes
        /// slots by number or position.
        /// </summary>
        public HeroInfo()
        {
            SkillList = new List<SkillInfo>();
            SkillSlotInfo = new Dictionary<int, SkillInfo>();
            GeniusList = new List<GeniusInfo>();
            GeniusSlotInfo = new Dictionary<int, GeniusInfo>();
            GeniusFragList = new Dictionary<ObscuredInt, ObscuredInt>();
            ChestGeniusList = new List<ChestGenuisInfo>();
            EquipedList = new Dictionary<EquipPos, EquipInfo>();
            BagEquipList = new List<EquipInfo>();
            MakeEquipList = new Dictionary<int, EquipInfo>();
            MakeEquipMeltCost = new Dictionary<ObscuredInt, ObscuredInt>();
            BodyFashionList = new Dictionary<FashionPos, FashionInfo>();
            BagFashionList = new List<FashionInfo>();
            PosRefineData = new Dictionary<EquipPos, RefineInfo>();
            ItemInfoList = new Dictionary<ItemInfo, ObscuredInt>();
            ArtifactList = new List<ArtifactInfo>();
            DungeonPassList = new Dictionary<int, int>();
            StageChestGetList = new List<int>();
            CurLevel = 1;
            BagCapacity = InitBagCapacity;
        }

        /// <summary>
        /// A class template from a HeroData row (HeroManager).
        /// </summary>
        public HeroInfo(HeroData heroData) : this()
        {
            // Enum.Parse throws if the row's HeroType text is not a HeroType member, so a bad
            // table row stops the template from being built.
            ID = heroData.ID;
            HeroName = heroData.Name;
            HeroType = (HeroType)Enum.Parse(typeof(HeroType), heroData.HeroType);
            attriGrowth = new FLAttriGrowth(heroData);
            InitClassData();
        }

        #region identity

        public int ID { get; set; }

        /// <summary>
        /// The class's name from the hero table.
        /// </summary>
        public string HeroName { get; set; }

        public HeroType HeroType { get; protected set; }

        public string HeroUUID { get; set; }

        /// <summary>
        /// The name the player gave the hero.
        /// </summary>
        public string UserHeroName { get; set; }

        /// <summary>
        /// Prefix of this hero's local save keys.
        /// </summary>
        public string BaseKey
        {
            get { return HeroUUID; }
        }

        public FLAttriGrowth AttriGrowth
        {
            get { return attriGrowth; }
        }

        public virtual string RoleName
        {
            // The hero models and effects are named after the class number: Hero_1 ... Hero_4.
            get { return "Hero_" + (int)HeroType; }
        }

        public virtual RoleTypeEnum RoleType
        {
            get { return RoleTypeEnum.Hero; }
        }

        /// <summary>
        /// The class's model: Hero_1 ... Hero_4.
        /// </summary>
        public string ModelName
        {
            get { return "Hero_" + (int)HeroType; }
        }

        public float ModelScale
        {
            get { return 1f; }
        }

        public DamageType DamageType
        {
            get
            {
                // Warriors and archers deal physical damage and every other class deals magic
                // damage. Attack picks PhyAttack or MagAttack by this value.
                return HeroType == HeroType.Warrior || HeroType == HeroType.Archer
                    ? DamageType.PhysicalDamage
                    : DamageType.MagicDamage;
            }
        }

        /// <summary>
        /// The upgrade centre's level counts an upgrade and a rebirth as one step each; the frame
        /// and title follow the pairs of steps (1-2 give 1, 3-4 give 2, ...).
        /// </summary>
        public virtual int UpgradeLevel
        {
            get
            {
                // This is the ceiling of half the raw level: raw 0 gives 0, and raw 5 gives 2 + 1
                // = 3. Being virtual, it lets a subclass report a level other than the local
                // UpgradeManager's.
                int raw = Singleton<UpgradeManager>.Instance.currentLevel;
                return raw / 2 + raw % 2;
            }
        }

        public int FrameID
        {
            // The frame number is UpgradeLevel itself, so a subclass's override of UpgradeLevel
            // changes the frame too.
            get { return UpgradeLevel; }
        }

        public int RoleLevel
        {
            get { return CurLevel; }
        }

        #endregion

        #region level and currencies

        public ObscuredInt CurLevel { get; set; }

        public ObscuredFloat CurExp { get; set; }

        public virtual ObscuredInt CurMaxStage
        {
            get { return curMaxStage; }
            set { curMaxStage = value; }
        }

        public ObscuredInt BagCapacity { get; set; }

        public ObscuredFloat Gold
        {
            get { return gold; }
            set
            {
                // The old value is read before the assignment so the event carries both values,
                // and assigning the same amount raises nothing. The setter does not save: callers
                // follow it with SaveCommonData for the change to persist.
                float old = gold;
                gold = value;
                if (old != (float)value)
                {
                    CastData(old, (float)value, "Gold");
                }
            }
        }

        /// <summary>
        /// Every change is entered in GameCountManager's diamond ledger (gained or spent).
        /// </summary>
        public ObscuredInt Diamond
        {
            get { return diamond; }
            set
            {
                // Both values are unpacked to int first, so the comparison and the ledger amounts
                // work on plain numbers. Going from 120 to 90 enters a cost of 30; going from 90
                // to 120 enters a gain of 30. Like Gold, the setter does not save by itself.
                int old = diamond;
                int now = value;
                diamond = value;
                if (now == old)
                {
                    return;
                }
                if (IsCurrentHero)
                {
                    if (now > old)
                    {
                        Singleton<GameCountManager>.Instance.AddDiamond(now - old);
                    }
                    else
                    {
                        Singleton<GameCountManager>.Instance.CostDiamond(old - now);
                    }
                }
                CastData(old, now, "Diamond");
            }
        }

        /// <summary>
        /// Raised when a piece is melted because the bag is full (AddNewEquipToBag). The forge's
        /// offers are priced in it (MakeEquipMeltCost).
        /// </summary>
        public ObscuredInt MeltValue { get; set; }

        public ObscuredInt CurrentHonour
        {
            get { return currentHonour; }
            set
            {
                // Unlike Gold and Diamond, this setter and the TotalHonour one raise their event
                // on every assignment, even when the value is unchanged.
                int old = currentHonour;
                currentHonour = value;
                CastData(old, (int)value, "CurrentHonourChange");
            }
        }

        /// <summary>
        /// Honour won this week in guild war; skills unlock against it.
        /// </summary>
        public ObscuredInt TotalHonour
        {
            get { return totalHonour; }
            set
            {
                int old = totalHonour;
                totalHonour = value;
                CastData(old, (int)value, "TotalHonourChange");
            }
        }

        public ObscuredInt FriendCoin { get; set; }

        /// <summary>
        /// Free attribute points not yet allotted.
        /// </summary>
        public ObscuredInt LeftAttribute { get; set; }

        public ObscuredInt DiscountCount { get; set; }
        public ObscuredInt DiscountVersion { get; set; }
        public ObscuredInt PetDiscountCount { get; set; }
        public ObscuredInt PetDiscountVersion { get; set; }

        public int BonusScore { get; set; }
        public int WinCount { get; set; }
        public int LoseCount { get; set; }

        public int CurrentPvpRank { get; set; }
        public int TopPvpRank { get; set; }

        public int PowerRank { get; set; }
        public int PvpDamageRank { get; set; }
        public int BonusRank { get; set; }
        public int StageRank { get; set; }

        public bool IsAutoSkill { get; set; }

        public SimpleGuildData MySimpleGuildData { get; set; }

        /// <summary>
        /// Ids of the stage chests already taken.
        /// </summary>
        public List<int> StageChestGetList { get; set; }

        /// <summary>
        /// Adds experience and levels up while it covers the level's need (LevelUpDic), up to the
        /// level cap of the current upgrade level; each level brings free attribute points.
        /// </summary>
        public void AddExp(float exp)
        {
            // Zero or negative experience is ignored entirely, so nothing is saved either.
            if (exp <= 0)
            {
                return;
            }
            int oldLevel = CurLevel;
            // Working copies leave CurLevel and CurExp untouched until the loop has finished.
            float curExp = CurExp + exp;
            var levelUpDic = Singleton<CommonData>.Instance.LevelUpDic;
            int maxLevel = Singleton<CommonData>.Instance.MaxLevel;
            int level = CurLevel;
            // Each pass pays one level's need and moves up one level. Example: level 5 with 80 exp
            // gains 150, and the needs are 100 at level 5 and 200 at level 6. The 230 pays 100,
            // giving level 6 with 130 left and 5 new points; 130 is short of 200, so the loop
            // stops. A level missing from LevelUpDic also stops the climb.
            while (level < maxLevel && levelUpDic.ContainsKey(level) && curExp >= levelUpDic[level])
            {
                curExp -= levelUpDic[level];
                level++;
                LeftAttribute = LeftAttribute + AttriPointsPerLevel;
            }
            // The leftover is cut only at or above the cap, and only when the table has an entry
            // for that level.
            if (level >= maxLevel && levelUpDic.ContainsKey(level))
            {
                // At the cap the bar stays full but no further.
                curExp = Mathf.Min(curExp, levelUpDic[level]);
            }
            CurLevel = level;
            CurExp = curExp;
            // Recalculation and the attribute save happen only on a real level-up. The experience
            // alone is saved by SaveCommonData after this branch.
            if (level > oldLevel)
            {
                UpdateFinalAttribute();
                SaveAttriData();
                CastData(oldLevel, level, "LevelUp");
                // Reports a behaviour record to the server that carries the new level.
                MonoSingleton<ServerManager>.Instance.UserBehavior("升级", "升到" + level + "级");
            }
            SaveCommonData();
        }

        #endregion

        #region attributes

        public FLAttribute UnSavedAttribute
        {
            get { return unSavedAttribute; }
            set { unSavedAttribute = value; }
        }

        public int UnSavedAttriNum
        {
            // Rounded total of the pending points; ConfirmUnsavedAttri does nothing while it is 0.
            get { return (int)Mathf.Round(unSavedAttribute.CountTotal()); }
        }

        /// <summary>
        /// Primary stats from the level (class growth), the allotted points, the equipment's colour
        /// stats and the jewels.
        /// </summary>
        public FLAttribute FinalFLAttribute
        {
            get { return finalFLAttribute; }
        }

        /// <summary>
        /// Combat stats: the primary stats converted for the class, plus equipment, refine,
        /// fashions, artifacts, fighting pets and totems, scaled by the guild's technology bonus.
        /// </summary>
        public SLAttribute FinalAttribute
        {
            get { return finalAttribute; }
        }

        public float AttackInterval
        {
            // A positive attack speed shortens the swing: 0.25 gives 1 / 1.25 = 0.8 seconds.
            // Negative speeds count as 0, so the interval never exceeds the base second.
            get { return BaseAttackInterval / (1f + Mathf.Max(0f, finalAttribute.AttackSpeed)); }
        }

        public float MoveSpeed
        {
            get { return BaseMoveSpeed; }
        }

        public float MaxHP { get { return finalAttribute.HP; } }

        public float Attack
        {
            // Reads the attack that matches DamageType, so a warrior's or archer's magic attack
            // never shows here.
            get { return DamageType == DamageType.PhysicalDamage ? finalAttribute.PhyAttack : finalAttribute.MagAttack; }
        }

        public float Crit { get { return finalAttribute.Critical; } }
        public float Armour { get { return finalAttribute.Armour; } }
        public float MagicRes { get { return finalAttribute.MagicRes; } }
        public float Dodge { get { return finalAttribute.Dodge; } }
        public float Hit { get { return finalAttribute.Hit; } }
        public float Tenacity { get { return finalAttribute.Tenacity; } }
        public float Arp { get { return finalAttribute.Arp; } }
        public float Mgp { get { return finalAttribute.Mgp; } }

        /// <summary>
        /// UpdateTotalPower recounts this only for the player's hero. Any other hero keeps the
        /// value it was given, such as CurrentPower read by LoadServerData.
        /// </summary>
        public ObscuredInt TotalPower
        {
            get { return totalPower; }
            set { totalPower = value; }
        }

        /// <summary>
        /// Puts points of the free ones on a primary stat, pending until ConfirmUnsavedAttri.
        /// </summary>
        public void AddAttri(FLAttri attri, int num)
        {
            // The request is cut to the free points: asking for 10 with 3 free allots 3. Nothing
            // happens when none are free or when num is not positive. Nothing is saved, since the
            // points are still pending.
            num = Math.Min(num, (int)LeftAttribute);
            if (num <= 0)
            {
                return;
            }
            LeftAttribute = LeftAttribute - num;
            unSavedAttribute.AddAttriValue(attri, num);
            CastData(null, attri, "AddAttri");
        }

        public void MinusAttri(FLAttri attri, int num)
        {
            // Only pending points can be taken back; points already confirmed into
            // userBaseFLAttribute are out of reach here.
            num = Math.Min(num, (int)unSavedAttribute.GetAttriValue(attri));
            if (num <= 0)
            {
                return;
            }
            unSavedAttribute.AddAttriValue(attri, -num);
            LeftAttribute = LeftAttribute + num;
            CastData(null, attri, "MinusAttri");
        }

        /// <summary>
        /// Spreads all free points over the stats after the class's recommendation
        /// (HeroAttriRecomData), as pending points.
        /// </summary>
        public void RecomAddAttri()
        {
            int left = LeftAttribute;
            if (left <= 0)
            {
                return;
            }
            // The class's row is matched on the HeroType name, and each stat's share comes from
            // that row through HeroRecomGrowInfo.
            var recomData = MonoSingleton<LocalData>.Instance.HeroAttriRecomDataList.Find(t => t.HeroType == HeroType.ToString());
            var recom = new HeroRecomGrowInfo(recomData).GetRecomAttri(1);
            float total = recom.CountTotal();
            var attris = new[] { FLAttri.Strength, FLAttri.Agility, FLAttri.Intelligence, FLAttri.Spirit, FLAttri.Stamina, FLAttri.Luck };
            int given = 0;
            FLAttri main = attris[0];
            float mainShare = -1;
            foreach (var attri in attris)
            {
                // When the shares total 0, each of the six stats gets an even sixth instead.
                float share = total > 0 ? recom.GetAttriValue(attri) / total : 1f / attris.Length;
                // The main stat is the one with the largest share. On a tie the earlier stat in
                // the list wins, because only a strictly larger share replaces it.
                if (share > mainShare)
                {
                    mainShare = share;
                    main = attri;
                }
                // Each stat gets the floor of its share. Example: 7 free points at shares 0.5, 0.3
                // and 0.2 give 3, 2 and 1, which is 6. The last point then goes to the main stat,
                // so the points given always equal the points that were free.
                int points = (int)Math.Floor(left * share);
                if (points > 0)
                {
                    unSavedAttribute.AddAttriValue(attri, points);
                    given += points;
                }
            }
            // What rounding leaves over goes to the class's main stat.
            if (left > given)
            {
                unSavedAttribute.AddAttriValue(main, left - given);
            }
            // All free points are now pending, so LeftAttribute is 0. MinusAttri can still move
            // them back one stat at a time.
            LeftAttribute = 0;
            CastData(null, null, "RecomAddAttri");
        }

        /// <summary>
        /// Makes the pending points part of the hero and saves them.
        /// </summary>
        public void ConfirmUnsavedAttri()
        {
            if (UnSavedAttriNum <= 0)
            {
                return;
            }
            // Pending points join the allotted ones before the clear. The attributes are then
            // rebuilt and both saves run: the attribute save for the points, and the common save
            // because LeftAttribute dropped when the points were allotted.
            userBaseFLAttribute = userBaseFLAttribute + unSavedAttribute;
            unSavedAttribute.Clear();
            UpdateFinalAttribute();
            SaveAttriData();
            SaveCommonData();
            CastData(null, null, "ConfirmUnsavedAttri");
            // The broadcast reaches OnTotalPowerEvent, which recalculates a second time once
            // RefreshData has subscribed it. Other listeners on that channel react as well.
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
        }

        /// <summary>
        /// The stats shared by every kind of hero; subclasses add their own bonuses after it.
        /// </summary>
        protected void UpdateUniversalData()
        {
            // Primary stats start from class growth at the current level plus the confirmed
            // points; pending points are left out.
            var fl = FLAttribute.GetFromGrowth(attriGrowth, CurLevel, HeroType) + userBaseFLAttribute;
            foreach (var equip in EquipedList.Values)
            {
                // Empty positions hold null after InitClassData, so they are skipped here and in
                // the loops below.
                if (equip != null)
                {
                    fl = fl + equip.ColorAttribute;
                }
            }
            var jewels = MyJewelList;
            if (jewels != null && jewels.Count > 0)
            {
                fl = fl + Singleton<JewelManager>.Instance.GetJewelAttribute(jewels);
            }
            // Stored before the combat conversion, so FinalFLAttribute holds level, points, colour
            // stats and jewels but none of the combat bonuses added below.
            finalFLAttribute = fl;

            // The order from here is fixed: class conversion first, then equipment and refine,
            // then fashion percentages, then artifacts, pets and totems as flat additions.
            var sl = fl.GetSLAttri(HeroType);
            foreach (var equip in EquipedList.Values)
            {
                if (equip != null)
                {
                    sl = sl + equip.FinalAttribute;
                }
            }
            foreach (var refine in PosRefineData.Values)
            {
                if (refine != null)
                {
                    sl = sl + refine.FinalAttribute;
                }
            }
            foreach (var fashion in BodyFashionList.Values)
            {
                if (fashion == null)
                {
                    continue;
                }
                // A fashion bonus is a fraction (the windows show 0.1 as "+10%").
                foreach (KeyValuePair<SLAttri, float> bonus in fashion.BonusDic)
                {
                    // The percentage scales everything added so far, but not the artifacts, pets
                    // and totems added after it. Example: HP 1000 with a 0.1 fashion bonus becomes
                    // 1100, and a 200 HP artifact then brings it to 1300. Two fashions with 0.1 HP
                    // each give 1000 × 1.1 × 1.1 = 1210.
                    sl.SetAttri(bonus.Key, sl.GetAttri(bonus.Key) * (1f + bonus.Value));
                }
            }
            foreach (var artifact in ArtifactList)
            {
                sl = sl + artifact.GetFinalAttribute();
            }
            var pets = MyPetList;
            if (pets != null)
            {
                // A fighting pet lends the hero its HP and attack.
                foreach (var pet in pets)
                {
                    // Entries of MyPetList that are not PetInfo are skipped.
                    var petInfo = pet as PetInfo;
                    if (petInfo != null)
                    {
                        sl = sl + new SLAttribute(petInfo);
                    }
                }
            }
            var totems = MyTotemInfo;
            if (totems != null)
            {
                foreach (var totem in totems)
                {
                    // Each totem adds its current bonus, whatever level it has reached.
                    sl = sl + totem.GetCurBonusAttri();
                }
            }
            finalAttribute = sl;
        }

        /// <summary>
        /// Works the final attributes out again; the player's hero also takes its guild's HP and
        /// damage technology and recounts its power.
        /// </summary>
        public virtual void UpdateFinalAttribute()
        {
            // The guild multiplier below works on a freshly rebuilt finalAttribute, so it is
            // applied once per recalculation and never stacks.
            UpdateUniversalData();
            if (IsCurrentHero)
            {
                var guild = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus;
                if (guild != null && guild.IsInGuild && guild.TechInfo != null)
                {
                    float hpBonus = guild.TechInfo.HPbonusValue;
                    float dmgBonus = guild.TechInfo.DMGbonusValue;
                    // HP and both attacks take their bonus as a fraction: 2000 HP with 0.05
                    // becomes 2100. Both attacks share the damage bonus, so the attack the class
                    // does not use is scaled too.
                    finalAttribute.HP = (float)finalAttribute.HP * (1 + hpBonus);
                    finalAttribute.PhyAttack = (float)finalAttribute.PhyAttack * (1 + dmgBonus);
                    finalAttribute.MagAttack = (float)finalAttribute.MagAttack * (1 + dmgBonus);
                }
                // Power is recounted only for the player's hero, after the guild bonus, so it
                // includes the tech.
                UpdateTotalPower();
            }
        }

        /// <summary>
        /// Power: the points of the final attributes (pets included) plus the talents in the slots
        /// and the super jewels. A change is shown to the player ("TotalPowerChange").
        /// </summary>
        private void UpdateTotalPower()
        {
            // EquipManager turns the final combat stats into points. Slotted talents and super
            // jewels add their own power on top; unslotted talents add none.
            int power = Singleton<EquipManager>.Instance.GetPoint(finalAttribute);
            foreach (var genius in GeniusSlotInfo.Values)
            {
                if (genius != null)
                {
                    power += (int)genius.GeniusFightPower;
                }
            }
            power += Singleton<JewelManager>.Instance.GetFightPower();
            int old = totalPower;
            totalPower = power;
            // The popup is skipped when the old power is 0. A change from 1500 to 1620 shows the
            // gain prefix followed by 120.
            if (old != power && old != 0)
            {
                var messages = new List<string>();
                messages.Add((power > old ? "战力 +" : "战力 -") + Math.Abs(power - old));
                Singleton<MessageManager>.Instance.CastEvent("Data", old, messages, "TotalPowerChange");
            }
            // Any change, the first included, broadcasts FinalAttriChange and sends the total
            // attributes to the server. An unchanged power sends nothing, even if single stats
            // moved.
            if (old != power)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", old, power, "FinalAttriChange");
                Singleton<ServerDataManager>.Instance.SaveHeroTotalAttri();
            }
        }

        /// <summary>
        /// Anything that changes the attributes is announced on the "TotalPower" channel.
        /// </summary>
        private void OnTotalPowerEvent(string keyName, Hashtable hash)
        {
            // The key and hash are ignored, so any message on the channel triggers a full
            // recalculation. Heroes other than the player's never react.
            if (!IsCurrentHero)
            {
                return;
            }
            UpdateFinalAttribute();
        }

        #endregion

        #region skills

        /// <summary>
        /// Every learnt skill, each Id once through GainSkill and EquipSkill. A rebirth empties it.
        /// </summary>
        public List<SkillInfo> SkillList { get; set; }

        /// <summary>
        /// Skill slots 1 to 3; null is an empty slot.
        /// </summary>
        public Dictionary<int, SkillInfo> SkillSlotInfo { get; set; }

        /// <summary>
        /// The first slot is always open; the second and third open at the stages TutoData names.
        /// </summary>
        public int UnlockedSkillSlotNum
        {
            get
            {
                // The furthest stage is the larger of this hero's record and the game statistics.
                // Example with unlocks at 10 and 30: stage 25 opens two slots and stage 30 opens
                // three.
                var tuto = Singleton<CommonData>.Instance.TutoData;
                int num = 1;
                int stage = Math.Max((int)CurMaxStage, (int)Singleton<GameStatisticsData>.Instance.MaxStage);
                if (stage >= tuto.SkillSlot2_UnlockStage)
                {
                    num++;
                }
                if (stage >= tuto.SkillSlot3_UnlockStage)
                {
                    num++;
                }
                return num;
            }
        }

        /// <summary>
        /// The skills the hero fights with: those in the slots.
        /// </summary>
        public virtual List<ISkillData> MySkillList
        {
            get
            {
                _mySkillList.Clear();
                // Slots are read in order 1 to 3, so the fight's skill order follows the slot
                // numbers. Keys outside that range are never read.
                for (int slot = 1; slot <= SkillSlotCount; slot++)
                {
                    SkillInfo skill;
                    if (SkillSlotInfo.TryGetValue(slot, out skill) && skill != null)
                    {
                        _mySkillList.Add(skill);
                    }
                }
                return _mySkillList;
            }
        }

        public bool ContainsSkill(SkillInfo skill)
        {
            // Ownership is by Id, not by object, so a new SkillInfo with a known Id counts as
            // owned.
            return skill != null && SkillList.Exists(t => t.Id == skill.Id);
        }

        public void GainSkill(SkillInfo skill)
        {
            // A duplicate Id is ignored without a save or an event.
            if (skill == null || ContainsSkill(skill))
            {
                return;
            }
            SkillList.Add(skill);
            SaveSkillData();
            CastData(null, skill, "GainSkill");
        }

        /// <summary>
        /// Puts a learnt skill in a slot; the skill leaves any other slot it was in and the one it
        /// replaces is no longer selected.
        /// </summary>
        public void EquipSkill(int slotId, SkillInfo skill)
        {
            if (skill == null)
            {
                return;
            }
            // A skill not yet learnt is learnt on the spot, so equipping a skill also grants it.
            var owned = SkillList.Find(t => t.Id == skill.Id);
            if (owned == null)
            {
                SkillList.Add(skill);
                owned = skill;
            }
            // The keys are copied first because the loop writes into SkillSlotInfo while walking
            // it. Example: skill A sits in slot 1, B in slot 2, and A is equipped into slot 2.
            // Slot 1 empties because it holds the same Id, slot 2 empties and B is deselected, and
            // then A fills slot 2.
            foreach (var key in SkillSlotInfo.Keys.ToList())
            {
                var inSlot = SkillSlotInfo[key];
                if (inSlot != null && (inSlot.Id == owned.Id || key == slotId))
                {
                    inSlot.IsSelect = false;
                    SkillSlotInfo[key] = null;
                }
            }
            owned.IsSelect = true;
            // The slotId is not range-checked here. A key outside 1 to 3 is stored, but
            // MySkillList never reads it.
            owned.SkillSlotId = slotId;
            SkillSlotInfo[slotId] = owned;
            SaveSkillData();
            CastData(null, owned, "EquipSkill");
            // The broadcast makes the player's hero recount its attributes and power through
            // OnTotalPowerEvent.
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Skill");
        }

        #endregion

        #region genius (talents)

        /// <summary>
        /// Owned talents, each Id once through GainNewGenius. A rebirth keeps them.
        /// </summary>
        public List<GeniusInfo> GeniusList { get; set; }

        /// <summary>
        /// Talent slots 1 to 6; null is an empty slot.
        /// </summary>
        public Dictionary<int, GeniusInfo> GeniusSlotInfo { get; set; }

        /// <summary>
        /// Talent id to the fragments held.
        /// </summary>
        public Dictionary<ObscuredInt, ObscuredInt> GeniusFragList { get; set; }

        public List<ChestGenuisInfo> ChestGeniusList { get; set; }

        /// <summary>
        /// The slotted talents, as the fight reads them.
        /// </summary>
        public List<IGeniusData> MyGeniusList
        {
            get
            {
                // A new list on every read, unlike MySkillList, in the dictionary's enumeration
                // order.
                var list = new List<IGeniusData>();
                foreach (var genius in GeniusSlotInfo.Values)
                {
                    if (genius != null)
                    {
                        list.Add(genius);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Slots open with the furthest stage (20, 60, 120) and with each of the first three
        /// rebirths.
        /// </summary>
        public int UnlockedGeniusNum
        {
            get
            {
                // Only GameStatisticsData's furthest stage counts here, not CurMaxStage. Example:
                // stage 70 with five rebirths gives 2 + 3 = 5 slots, and stage 150 with three
                // rebirths reaches the cap of 6.
                int stage = Singleton<GameStatisticsData>.Instance.MaxStage;
                int num = 0;
                if (stage >= 20) num++;
                if (stage >= 60) num++;
                if (stage >= 120) num++;
                num += Mathf.Clamp((int)Singleton<UpgradeManager>.Instance.ReBornLevel, 0, 3);
                return Math.Min(num, GeniusSlotCount);
            }
        }

        public bool ContainsGenius(GeniusInfo genius)
        {
            return genius != null && GeniusList.Exists(t => t.Id == genius.Id);
        }

        public void GainNewGenius(GeniusInfo genius)
        {
            if (genius == null || ContainsGenius(genius))
            {
                return;
            }
            GeniusList.Add(genius);
            // Only the player's hero enters the new talent in GameCountManager's ledger. Saving is
            // limited to that hero inside SaveGeniusData too.
            if (IsCurrentHero)
            {
                Singleton<GameCountManager>.Instance.AddGenius(genius.Id, 1);
            }
            SaveGeniusData();
            CastData(null, genius, "GainNewGenius");
        }

        public void GainGeniusFrag(int geniusId, ObscuredInt num)
        {
            // Fragments add to what is held for the id; zero or negative amounts change nothing
            // and raise no event.
            if ((int)num <= 0)
            {
                return;
            }
            ObscuredInt held;
            GeniusFragList.TryGetValue(geniusId, out held);
            GeniusFragList[geniusId] = (int)held + (int)num;
            if (IsCurrentHero)
            {
                Singleton<GameCountManager>.Instance.AddGenius(geniusId, num);
            }
            SaveGeniusData();
            CastData(null, geniusId, "GeFragChange");
        }

        public void ExpendGeniusFrag(int geniusId, int num)
        {
            ObscuredInt held;
            // All or nothing: with 3 fragments held, spending 5 leaves the 3 and raises no event.
            // An unknown id is refused the same way.
            if (!GeniusFragList.TryGetValue(geniusId, out held) || (int)held < num)
            {
                return;
            }
            GeniusFragList[geniusId] = (int)held - num;
            if (IsCurrentHero)
            {
                Singleton<GameCountManager>.Instance.CostGenius(geniusId, num);
            }
            SaveGeniusData();
            CastData(null, geniusId, "GeFragChange");
        }

        public void EquipGenius(int slotId, GeniusInfo genius)
        {
            if (genius == null)
            {
                return;
            }
            // Same clearing as in EquipSkill: the talent leaves any other slot, and the slot's
            // previous occupant is unequipped. Unlike EquipSkill, a talent missing from GeniusList
            // is not added to it, and the slot number is not checked.
            foreach (var key in GeniusSlotInfo.Keys.ToList())
            {
                var inSlot = GeniusSlotInfo[key];
                if (inSlot != null && (inSlot.Id == genius.Id || key == slotId))
                {
                    inSlot.IsEquiped = false;
                    GeniusSlotInfo[key] = null;
                }
            }
            genius.IsEquiped = true;
            GeniusSlotInfo[slotId] = genius;
            SaveGeniusData();
            CastData(null, genius, "EquipGenius");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Genius");
        }

        public void UnEquipGenius(int slotId)
        {
            GeniusInfo genius;
            // An unknown or already empty slot changes nothing.
            if (!GeniusSlotInfo.TryGetValue(slotId, out genius) || genius == null)
            {
                return;
            }
            genius.IsEquiped = false;
            GeniusSlotInfo[slotId] = null;
            SaveGeniusData();
            CastData(genius, null, "UnEquipGenius");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Genius");
        }

        #endregion

        #region equipment, fashions and refine

        /// <summary>
        /// One entry per EquipPos once InitClassData has run; null marks an empty position.
        /// </summary>
        public Dictionary<EquipPos, EquipInfo> EquipedList { get; set; }

        public List<EquipInfo> BagEquipList { get; set; }

        /// <summary>
        /// The forge's three offers (keys 1 to 3) and their melt-value costs.
        /// </summary>
        public Dictionary<int, EquipInfo> MakeEquipList { get; set; }

        /// <summary>
        /// Keyed like MakeEquipList by offer number; the values are melt-value prices.
        /// </summary>
        public Dictionary<ObscuredInt, ObscuredInt> MakeEquipMeltCost { get; set; }

        public Dictionary<FashionPos, FashionInfo> BodyFashionList { get; set; }

        /// <summary>
        /// Owned fashions, each FasionId once through AddNewFashionToBag.
        /// </summary>
        public List<FashionInfo> BagFashionList { get; set; }

        public Dictionary<EquipPos, RefineInfo> PosRefineData { get; set; }

        /// <summary>
        /// Adds a new piece to the bag; when the bag is full it is melted down for its melt value
        /// instead.
        /// </summary>
        public void AddNewEquipToBag(EquipInfo equip, bool notify)
        {
            if (equip == null)
            {
                return;
            }
            // With the bag at or over capacity the piece is never stored. Its melt value is added,
            // only the common data is saved, and no GetEquip event is raised. Example: with 50 of
            // 50 places taken, a piece worth 12 adds 12 to MeltValue.
            if (BagEquipList.Count >= (int)BagCapacity)
            {
                MeltValue = MeltValue + (int)equip.MeltValue;
                SaveCommonData();
                return;
            }
            ForceAddEquipToBag(equip, notify);
        }

        /// <summary>
        /// Adds a piece to the bag whatever its size (rewards, the forge).
        /// </summary>
        public void ForceAddEquipToBag(EquipInfo equip, bool notify)
        {
            if (equip == null)
            {
                return;
            }
            // There is no capacity check here, so the bag may grow past BagCapacity.
            // AddNewEquipToBag then keeps melting until pieces leave the bag.
            BagEquipList.Add(equip);
            SaveEquipData();
            if (notify)
            {
                CastData(null, equip, "GetEquip");
            }
        }

        /// <summary>
        /// Buys ten more bag places (EnlargeBagData gives the price at each size).
        /// </summary>
        public void EnlargeBagCap()
        {
            var costs = Singleton<CommonData>.Instance.EnlargeBagCost;
            ObscuredInt cost;
            // The price table is keyed by the current size; a size with no entry counts as fully
            // enlarged.
            if (!costs.TryGetValue(BagCapacity, out cost))
            {
                MessageHelper.ShowShortMessage("背包已扩充到最大");
                return;
            }
            if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, cost, "扩充背包"))
            {
                // A false result stops the enlargement with nothing changed.
                return;
            }
            var larger = costs.Keys.Where(k => k > (int)BagCapacity).ToList();
            // The new size is the next larger size in the table, or 10 more when none is larger.
            // Example with prices at 50, 60 and 70: 50 becomes 60 and 70 becomes 80. At 80 there
            // is no price, so the first check stops further enlargement.
            BagCapacity = larger.Count > 0 ? larger.Min() : (int)BagCapacity + 10;
            SaveCommonData();
            CastData(null, (int)BagCapacity, "EnlargeBag");
        }

        public void AddNewFashionToBag(FashionInfo fashion)
        {
            if (fashion == null)
            {
                return;
            }
            // Owned fashions are matched by FasionId. A duplicate is not added again, yet the save
            // and the GetFashion event still run.
            if (!BagFashionList.Exists(t => t.FasionId == fashion.FasionId))
            {
                BagFashionList.Add(fashion);
            }
            SaveFashionData();
            CastData(null, fashion, "GetFashion");
        }

        /// <summary>
        /// Whether a refine step is affordable for any position, for the quick-refine button.
        /// </summary>
        public bool HaveAnyNormalRefine()
        {
            foreach (var refine in PosRefineData.Values)
            {
                if (refine != null && refine.IsRefineAvailable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refines every position once while it can be paid for.
        /// </summary>
        public void QuickRefine()
        {
            bool any = false;
            // A snapshot of the positions is walked, and each position is refined at most once per
            // call, in the dictionary's order.
            foreach (var refine in PosRefineData.Values.ToList())
            {
                if (refine != null && refine.IsRefineAvailable)
                {
                    refine.Refine();
                    any = true;
                }
            }
            // When nothing was refined, nothing is saved and no event is raised.
            if (!any)
            {
                return;
            }
            SaveRefineData();
            CastData(null, null, "QuickRefine");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Refine");
        }

        #endregion

        #region items, artifacts and dungeons

        /// <summary>
        /// Keyed by ItemInfo objects; through FindItemKey, the counts for one ID stay under a
        /// single key.
        /// </summary>
        public Dictionary<ItemInfo, ObscuredInt> ItemInfoList { get; set; }

        public List<ArtifactInfo> ArtifactList { get; set; }

        /// <summary>
        /// Dungeon id to the next level to play (1 before the first clear).
        /// </summary>
        public Dictionary<int, int> DungeonPassList { get; set; }

        public void AddNewItem(ItemInfo item, int num)
        {
            if (item == null || num <= 0)
            {
                return;
            }
            // Counts are kept under the existing key with the same ID, whatever ItemInfo object
            // the caller passes. Only an unseen ID adds the caller's object as a new key.
            var key = FindItemKey(item.ID) ?? item;
            ObscuredInt held;
            ItemInfoList.TryGetValue(key, out held);
            ItemInfoList[key] = (int)held + num;
            if (IsCurrentHero)
            {
                Singleton<GameCountManager>.Instance.AddItem(item.ID, num);
            }
            SaveItemData();
            CastData(null, item, "ItemChange");
        }

        public void AddNewItem(ItemInfo item, ObscuredInt num)
        {
            AddNewItem(item, (int)num);
        }

        public void RemoveItem(ItemInfo item, int num)
        {
            if (item == null || num <= 0)
            {
                return;
            }
            // An item ID that was never in the list is ignored: nothing is removed, counted or
            // saved.
            var key = FindItemKey(item.ID);
            if (key == null)
            {
                return;
            }
            // The key stays at 0: windows and cost checks index every catalogue item directly.
            ItemInfoList[key] = Math.Max((int)ItemInfoList[key] - num, 0);
            if (IsCurrentHero)
            {
                Singleton<GameCountManager>.Instance.CostItem(item.ID, num);
            }
            SaveItemData();
            CastData(null, item, "ItemChange");
        }

        public void RemoveItem(ItemInfo item, ObscuredInt num)
        {
            RemoveItem(item, (int)num);
        }

        private ItemInfo FindItemKey(int id)
        {
            // A linear scan by ID over every key.
            foreach (var key in ItemInfoList.Keys)
            {
                if (key.ID == id)
                {
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Clearing a dungeon's first level gives its artifact.
        /// </summary>
        public void UnlockArtifact(int dungeonId)
        {
            // One artifact per dungeon: a second unlock for the same dungeon does nothing, and so
            // does a dungeon with no artifact.
            if (ArtifactList.Exists(t => t.UnlockDungeonId == dungeonId))
            {
                return;
            }
            var template = Singleton<ArtifactManager>.Instance.GetArtifactByDungeonId(dungeonId);
            if (template == null)
            {
                return;
            }
            // A new ArtifactInfo is built from the template's save data instead of adding the
            // template itself, and its owner is set before it joins the list.
            var artifact = new ArtifactInfo(template.GetSaveData());
            artifact.SetOwner(this);
            ArtifactList.Add(artifact);
            SaveArtifactData();
            CastData(null, artifact, "NewArtifact");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
        }

        #endregion

        #region pets, jewels and totems

        /// <summary>
        /// The pets in the fighting slots.
        /// </summary>
        public virtual Dictionary<int, PetInfo> CurrentPetSlot
        {
            // The player's hero reads pets, jewels and totems from the global managers. These
            // members are virtual, so a subclass can supply its own.
            get { return Singleton<PetManager>.Instance.CurrentPetSlot; }
        }

        /// <summary>
        /// The slotted pets, as the fight reads them.
        /// </summary>
        public virtual List<IPetData> MyPetList
        {
            get
            {
                var list = new List<IPetData>();
                var slots = CurrentPetSlot;
                if (slots == null)
                {
                    return list;
                }
                foreach (var pet in slots.Values)
                {
                    if (pet != null)
                    {
                        list.Add(pet);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Every pet the hero owns.
        /// </summary>
        public virtual List<PetInfo> MyPetInfoList
        {
            get { return Singleton<PetManager>.Instance.CurrentPetList; }
        }

        /// <summary>
        /// Jewel id to how many are set in the equipment.
        /// </summary>
        public virtual Dictionary<ObscuredInt, ObscuredInt> MyJewelList
        {
            get { return Singleton<JewelManager>.Instance.EquipedJewelList; }
        }

        /// <summary>
        /// The skills of the super jewels set in the equipment, one copy for each jewel.
        /// </summary>
        public virtual List<JewelSkillInfo> MyJewelSkillList
        {
            get
            {
                var list = new List<JewelSkillInfo>();
                var jewels = Singleton<JewelManager>.Instance;
                foreach (KeyValuePair<ObscuredInt, ObscuredInt> pair in MyJewelList)
                {
                    JewelBaseInfo jewel;
                    // Jewels set zero times, unknown ids and non-super jewels add nothing.
                    // Example: super jewel 7 set twice gives two separate copies of its skill.
                    if ((int)pair.Value <= 0 || !jewels.AllJewelList.TryGetValue(pair.Key, out jewel))
                    {
                        continue;
                    }
                    if (jewel.ThisJewelType != JewelType.Super)
                    {
                        continue;
                    }
                    for (int i = 0; i < (int)pair.Value; i++)
                    {
                        list.Add(((SuperJewelInfo)jewel).ThisSkill.GetCopy());
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Each totem's current bonus is added flat in UpdateUniversalData.
        /// </summary>
        public virtual List<TotemInfo> MyTotemInfo
        {
            get { return Singleton<TotemManager>.Instance.MyTotemList; }
        }

        #endregion

        #region life cycle

        /// <summary>
        /// Gives the slot tables their empty slots.
        /// </summary>
        public virtual void InitClassData()
        {
            // Each table is cleared before it is filled, so calling this again leaves every slot
            // empty instead of adding duplicate keys, which Dictionary.Add would reject.
            SkillSlotInfo.Clear();
            for (int i = 1; i <= SkillSlotCount; i++)
            {
                SkillSlotInfo.Add(i, null);
            }
            GeniusSlotInfo.Clear();
            for (int i = 1; i <= GeniusSlotCount; i++)
            {
                GeniusSlotInfo.Add(i, null);
            }
            EquipedList.Clear();
            // One null entry per EquipPos member. Later code assigns by position, and
            // UpdateUniversalData skips the nulls.
            foreach (EquipPos pos in Enum.GetValues(typeof(EquipPos)))
            {
                EquipedList.Add(pos, null);
            }
            BodyFashionList.Clear();
            foreach (FashionPos pos in Enum.GetValues(typeof(FashionPos)))
            {
                BodyFashionList.Add(pos, null);
            }
            _mySkillList.Clear();
        }

        /// <summary>
        /// A fresh hero of the same class (the template stays untouched).
        /// </summary>
        public HeroInfo GetCopy()
        {
            // Only identity, growth and diamonds are copied; level, items, slots and the rest
            // start as the constructor leaves them.
            var copy = new HeroInfo();
            copy.ID = ID;
            copy.HeroName = HeroName;
            copy.HeroType = HeroType;
            copy.attriGrowth = attriGrowth;
            // The copy is not User.Me.CurHero at this point, so the Diamond setter enters nothing
            // in the ledger and raises no event.
            copy.Diamond = Diamond;
            copy.InitClassData();
            return copy;
        }

        private bool IsCurrentHero
        {
            // Every save, ledger entry and CastData event is gated on this reference test, so
            // heroes other than User.Me.CurHero never write save data or notify the windows.
            get { return User.Me != null && ReferenceEquals(User.Me.CurHero, this); }
        }

        private void CastData(object oldValue, object newValue, string key)
        {
            if (IsCurrentHero)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", oldValue, newValue, key);
            }
        }

        /// <summary>
        /// A new hero: level 1, an empty bag, open dungeons at their first level, the forge's first
        /// offers.
        /// </summary>
        public void InitHeroData()
        {
            // Fashions have no Init step, so they stay as the constructor left them, and nothing
            // is saved here. InitEquipData creates the forge offers only for the player's hero, so
            // User.Me.CurHero must already be this object. InitGeniusData, InitItemData and
            // InitDungeonData read catalogues from their managers, so those must be loaded first.
            InitCommonData();
            InitAttriData();
            InitSkillData();
            InitGeniusData();
            InitEquipData();
            InitRefineData();
            InitItemData();
            InitArtifactData();
            InitDungeonData();
        }

        public void SaveHeroData()
        {
            // Each Save* writes nothing unless this is the player's hero; SaveCommonData still
            // builds its data either way.
            SaveCommonData();
            SaveAttriData();
            SaveSkillData();
            SaveGeniusData();
            SaveEquipData();
            SaveFashionData();
            SaveRefineData();
            SaveItemData();
            SaveArtifactData();
            SaveDungeonData();
        }

        public void LoadHeroData()
        {
            // Each part loads on its own. A part with no local entry ends as its Init* would leave
            // it, and common data falls back to InitCommonData.
            LoadCommonData();
            LoadAttriData();
            LoadSkillData();
            LoadGeniusData();
            LoadEquipData();
            LoadFashionData();
            LoadRefineData();
            LoadItemData();
            LoadArtifactData();
            LoadDungeonData();
        }

        /// <summary>
        /// After every manager has loaded (the main scene is about to start): listen for changes
        /// of the attributes and work them out.
        /// </summary>
        public void RefreshData()
        {
            if (!isListening)
            {
                Singleton<MessageManager>.Instance.AddListener(OnTotalPowerEvent, "TotalPower");
                isListening = true;
            }
            foreach (var artifact in ArtifactList)
            {
                // Every artifact gets this hero as its owner again, whatever list it was loaded
                // from.
                artifact.SetOwner(this);
            }
            UpdateFinalAttribute();
        }

        /// <summary>
        /// A rebirth starts the hero again at level 1 with no stage progress, points, equipment or
        /// skills; talents, fragments, fashions, items, artifacts and dungeons stay.
        /// </summary>
        public void RebornHero()
        {
            // Gold, diamonds, melt value, honour, bag size and the forge offers are untouched too.
            // Nothing is saved here, so the caller has to save afterwards or the reset is lost on
            // the next load.
            CurLevel = 1;
            CurExp = 0;
            curMaxStage = 1;
            LeftAttribute = 0;
            userBaseFLAttribute.Clear();
            unSavedAttribute.Clear();
            StageChestGetList.Clear();
            BagEquipList.Clear();
            foreach (var pos in EquipedList.Keys.ToList())
            {
                EquipedList[pos] = null;
            }
            foreach (var skill in SkillList)
            {
                skill.IsSelect = false;
            }
            SkillList.Clear();
            foreach (var slot in SkillSlotInfo.Keys.ToList())
            {
                SkillSlotInfo[slot] = null;
            }
            _mySkillList.Clear();
            // Refine levels go back to 0 through InitRefineData, and the attributes are then
            // rebuilt without them.
            InitRefineData();
            UpdateFinalAttribute();
        }

        #endregion

        #region common data

        public void InitCommonData()
        {
            // Diamonds are left as they are, so diamonds set by GetCopy survive. Gold and honour
            // are set through their fields, which raises no events.
            CurLevel = 1;
            CurExp = 0;
            curMaxStage = 1;
            gold = 0;
            MeltValue = 0;
            currentHonour = 0;
            totalHonour = 0;
            FriendCoin = 0;
            LeftAttribute = 0;
            BagCapacity = InitBagCapacity;
            BonusScore = 0;
            WinCount = 0;
            LoseCount = 0;
            StageChestGetList = new List<int>();
            DiscountCount = 0;
            DiscountVersion = 0;
            PetDiscountCount = 0;
            PetDiscountVersion = 0;
        }

        /// <summary>
        /// Saves level, currencies and counters locally and to the server (heroCommonData), and
        /// returns what was saved.
        /// </summary>
        public HeroCommonSaveData SaveCommonData()
        {
            // Built from the properties for any hero, so a caller can read another hero's data
            // from the return value. StageChestGetList is copied, so later changes to it do not
            // alter the saved object.
            var data = new HeroCommonSaveData
            {
                BagCapacity = BagCapacity,
                CurMaxStage = CurMaxStage,
                LeftAttribute = LeftAttribute,
                CurLevel = CurLevel,
                CurExp = CurExp,
                Gold = Gold,
                Diamond = Diamond,
                MeltValue = MeltValue,
                CurrentHonour = CurrentHonour,
                FriendCoin = FriendCoin,
                TotalHonour = TotalHonour,
                BonusScore = BonusScore,
                WinCount = WinCount,
                LoseCount = LoseCount,
                StageChestGetData = new List<int>(StageChestGetList),
                DiscountCount = DiscountCount,
                DiscountVersion = DiscountVersion,
                PetDiscountCount = PetDiscountCount,
                PetDiscountVersion = PetDiscountVersion,
            };
            if (IsCurrentHero)
            {
                LocalSaveDataManager.Instance.SaveHeroData(CommonDataKey, data);
                Singleton<ServerDataManager>.Instance.SaveHeroCommonData(data);
            }
            return data;
        }

        public void LoadCommonData()
        {
            var data = LocalSaveDataManager.Instance.LoadHeroData<HeroCommonSaveData>(CommonDataKey);
            // With no local entry, the hero gets new-hero values.
            if (data == null)
            {
                InitCommonData();
                return;
            }
            SetCommonData(data);
        }

        private void SetCommonData(HeroCommonSaveData data)
        {
            // Guards against empty saves: a capacity of 0 becomes 50, and a stage or level below 1
            // becomes 1. TotalPower is not part of this data.
            BagCapacity = data.BagCapacity > 0 ? data.BagCapacity : InitBagCapacity;
            curMaxStage = Math.Max(1, data.CurMaxStage);
            LeftAttribute = data.LeftAttribute;
            CurLevel = Math.Max(1, data.CurLevel);
            CurExp = data.CurExp;
            gold = data.Gold;
            diamond = data.Diamond;
            MeltValue = data.MeltValue;
            currentHonour = data.CurrentHonour;
            FriendCoin = data.FriendCoin;
            totalHonour = data.TotalHonour;
            BonusScore = data.BonusScore;
            WinCount = data.WinCount;
            LoseCount = data.LoseCount;
            StageChestGetList = data.StageChestGetData != null ? new List<int>(data.StageChestGetData) : new List<int>();
            DiscountCount = data.DiscountCount;
            DiscountVersion = data.DiscountVersion;
            PetDiscountCount = data.PetDiscountCount;
            PetDiscountVersion = data.PetDiscountVersion;
        }

        #endregion

        #region attribute points

        public void InitAttriData()
        {
            userBaseFLAttribute.Clear();
            unSavedAttribute.Clear();
        }

        public void SaveAttriData(out UserAttriSaveData data)
        {
            // Only confirmed points go into the save; pending ones are not saved.
            data = new UserAttriSaveData
            {
                Strength = userBaseFLAttribute.Strength,
                Agility = userBaseFLAttribute.Agility,
                Intelligence = userBaseFLAttribute.Intelligence,
                Spirit = userBaseFLAttribute.Spirit,
                Stamina = userBaseFLAttribute.Stamina,
                Luck = userBaseFLAttribute.Luck,
            };
        }

        public void SaveAttriData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            UserAttriSaveData data;
            SaveAttriData(out data);
            LocalSaveDataManager.Instance.SaveHeroData(AttriDataKey, data);
            Singleton<ServerDataManager>.Instance.SaveHeroAttriData(userBaseFLAttribute);
        }

        public void LoadAttriData()
        {
            var data = LocalSaveDataManager.Instance.LoadHeroData<UserAttriSaveData>(AttriDataKey);
            // Cleared first, so a missing save leaves no points from before; pending points are
            // cleared as well.
            InitAttriData();
            if (data != null)
            {
                SetAttriData(data.Strength, data.Agility, data.Intelligence, data.Spirit, data.Stamina, data.Luck);
            }
        }

        private void SetAttriData(float strength, float agility, float intelligence, float spirit, float stamina, float luck)
        {
            userBaseFLAttribute.Strength = strength;
            userBaseFLAttribute.Agility = agility;
            userBaseFLAttribute.Intelligence = intelligence;
            userBaseFLAttribute.Spirit = spirit;
            userBaseFLAttribute.Stamina = stamina;
            userBaseFLAttribute.Luck = luck;
        }

        #endregion

        #region skill data

        public void InitSkillData()
        {
            SkillList.Clear();
            SkillSlotInfo.Clear();
            for (int i = 1; i <= SkillSlotCount; i++)
            {
                SkillSlotInfo.Add(i, null);
            }
            _mySkillList.Clear();
        }

        public void SaveSkillData(out List<SkillSaveData> skillDataList, out List<SkillSlotSaveData> skillSlotList)
        {
            skillDataList = new List<SkillSaveData>();
            foreach (var skill in SkillList)
            {
                // Each learnt skill's level and IsSelect flag are saved here; the slot it sits in
                // is saved separately.
                skillDataList.Add(new SkillSaveData { ID = skill.Id, IsSelect = skill.IsSelect, CurrentLevel = skill.CurrentLevel });
            }
            skillSlotList = new List<SkillSlotSaveData>();
            foreach (var pair in SkillSlotInfo)
            {
                if (pair.Value != null)
                {
                    // Only filled slots are saved, as the slot number and the skill Id.
                    skillSlotList.Add(new SkillSlotSaveData(pair.Key, pair.Value.Id));
                }
            }
        }

        public void SaveSkillData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            List<SkillSaveData> skills;
            List<SkillSlotSaveData> slots;
            SaveSkillData(out skills, out slots);
            LocalSaveDataManager.Instance.SaveHeroData(SkillDataKey, skills);
            LocalSaveDataManager.Instance.SaveHeroData(SkillSlotDataKey, slots);
            Singleton<ServerDataManager>.Instance.SaveHeroSkillData(skills, slots);
        }

        public void LoadSkillData()
        {
            LoadSkillData(LocalSaveDataManager.Instance.LoadHeroDataList<SkillSaveData>(SkillDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<SkillSlotSaveData>(SkillSlotDataKey));
        }

        public void LoadSkillData(List<SkillSaveData> skillDataList, List<SkillSlotSaveData> skillSlotList)
        {
            // The reset gives empty slots 1 to 3 before the saved slots refill them.
            InitSkillData();
            if (skillDataList != null)
            {
                foreach (var save in skillDataList)
                {
                    SkillList.Add(new SkillInfo(save));
                }
            }
            if (skillSlotList != null)
            {
                foreach (var slot in skillSlotList)
                {
                    // A slot naming a skill that was not restored stays empty. The slot number is
                    // used as saved, without a range check.
                    var skill = SkillList.Find(t => t.Id == slot.SkillID);
                    if (skill == null)
                    {
                        continue;
                    }
                    skill.IsSelect = true;
                    skill.SkillSlotId = slot.SlotID;
                    SkillSlotInfo[slot.SlotID] = skill;
                }
            }
        }

        #endregion

        #region genius data

        public void InitGeniusData()
        {
            GeniusList.Clear();
            GeniusSlotInfo.Clear();
            for (int i = 1; i <= GeniusSlotCount; i++)
            {
                GeniusSlotInfo.Add(i, null);
            }
            GeniusFragList.Clear();
            // Every rune at 0: rewards and windows index the list by any rune's id.
            foreach (var genius in Singleton<GeniusManager>.Instance.AllGeniusList)
            {
                GeniusFragList[genius.Id] = 0;
            }
            ChestGeniusList = new List<ChestGenuisInfo>();
        }

        private void GetGeniusSaveData(out List<GeniusSaveData> geniusList, out List<GeniusSlotSaveData> slotList,
            out List<GeniusFragSaveData> fragList)
        {
            geniusList = new List<GeniusSaveData>();
            foreach (var genius in GeniusList)
            {
                geniusList.Add(genius.GetSaveData());
            }
            slotList = new List<GeniusSlotSaveData>();
            foreach (var pair in GeniusSlotInfo)
            {
                if (pair.Value != null)
                {
                    slotList.Add(new GeniusSlotSaveData(pair.Key, pair.Value.Id));
                }
            }
            fragList = new List<GeniusFragSaveData>();
            foreach (var pair in GeniusFragList)
            {
                // Every entry is saved, zeros included.
                fragList.Add(new GeniusFragSaveData(pair.Key, pair.Value));
            }
        }

        public void SaveGeniusData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            List<GeniusSaveData> geniusList;
            List<GeniusSlotSaveData> slotList;
            List<GeniusFragSaveData> fragList;
            GetGeniusSaveData(out geniusList, out slotList, out fragList);
            LocalSaveDataManager.Instance.SaveHeroData(GeniusDataKey, geniusList);
            LocalSaveDataManager.Instance.SaveHeroData(GeniusSlotDataKey, slotList);
            LocalSaveDataManager.Instance.SaveHeroData(GeniusFragDataKey, fragList);
            LocalSaveDataManager.Instance.SaveHeroData(GeniusChestDataKey, ChestGeniusList);
            Singleton<ServerDataManager>.Instance.SaveHeroGeniusData(geniusList, slotList, fragList, ChestGeniusList);
        }

        public void LoadGeniusData()
        {
            LoadGeniusData(LocalSaveDataManager.Instance.LoadHeroDataList<GeniusSaveData>(GeniusDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<GeniusSlotSaveData>(GeniusSlotDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<GeniusFragSaveData>(GeniusFragDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<ChestGenuisInfo>(GeniusChestDataKey));
        }

        public void LoadGeniusData(List<GeniusSaveData> geniusSaveDataList, List<GeniusSlotSaveData> geniusSlotList,
            List<GeniusFragSaveData> geniusFragList, List<ChestGenuisInfo> geniusDummyList)
        {
            InitGeniusData();
            if (geniusSaveDataList != null)
            {
                foreach (var save in geniusSaveDataList)
                {
                    GeniusList.Add(new GeniusInfo(save));
                }
            }
            if (geniusSlotList != null)
            {
                foreach (var slot in geniusSlotList)
                {
                    var genius = GeniusList.Find(t => t.Id == slot.GeniusID);
                    // Slots naming unknown talents, or slot numbers outside 1 to 6, are skipped;
                    // the skill loader has no such slot check.
                    if (genius == null || !GeniusSlotInfo.ContainsKey(slot.SlotID))
                    {
                        continue;
                    }
                    genius.IsEquiped = true;
                    GeniusSlotInfo[slot.SlotID] = genius;
                }
            }
            if (geniusFragList != null)
            {
                foreach (var frag in geniusFragList)
                {
                    // Saved counts overwrite the zeros from InitGeniusData. Runes absent from the
                    // save stay at 0, and ids absent from the catalogue are added.
                    GeniusFragList[frag.GeniusID] = frag.CurNum;
                }
            }
            if (geniusDummyList != null)
            {
                // A null chest list keeps the empty one that InitGeniusData made.
                ChestGeniusList = new List<ChestGenuisInfo>(geniusDummyList);
            }
        }

        #endregion

        #region equipment data

        /// <summary>
        /// An empty bag and body, and the forge's three first offers.
        /// </summary>
        public void InitEquipData()
        {
            BagEquipList.Clear();
            foreach (var pos in EquipedList.Keys.ToList())
            {
                EquipedList[pos] = null;
            }
            MakeEquipList.Clear();
            MakeEquipMeltCost.Clear();
            if (IsCurrentHero)
            {
                // Offers 1 to 3 are requested from EquipManager only for the player's hero.
                for (int i = 1; i <= 3; i++)
                {
                    Singleton<EquipManager>.Instance.CreateEquipToMake(i);
                }
            }
        }

        public void SaveEquipData(out List<EquipSaveData> bagSaveData, out List<EquipSaveData> wearSaveData,
            out List<EquipSaveData> forgeSaveData, out string forgeCost)
        {
            bagSaveData = new List<EquipSaveData>();
            foreach (var equip in BagEquipList)
            {
                bagSaveData.Add(equip.GetSaveData());
            }
            wearSaveData = new List<EquipSaveData>();
            foreach (var equip in EquipedList.Values)
            {
                if (equip != null)
                {
                    wearSaveData.Add(equip.GetSaveData());
                }
            }
            forgeSaveData = new List<EquipSaveData>();
            // Forge offers are written sorted by key, so the loader can rebuild keys 1 to n from
            // list positions.
            foreach (var key in MakeEquipList.Keys.OrderBy(k => k))
            {
                forgeSaveData.Add(MakeEquipList[key].GetSaveData());
            }
            // Obscured keys and values become plain ints before the costs are serialised.
            var cost = new Dictionary<int, int>();
            foreach (var pair in MakeEquipMeltCost)
            {
                cost[pair.Key] = pair.Value;
            }
            forgeCost = JsonHelper.Serialize(cost);
        }

        public void SaveEquipData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            List<EquipSaveData> bag;
            List<EquipSaveData> wear;
            List<EquipSaveData> forge;
            string forgeCost;
            SaveEquipData(out bag, out wear, out forge, out forgeCost);
            LocalSaveDataManager.Instance.SaveHeroData(BagEquipDataKey, bag);
            LocalSaveDataManager.Instance.SaveHeroData(WearEquipDataKey, wear);
            LocalSaveDataManager.Instance.SaveHeroData(ForgeEquipDataKey, forge);
            LocalSaveDataManager.Instance.SaveHeroData(ForgeCostDataKey, forgeCost);
            Singleton<ServerDataManager>.Instance.SaveHeroEquipData(bag, wear, forge, forgeCost);
        }

        public void LoadEquipData()
        {
            // Argument order: the worn pieces come first, then the bag, then the forge offers and
            // their costs.
            LoadEquipData(LocalSaveDataManager.Instance.LoadHeroDataList<EquipSaveData>(WearEquipDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<EquipSaveData>(BagEquipDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<EquipSaveData>(ForgeEquipDataKey),
                LocalSaveDataManager.Instance.LoadHeroData<string>(ForgeCostDataKey));
        }

        /// <summary>
        /// The worn pieces, the bag, the forge's offers (in order, keys 1 to 3) and their costs
        /// (JSON: offer number to melt value).
        /// </summary>
        public void LoadEquipData(List<EquipSaveData> equipSaveData, List<EquipSaveData> bagSaveData,
            List<EquipSaveData> rescueSaveData, string equipData)
        {
            BagEquipList.Clear();
            foreach (var pos in EquipedList.Keys.ToList())
            {
                EquipedList[pos] = null;
            }
            MakeEquipList.Clear();
            MakeEquipMeltCost.Clear();
            if (equipSaveData != null)
            {
                foreach (var save in equipSaveData)
                {
                    var equip = new EquipInfo(save, this);
                    // If two worn pieces share a position, the later one wins.
                    EquipedList[equip.EquipPosition] = equip;
                }
            }
            if (bagSaveData != null)
            {
                foreach (var save in bagSaveData)
                {
                    BagEquipList.Add(new EquipInfo(save, this));
                }
            }
            if (rescueSaveData != null)
            {
                for (int i = 0; i < rescueSaveData.Count; i++)
                {
                    // List position 0 becomes offer 1, and so on. Unlike InitEquipData, no new
                    // offers are created when the list is empty.
                    MakeEquipList[i + 1] = new EquipInfo(rescueSaveData[i], this);
                }
            }
            // An empty or null cost text leaves the forge with no costs.
            foreach (var pair in ParseIntDic(equipData))
            {
                MakeEquipMeltCost[pair.Key] = pair.Value;
            }
        }

        #endregion

        #region fashion data

        public void SaveFashionData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            var bag = new List<FashionSaveData>();
            foreach (var fashion in BagFashionList)
            {
                // Only ids are saved; on load, the fashion's data comes from FashionManager's
                // catalogue.
                bag.Add(new FashionSaveData { FashionId = fashion.FasionId });
            }
            var wear = new List<FashionSaveData>();
            foreach (var fashion in BodyFashionList.Values)
            {
                if (fashion != null)
                {
                    wear.Add(new FashionSaveData { FashionId = fashion.FasionId });
                }
            }
            LocalSaveDataManager.Instance.SaveHeroData(BagFashionDataKey, bag);
            LocalSaveDataManager.Instance.SaveHeroData(WearFashionDataKey, wear);
            Singleton<ServerDataManager>.Instance.SaveHeroFashionData(bag, wear);
        }

        public void LoadFashionData()
        {
            // The clear is needed here because the list-based loader leaves a part untouched when
            // its list is null.
            BagFashionList.Clear();
            foreach (var pos in BodyFashionList.Keys.ToList())
            {
                BodyFashionList[pos] = null;
            }
            LoadFashionData(LocalSaveDataManager.Instance.LoadHeroDataList<FashionSaveData>(BagFashionDataKey),
                LocalSaveDataManager.Instance.LoadHeroDataList<FashionSaveData>(WearFashionDataKey));
        }

        /// <summary>
        /// Fills the fashion bag from the first list and dresses the hero from the second; a null
        /// list leaves its part as it is.
        /// </summary>
        public void LoadFashionData(List<FashionSaveData> fashionSaveData, List<FashionSaveData> fashionBagData)
        {
            if (fashionSaveData != null)
            {
                BagFashionList.Clear();
                foreach (var save in fashionSaveData)
                {
                    // Unknown ids are dropped, and each bag fashion is a copy of its catalogue
                    // entry.
                    var fashion = Singleton<FashionManager>.Instance.GetFashionById(save.FashionId);
                    if (fashion != null)
                    {
                        BagFashionList.Add(fashion.GetCopy());
                    }
                }
            }
            if (fashionBagData != null)
            {
                foreach (var save in fashionBagData)
                {
                    var fashion = Singleton<FashionManager>.Instance.GetFashionById(save.FashionId);
                    if (fashion == null)
                    {
                        continue;
                    }
                    var owned = BagFashionList.Find(t => t.FasionId == fashion.FasionId);
                    // A worn fashion reuses the bag's object when owned, so bag and body share it;
                    // otherwise it is a new copy. A later fashion for the same position replaces
                    // an earlier one.
                    BodyFashionList[fashion.FaPosition] = owned ?? fashion.GetCopy();
                }
            }
        }

        #endregion

        #region refine data

        /// <summary>
        /// Every position at refine level 0.
        /// </summary>
        public void InitRefineData()
        {
            PosRefineData.Clear();
            foreach (EquipPos pos in Enum.GetValues(typeof(EquipPos)))
            {
                // One RefineInfo per EquipPos, so every position exists before any refine has
                // happened.
                PosRefineData.Add(pos, new RefineInfo(new RefineAttriSaveData
                {
                    Position = pos.ToString(),
                    CurrentLevel = 0,
                    CurrentRank = 0,
                }));
            }
        }

        private List<RefineAttriSaveData> GetRefineSaveData()
        {
            var list = new List<RefineAttriSaveData>();
            foreach (var refine in PosRefineData.Values)
            {
                list.Add(new RefineAttriSaveData
                {
                    Position = refine.EquipPosition.ToString(),
                    CurrentLevel = refine.CurLevel,
                    CurrentRank = refine.CurRank,
                });
            }
            return list;
        }

        public void SaveRefineData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            LocalSaveDataManager.Instance.SaveHeroData(RefineDataKey, GetRefineSaveData());
            Singleton<ServerDataManager>.Instance.SaveHeroRefineData();
        }

        public void LoadRefineData()
        {
            LoadRefineData(LocalSaveDataManager.Instance.LoadHeroDataList<RefineAttriSaveData>(RefineDataKey));
        }

        private void LoadRefineData(List<RefineAttriSaveData> list)
        {
            // Reset first, so positions absent from the save stay at level 0.
            InitRefineData();
            if (list == null)
            {
                return;
            }
            foreach (var save in list)
            {
                // The saved name must be an EquipPos member. Otherwise Enum.Parse throws and the
                // rest of the list is not read.
                var pos = (EquipPos)Enum.Parse(typeof(EquipPos), save.Position);
                PosRefineData[pos] = new RefineInfo(save);
            }
        }

        #endregion

        #region item data

        public void InitItemData()
        {
            ItemInfoList.Clear();
            foreach (var item in Singleton<ItemManager>.Instance.AllItemDic.Values)
            {
                // Needs ItemManager's catalogue loaded; every catalogue item gets an entry at 0.
                ItemInfoList[item] = 0;
            }
        }

        /// <summary>
        /// The bag's items as JSON: item id to count.
        /// </summary>
        public void SaveItemData(out string itemData)
        {
            var items = new Dictionary<int, int>();
            foreach (var pair in ItemInfoList)
            {
                // Zero counts are saved too, and the keys become item ids.
                items[pair.Key.ID] = pair.Value;
            }
            itemData = JsonHelper.Serialize(items);
        }

        public void SaveItemData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            string itemData;
            SaveItemData(out itemData);
            LocalSaveDataManager.Instance.SaveHeroData(ItemDataKey, itemData);
            Singleton<ServerDataManager>.Instance.SaveHeroItemData(itemData);
        }

        public void LoadItemData()
        {
            LoadItemData(LocalSaveDataManager.Instance.LoadHeroData<string>(ItemDataKey));
        }

        private void LoadItemData(string itemData)
        {
            InitItemData();
            foreach (var pair in ParseIntDic(itemData))
            {
                var item = Singleton<ItemManager>.Instance.GetItemInfoByID(pair.Key);
                // Ids unknown to ItemManager and counts of 0 or less are dropped, so those items
                // stay at 0.
                if (item != null && pair.Value > 0)
                {
                    ItemInfoList[item] = pair.Value;
                }
            }
        }

        #endregion

        #region artifact data

        public void InitArtifactData()
        {
            ArtifactList.Clear();
        }

        public void SaveArtifactData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            var list = ArtifactList.Select(t => t.GetSaveData()).ToList();
            LocalSaveDataManager.Instance.SaveHeroData(ArtifactDataKey, list);
            Singleton<ServerDataManager>.Instance.SaveHeroArtifactData(list);
        }

        public void LoadArtifactData()
        {
            LoadArtifactData(LocalSaveDataManager.Instance.LoadHeroDataList<ArtifactSaveData>(ArtifactDataKey));
        }

        private void LoadArtifactData(List<ArtifactSaveData> list)
        {
            ArtifactList.Clear();
            if (list == null)
            {
                return;
            }
            foreach (var save in list)
            {
                var artifact = new ArtifactInfo(save);
                artifact.SetOwner(this);
                ArtifactList.Add(artifact);
            }
        }

        #endregion

        #region dungeon data

        /// <summary>
        /// Every dungeon at its first level.
        /// </summary>
        public void InitDungeonData()
        {
            DungeonPassList.Clear();
            foreach (int dungeonId in Singleton<DungeonManager>.Instance.AllDungeonList.Keys)
            {
                // Each dungeon starts with level 1 as the next to play.
                DungeonPassList[dungeonId] = 1;
            }
        }

        public void SaveDungeonData()
        {
            if (!IsCurrentHero)
            {
                return;
            }
            var list = DungeonPassList.Select(p => new DungeonSaveData { DungeonId = p.Key, PassStageId = p.Value }).ToList();
            LocalSaveDataManager.Instance.SaveHeroData(DungeonDataKey, list);
            Singleton<ServerDataManager>.Instance.SaveHeroDungeonData(list);
        }

        public void LoadDungeonData()
        {
            LoadDungeonData(LocalSaveDataManager.Instance.LoadHeroDataList<DungeonSaveData>(DungeonDataKey));
        }

        private void LoadDungeonData(List<DungeonSaveData> list)
        {
            InitDungeonData();
            if (list == null)
            {
                return;
            }
            foreach (var save in list)
            {
                // Saved levels overwrite the defaults. A saved id missing from the catalogue is
                // added as it is, and dungeons new to the catalogue keep 1.
                DungeonPassList[save.DungeonId] = save.PassStageId;
            }
        }

        #endregion

        #region server data

        /// <summary>
        /// Restores the hero from the server's copy of its saves (selectHero's recoveryData: each
        /// hero* event's last payload under its name). A part the server has not got starts as for
        /// a new hero.
        /// </summary>
        public void LoadServerData(JsonData data)
        {
            JsonData part;

            // Numbers go through ReadInt or ReadFloat, so a missing field reads as 0 and
            // SetCommonData then lifts capacity, stage and level to their minimums. The chest list
            // arrives as comma-separated text, not JSON.
            if (TryGetPart(data, "heroCommonData", out part))
            {
                var common = new HeroCommonSaveData
                {
                    BagCapacity = ReadInt(part, "BagCapacity"),
                    CurMaxStage = ReadInt(part, "CurMaxStage"),
                    LeftAttribute = ReadInt(part, "LeftAttribute"),
                    CurLevel = ReadInt(part, "CurLevel"),
                    CurExp = ReadFloat(part, "CurExp"),
                    Gold = ReadFloat(part, "Gold"),
                    Diamond = ReadInt(part, "Diamond"),
                    MeltValue = ReadInt(part, "MeltValue"),
                    CurrentHonour = ReadInt(part, "CurrentHonour"),
                    TotalHonour = ReadInt(part, "TotalHonour"),
                    FriendCoin = ReadInt(part, "FriendCoin"),
                    DiscountCount = ReadInt(part, "DiscountCount"),
                    DiscountVersion = ReadInt(part, "DiscountVersion"),
                    PetDiscountCount = ReadInt(part, "PetDiscountCount"),
                    PetDiscountVersion = ReadInt(part, "PetDiscountVersion"),
                    StageChestGetData = ParseIntList(ReadString(part, "StageChestData")),
                };
                SetCommonData(common);
                // TotalPower is taken straight from the server's CurrentPower, without recounting.
                TotalPower = ReadInt(part, "CurrentPower");
            }
            else
            {
                InitCommonData();
            }

            // Cleared whatever the data holds, so a missing attribute part leaves no allotted
            // points.
            InitAttriData();
            if (TryGetPart(data, "heroAttriData", out part))
            {
                SetAttriData(ReadFloat(part, "Strength"), ReadFloat(part, "Agility"), ReadFloat(part, "Intelligence"),
                    ReadFloat(part, "Spirit"), ReadFloat(part, "Stamina"), ReadFloat(part, "Luck"));
            }

            if (TryGetPart(data, "heroSkillData", out part))
            {
                // Each list field is JSON text inside the part. ReadString turns a nested array
                // back into JSON text, so JsonToClasses can read either form.
                LoadSkillData(JsonHelper.JsonToClasses<SkillSaveData>(ReadString(part, "SkillData")),
                    JsonHelper.JsonToClasses<SkillSlotSaveData>(ReadString(part, "SkillSlotData")));
            }
            else
            {
                InitSkillData();
            }

            if (TryGetPart(data, "heroGeniusData", out part))
            {
                LoadGeniusData(JsonHelper.JsonToClasses<GeniusSaveData>(ReadString(part, "GeniusData")),
                    JsonHelper.JsonToClasses<GeniusSlotSaveData>(ReadString(part, "GeniusSlotData")),
                    JsonHelper.JsonToClasses<GeniusFragSaveData>(ReadString(part, "GeniusFragData")),
                    JsonHelper.JsonToClasses<ChestGenuisInfo>(ReadString(part, "GeniusChestData")));
            }
            else
            {
                InitGeniusData();
            }

            if (TryGetPart(data, "heroEquipData", out part))
            {
                LoadEquipData(JsonHelper.JsonToClasses<EquipSaveData>(ReadString(part, "WearEquipData")),
                    JsonHelper.JsonToClasses<EquipSaveData>(ReadString(part, "BagEquipData")),
                    JsonHelper.JsonToClasses<EquipSaveData>(ReadString(part, "ForgeEquipData")),
                    ReadString(part, "ForgeCostData"));
            }
            else
            {
                InitEquipData();
            }

            // Fashions are cleared before the optional load, so with no fashion part the hero ends
            // with none.
            BagFashionList.Clear();
            foreach (var pos in BodyFashionList.Keys.ToList())
            {
                BodyFashionList[pos] = null;
            }
            if (TryGetPart(data, "heroFashionData", out part))
            {
                LoadFashionData(JsonHelper.JsonToClasses<FashionSaveData>(ReadString(part, "BagFashionData")),
                    JsonHelper.JsonToClasses<FashionSaveData>(ReadString(part, "WearFashionData")));
            }

            // Refine, artifact and dungeon parts must be JSON arrays of objects; anything else
            // resets that part to its Init* state.
            if (TryGetPart(data, "heroRefineData", out part) && part.IsArray)
            {
                var list = new List<RefineAttriSaveData>();
                for (int i = 0; i < part.Count; i++)
                {
                    list.Add(new RefineAttriSaveData
                    {
                        Position = ReadString(part[i], "Position"),
                        CurrentLevel = ReadInt(part[i], "CurrentLevel"),
                        CurrentRank = ReadInt(part[i], "CurrentRank"),
                    });
                }
                LoadRefineData(list);
            }
            else
            {
                InitRefineData();
            }

            if (TryGetPart(data, "heroItemData", out part))
            {
                LoadItemData(ReadString(part, "ItemData"));
            }
            else
            {
                InitItemData();
            }

            if (TryGetPart(data, "heroArtifactData", out part) && part.IsArray)
            {
                var list = new List<ArtifactSaveData>();
                for (int i = 0; i < part.Count; i++)
                {
                    list.Add(new ArtifactSaveData
                    {
                        Id = ReadInt(part[i], "ArtifactId"),
                        Level = ReadInt(part[i], "ArtifactLevel"),
                        IsActivateAttri1 = ReadBool(part[i], "IsActivateAttri1"),
                        IsActivateAttri2 = ReadBool(part[i], "IsActivateAttri2"),
                        IsActivateAttri3 = ReadBool(part[i], "IsActivateAttri3"),
                        IsActivateAttri4 = ReadBool(part[i], "IsActivateAttri4"),
                        IsDoubleAttri1 = ReadBool(part[i], "IsDoubleAttri1"),
                        IsDoubleAttri2 = ReadBool(part[i], "IsDoubleAttri2"),
                        IsDoubleAttri3 = ReadBool(part[i], "IsDoubleAttri3"),
                        IsDoubleAttri4 = ReadBool(part[i], "IsDoubleAttri4"),
                    });
                }
                LoadArtifactData(list);
            }
            else
            {
                InitArtifactData();
            }

            if (TryGetPart(data, "heroDungeonData", out part) && part.IsArray)
            {
                var list = new List<DungeonSaveData>();
                for (int i = 0; i < part.Count; i++)
                {
                    list.Add(new DungeonSaveData { DungeonId = ReadInt(part[i], "DungeonId"), PassStageId = ReadInt(part[i], "PassStageId") });
                }
                LoadDungeonData(list);
            }
            else
            {
                InitDungeonData();
            }
        }

        /// <summary>
        /// Reports the hero's holdings when the local data looks tampered with (cheatSuspection).
        /// </summary>
        public void SendCheatDataToServer()
        {
            var json = new JsonData();
            json["HeroUUID"] = HeroUUID;
            json["reason"] = "heroData";
            // Obscured values are unpacked to plain numbers before going into the JSON.
            json["CurLevel"] = (int)CurLevel;
            json["Gold"] = (double)(float)Gold;
            json["Diamond"] = (int)Diamond;
            json["CurMaxStage"] = (int)CurMaxStage;
            json["TotalPower"] = (int)TotalPower;
            MonoSingleton<ServerManager>.Instance.Send("cheatSuspection", json);
        }

        private static bool TryGetPart(JsonData data, string key, out JsonData part)
        {
            part = null;
            // The IDictionary cast gives a key test that does not throw on a missing key.
            if (data == null || !data.IsObject || !((IDictionary)data).Contains(key))
            {
                return false;
            }
            part = data[key];
            return part != null;
        }

        private static string ReadString(JsonData data, string key)
        {
            if (data == null || !data.IsObject || !((IDictionary)data).Contains(key) || data[key] == null)
            {
                return string.Empty;
            }
            // Strings come back as they are, and any other value, arrays and objects included,
            // comes back as its JSON text. A missing or null value gives an empty string.
            return data[key].IsString ? (string)data[key] : data[key].ToJson();
        }

        private static int ReadInt(JsonData data, string key)
        {
            // The value is rounded, not truncated: 2.6 reads as 3, and 2.5 reads as 2 because
            // Math.Round rounds halves to even.
            return (int)Math.Round(ReadDouble(data, key));
        }

        private static float ReadFloat(JsonData data, string key)
        {
            return (float)ReadDouble(data, key);
        }

        private static double ReadDouble(JsonData data, string key)
        {
            if (data == null || !data.IsObject || !((IDictionary)data).Contains(key) || data[key] == null)
            {
                return 0;
            }
            var value = data[key];
            // Numbers in any LitJson form are accepted. Anything else, such as the string "12.5",
            // is parsed with the invariant culture, and text that does not parse reads as 0.
            if (value.IsInt) return (int)value;
            if (value.IsLong) return (long)value;
            if (value.IsDouble) return (double)value;
            double parsed;
            double.TryParse(value.ToString(), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out parsed);
            return parsed;
        }

        private static bool ReadBool(JsonData data, string key)
        {
            if (data == null || !data.IsObject || !((IDictionary)data).Contains(key) || data[key] == null)
            {
                return false;
            }
            var value = data[key];
            if (value.IsBoolean) return (bool)value;
            bool parsed;
            // A string such as "true" or "False" also counts; anything else reads as false.
            bool.TryParse(value.ToString(), out parsed);
            return parsed;
        }

        /// <summary>
        /// "1,5,9" (DBHelper.GetStringFromIntList) back into [1, 5, 9].
        /// </summary>
        private static List<int> ParseIntList(string text)
        {
            var list = new List<int>();
            if (string.IsNullOrEmpty(text))
            {
                return list;
            }
            foreach (var part in text.Split(','))
            {
                int value;
                // Parts that are not whole numbers are skipped: "1, x,5" gives [1, 5].
                if (int.TryParse(part.Trim(), out value))
                {
                    list.Add(value);
                }
            }
            return list;
        }

        /// <summary>
        /// A JSON object of numbers keyed by ids ("{\"3\":2}") as id to number.
        /// </summary>
        private static Dictionary<int, int> ParseIntDic(string json)
        {
            var result = new Dictionary<int, int>();
            if (string.IsNullOrEmpty(json))
            {
                return result;
            }
            var data = JsonMapper.ToObject(json);
            if (data == null || !data.IsObject)
            {
                return result;
            }
            foreach (var key in data.Keys)
            {
                int id;
                // Keys that are not whole numbers are skipped, and values are rounded as in
                // ReadInt: {"3":2.0,"a":1} gives 3 mapped to 2.
                if (int.TryParse(key, out id))
                {
                    result[id] = (int)Math.Round(ReadDouble(data, key));
                }
            }
            return result;
        }

        #endregion
    }
}
