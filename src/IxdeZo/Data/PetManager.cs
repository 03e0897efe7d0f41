/*
 * Keeps the hero's pets in step with the pet tables, the item bag and the save stores. Loading the
 * tables builds template pets once, and the hero's pets are copies of them, so resetting or
 * loading never changes the templates. Fragments, hatched pets and slots all point at the same
 * PetInfo objects from AllPetList. PetFragDic is keyed by those objects but matched by PetID, so
 * copies find the same entries. Most actions that change a pet save through SavePetData,
 * SavePetFragData or SavePetSlotData and then cast a "Data" event, often followed by "TotalPower".
 * Slots must be loaded after pets, because LoadPetList clears CurrentPetSlot and LoadSlotList only
 * takes pets already in CurrentPetList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The hero's pets: every pet of the table (AllPetList, fragments in PetFragDic), the hatched
    /// ones (CurrentPetList) and the fighting slots (CurrentPetSlot, one slot per upgrade level
    /// plus one, at most three). Saves locally and through the petData, petFrag and petSlot
    /// server events.
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    public class PetManager : Singleton<PetManager>
    {
        /// <summary>
        /// Upper bound for slot keys: RefreshPetSlot and UnLockSlot never open a slot above it, and
        /// LoadSlotList drops saved slot pets past the third.
        /// </summary>
        public const int MaxSlotNum = 3;
        /// <summary>
        /// The skill stone item: PetSkillUp spends it and ResetPetGrowth gives it back.
        /// </summary>
        private const int SkillStoneItemId = 25;

        /// <summary>
        /// Keys under which the hero's pet, fragment and slot lists are stored locally; each Save
        /// method writes one and the matching Load method reads it back.
        /// </summary>
        private const string PetDataKey = "_PetData";
        private const string PetFragDataKey = "_PetFragData";
        private const string PetSlotDataKey = "_PetSlotData";

        /// <summary>
        /// Every pet of the table by PetID, hatched or not; CurrentPetList, CurrentPetSlot and
        /// PetFragDic point at these objects, and LoadPetList replaces them with fresh copies.
        /// </summary>
        public Dictionary<int, PetInfo> AllPetList { get; set; }
        /// <summary>One untouched pet per table row, copied for the hero and for rivals.</summary>
        public Dictionary<int, PetInfo> TempPetList { get; set; }
        /// <summary>
        /// Power of an assist attribute for each attribute quality, filled from the attribute power
        /// table.
        /// </summary>
        public Dictionary<AttriQualityType, int> PetAttriFightDic { get; set; }
        /// <summary>
        /// Power per pet level for each pet quality; FightPower multiplies it by the level, and a
        /// missing quality gives 0.
        /// </summary>
        public Dictionary<PetQualityType, int> PetPowerDic { get; set; }
        /// <summary>
        /// Highest refine level for each pet quality; GetRefineNum returns -1 above it.
        /// </summary>
        public Dictionary<PetQualityType, int> PetReFineMaxLevel { get; set; }
        public List<PetAssistAttriInfo> AllAssistAttriInfo { get; set; }
        public List<PetSkillInfo> AllPetSkillInfo { get; set; }
        /// <summary>
        /// Hatched pets (star 1 and up), in AllPetList order after RefreshPetInfo; SavePetData
        /// saves them and UsePetFeed indexes into them.
        /// </summary>
        public List<PetInfo> CurrentPetList { get; set; }
        /// <summary>
        /// Maps a slot number to a pet: a missing key is a locked slot, and a key holding null is
        /// an open, empty slot.
        /// </summary>
        public Dictionary<int, PetInfo> CurrentPetSlot { get; set; }
        /// <summary>
        /// Fragment counts keyed by PetInfo; because PetInfo equality goes by PetID, a copy of a
        /// pet reads and writes the same entry.
        /// </summary>
        public Dictionary<PetInfo, ObscuredInt> PetFragDic { get; set; }

        public PetManager()
        {
            // The collections exist from construction on, so lookups made before the tables load
            // find empty collections rather than null.
            InitClassData();
        }

        public override void InitClassData()
        {
            // Replaces every collection with a new empty one; InitLocalData calls it first, so a
            // second load does not add the rows twice.
            AllPetList = new Dictionary<int, PetInfo>();
            TempPetList = new Dictionary<int, PetInfo>();
            PetAttriFightDic = new Dictionary<AttriQualityType, int>();
            PetPowerDic = new Dictionary<PetQualityType, int>();
            PetReFineMaxLevel = new Dictionary<PetQualityType, int>();
            AllAssistAttriInfo = new List<PetAssistAttriInfo>();
            AllPetSkillInfo = new List<PetSkillInfo>();
            CurrentPetList = new List<PetInfo>();
            CurrentPetSlot = new Dictionary<int, PetInfo>();
            PetFragDic = new Dictionary<PetInfo, ObscuredInt>();
        }

        #region bonuses of the fighting pets
        /// <summary>
        /// The assist attributes of the fighting pets.
        /// </summary>
        public List<PetAssistAttriInfo> AllPetAssistAttri
        {
            get
            {
                var list = new List<PetAssistAttriInfo>();
                // Only the pets in slots count; an empty slot holds null and is skipped, and so is
                // an unopened attribute slot.
                foreach (var pet in CurrentPetSlot.Values)
                {
                    if (pet == null)
                    {
                        continue;
                    }
                    foreach (var attri in pet.AssistAttriInfoSlot.Values)
                    {
                        if (attri != null)
                        {
                            list.Add(attri);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Sum of the skill values of the fighting pets whose skill row has the given SkillType
        /// ("RefreshExp", "AddMoney", "AddEquipDrop"), e.g. two pets at 0.1 and 0.05 give 0.15.
        /// </summary>
        private float GetSlotSkillValue(string skillType)
        {
            // Starts at 0, so with no pet fighting or no matching skill the bonus is 0.
            float value = 0f;
            foreach (var pet in CurrentPetSlot.Values)
            {
                if (pet == null)
                {
                    continue;
                }
                foreach (var skill in pet.PetSkillList)
                {
                    // Matches on the skill row's type string; a pet with two matching skills adds
                    // both values.
                    if (skill.TheSkillType == skillType)
                    {
                        value += skill.FinalValue;
                    }
                }
            }
            return value;
        }

        /// <summary>Extra share of exp from fighting pets (0.15 means +15%).</summary>
        public float RefreshExpNum { get { return GetSlotSkillValue("RefreshExp"); } }

        /// <summary>Extra share of gold from fighting pets.</summary>
        public float AddMoneyNum { get { return GetSlotSkillValue("AddMoney"); } }

        /// <summary>Extra share of offline equipment drops from fighting pets.</summary>
        public float AddEquipDrop { get { return GetSlotSkillValue("AddEquipDrop"); } }

        /// <summary>
        /// Sum of FightPower over the pets in slots only; hatched pets outside the slots add
        /// nothing.
        /// </summary>
        public int GetAllPetsFightPower()
        {
            int power = 0;
            foreach (var pet in CurrentPetSlot.Values)
            {
                if (pet != null)
                {
                    power += pet.FightPower;
                }
            }
            return power;
        }
        #endregion

        #region events
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// Removes only the "Data" listener that InitEventListener adds.
        /// </summary>
        public void Obsolete()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        /// <summary>A hero upgrade opens pet slots.</summary>
        public void EventHandler(string type, Hashtable infos)
        {
            // Any other event type on this channel is ignored.
            if (type == "Upgrade_hero")
            {
                RefreshPetSlot();
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            Register("Data");
        }
        #endregion

        #region table data
        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Every collection is cleared before filling, so the skill and attribute lists start
            // empty.
            InitClassData();
            var localData = MonoSingleton<LocalData>.Instance;
            // Skills load before the pets because the PetInfo constructor looks up its skill ids
            // in AllPetSkillInfo; a pet built earlier would get no skills.
            foreach (var row in localData.PetSkillDataList)
            {
                AllPetSkillInfo.Add(new PetSkillInfo(row));
            }
            foreach (var row in localData.PetAssistAttriDataList)
            {
                AllAssistAttriInfo.Add(new PetAssistAttriInfo(row));
            }
            foreach (var row in localData.PetSkillPowerList)
            {
                var quality = (PetQualityType)Enum.Parse(typeof(PetQualityType), row.Quality);
                // Written through the indexer, so a repeated quality keeps the last row's values
                // instead of throwing.
                PetPowerDic[quality] = row.Value;
                PetReFineMaxLevel[quality] = row.RefineMaxLevel;
            }
            foreach (var row in localData.PetAttriPowerList)
            {
                PetAttriFightDic[(AttriQualityType)Enum.Parse(typeof(AttriQualityType), row.AttriQualityType)] = row.Value;
            }
            foreach (var row in localData.AllPetData)
            {
                // Dictionary.Add throws on a repeated PetID.
                TempPetList.Add(row.PetID, new PetInfo(row));
            }
            // The hero's pets are rebuilt from the new templates, so fragments, hatched pets and
            // slots are empty until the save data is loaded.
            ResetHeroPets();
        }

        /// <summary>Fresh copies of every pet, no fragments, nothing hatched, empty slots.</summary>
        private void ResetHeroPets()
        {
            // All four collections are cleared together, since the slots, the hatched list and the
            // fragment keys all point at AllPetList objects that are about to be replaced.
            AllPetList.Clear();
            PetFragDic.Clear();
            CurrentPetList.Clear();
            CurrentPetSlot.Clear();
            foreach (var pair in TempPetList)
            {
                // Each pet is a copy, so growth on the hero's pets never reaches the templates in
                // TempPetList.
                var pet = pair.Value.GetCopy();
                AllPetList.Add(pair.Key, pet);
                PetFragDic.Add(pet, 0);
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            ResetHeroPets();
            // Opens the slots the current upgrade level allows, so a new hero starts with at least
            // slot 1.
            RefreshPetSlot();
        }
        #endregion

        #region costs from the tables
        private static int FindNeed(List<PetUpData> table, int id, int level)
        {
            // Takes the first row with that id and level; -1 means no such row, which callers read
            // as the end of the table. Id 0 is used for the tables that do not vary by quality.
            var row = table.Find(t => t.Id == id && t.CurLevel == level);
            return row == null ? -1 : row.NeedNum;
        }

        /// <summary>
        /// Total refine points at which an attribute of that quality reaches the level; 0 at level
        /// 0 or below, -1 above the quality's refine limit or past the table.
        /// </summary>
        public int GetRefineNum(int level, PetQualityType refineQuality)
        {
            // Level 0 is the starting point with no points spent, so level 1 costs its full total.
            if (level <= 0)
            {
                return 0;
            }
            int maxLevel;
            // When the quality has no entry in PetReFineMaxLevel, the limit is not checked and
            // only the table decides.
            if (PetReFineMaxLevel.TryGetValue(refineQuality, out maxLevel) && level > maxLevel)
            {
                return -1;
            }
            return FindNeed(MonoSingleton<LocalData>.Instance.PetRefineList, (int)refineQuality, level);
        }

        /// <summary>Refine points of that level alone, e.g. totals 30 and 70 give 40 for level 2.</summary>
        public ObscuredInt GetRefineLevelNum(int level, PetQualityType refineQuality)
        {
            int total = GetRefineNum(level, refineQuality);
            if (total == -1)
            {
                return -1;
            }
            // The lower total is floored at 0, so level 1 costs its whole total (level 0 gives 0),
            // and a missing lower row counts as 0.
            return total - Math.Max(0, GetRefineNum(level - 1, refineQuality));
        }

        /// <summary>Fragments to reach the star for this pet's quality; -1 past the table.</summary>
        public ObscuredInt GetStarUpNum(PetInfo petInfo, int level)
        {
            // Rows are matched by the number of the pet's quality and by the target star, so star
            // 1 is the hatching cost.
            return FindNeed(MonoSingleton<LocalData>.Instance.PetStarUpList, (int)petInfo.ThisQuality, level);
        }

        /// <summary>Exp from the level to the next one; -1 at the top level.</summary>
        public ObscuredInt GetLevelUpNum(int level)
        {
            // Id 0 means every pet quality shares one level table; e.g. a level-1 row needing 10
            // means 10 exp lift a level-1 pet to level 2.
            return FindNeed(MonoSingleton<LocalData>.Instance.PetLevelUpList, 0, level);
        }

        /// <summary>Exp from level 1 to the level, e.g. rows 10 and 20 give 30 for level 3.</summary>
        public ObscuredInt GetLevelNum(int level)
        {
            int total = 0;
            // Sums the rows for levels 1 to level - 1 and stops at the first missing row, so a
            // level past the table counts only the rows that exist.
            for (int i = 1; i < level; i++)
            {
                int need = GetLevelUpNum(i);
                if (need == -1)
                {
                    break;
                }
                total += need;
            }
            return total;
        }

        /// <summary>Skill stones to reach the skill star; -1 past the table.</summary>
        public ObscuredInt GetSkillUpNum(int level)
        {
            return FindNeed(MonoSingleton<LocalData>.Instance.PetSkillUpList, 0, level);
        }
        #endregion

        #region fragments
        public ObscuredInt GetPetFragNum(int fragId)
        {
            PetInfo pet;
            // An id outside the table has 0 fragments instead of throwing.
            if (!AllPetList.TryGetValue(fragId, out pet))
            {
                return 0;
            }
            return PetFragDic[pet];
        }

        public void AddPetFragNum(int fragId, int num)
        {
            // The indexer throws for an id that is not in the table, so callers must pass a PetID
            // from the table. The count is also reported to GameCountManager, saved, and announced
            // with "NewPet".
            var pet = AllPetList[fragId];
            PetFragDic[pet] = (int)PetFragDic[pet] + num;
            Singleton<GameCountManager>.Instance.AddPet(fragId, num);
            SavePetFragData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, pet, "NewPet");
        }

        /// <summary>Takes fragments away, never below 0.</summary>
        public void UsePetFragNum(int fragId, int num)
        {
            var pet = AllPetList[fragId];
            // The count is clamped at 0: holding 5 and using 8 leaves 0. The fragment store is
            // saved at once, before the caller changes any stars.
            PetFragDic[pet] = Math.Max(0, (int)PetFragDic[pet] - num);
            SavePetFragData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, pet, "NewPet");
        }
        #endregion

        #region hatching, slots and colour
        /// <summary>
        /// Hatches a pet from its fragments: spends the star-1 fragments and gives star 1 and
        /// level 1. False when it is already hatched or the fragments are short.
        /// </summary>
        public bool GeneratePet(PetInfo newPetInfo)
        {
            // Works on the AllPetList pet, so the argument may be a copy; only its PetID is read.
            var pet = AllPetList[newPetInfo.PetID];
            if ((int)pet.CurrentStar >= 1)
            {
                return false;
            }
            // At star 0 this is the star-1 row for the pet's quality; -1 means the table has no
            // hatching cost, so the pet cannot hatch.
            int need = pet.NextStarUnlockNum;
            if (need == -1 || (int)PetFragDic[pet] < need)
            {
                MessageHelper.ShowShortMessage(new[] { "碎片不足" });
                return false;
            }
            // Fragments are spent and saved first; the pet is saved after its star, level and exp
            // are set.
            UsePetFragNum(pet.PetID, need);
            pet.CurrentStar = 1;
            pet.CurrentLevel = 1;
            pet.CurrentExp = 0;
            // Star 1 opens no assist slot (star s opens slot s - 1), so the new pet has no
            // attributes yet.
            CurrentPetList.Add(pet);
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, pet, "GeneratePet");
            return true;
        }

        /// <summary>Takes the pet out of a fighting slot; the slot stays open.</summary>
        public void BackPet(int infoPetIndex)
        {
            PetInfo pet;
            // For an unknown index, a locked slot or an empty slot, nothing changes and nothing is
            // saved.
            if (!CurrentPetSlot.TryGetValue(infoPetIndex, out pet) || pet == null)
            {
                return;
            }
            // The slot is set to null rather than removed, so it stays open and RefreshPetSlot
            // does not count it as newly unlocked.
            CurrentPetSlot[infoPetIndex] = null;
            SavePetSlotData();
            UpdateHeroRole();
            Singleton<MessageManager>.Instance.CastEvent("Data", pet, null, "BackPet");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>Puts a hatched pet into the first open empty slot.</summary>
        public void UpPet(PetInfo infoPet)
        {
            // Unhatched pets and pets already in a slot are turned away without a message;
            // CurrentPetState matches slots by PetID, so a copy of a slotted pet is turned away
            // too.
            if (infoPet == null || (int)infoPet.CurrentStar < 1 || infoPet.CurrentPetState == PetState.Fighting)
            {
                return;
            }
            // The keys are copied because the dictionary is written inside the loop; the first
            // empty slot found takes the pet, and the method returns.
            foreach (var key in new List<int>(CurrentPetSlot.Keys))
            {
                if (CurrentPetSlot[key] == null)
                {
                    // The slot holds the AllPetList object, not the argument, so later growth of
                    // the pet shows in the slot.
                    CurrentPetSlot[key] = AllPetList[infoPet.PetID];
                    SavePetSlotData();
                    UpdateHeroRole();
                    Singleton<MessageManager>.Instance.CastEvent("Data", null, infoPet, "UpPet");
                    Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
                    return;
                }
            }
            MessageHelper.ShowShortMessage(new[] { "没有空闲的出阵位" });
        }

        /// <summary>The hero on the stage takes the pets of the slots: a slotted pet fights beside it at once.</summary>
        private void UpdateHeroRole()
        {
            // With no hero on the stage, or no role data, only the data changes.
            var hero = Singleton<IxdeZo.Role.RoleManager>.Instance.MyHero();
            if (hero != null && hero.RoleData != null)
            {
                Singleton<IxdeZo.Role.RoleManager>.Instance.UpdateRole(hero.RoleData.Mydata);
            }
        }

        /// <summary>Dyes the pet golden; the caller has spent the dye.</summary>
        public void GoldenPet(PetInfo petInfo)
        {
            petInfo.ColorType = PetColorType.Golden;
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "GoldenPet");
        }

        /// <summary>Opens slots 1 to the upgrade level plus one, at most MaxSlotNum.</summary>
        public void RefreshPetSlot()
        {
            // E.g. upgrade level 0 opens slot 1, level 1 opens slots 1 and 2, and level 2 or above
            // opens all three.
            int slotNum = Math.Min(MaxSlotNum, (int)User.Me.CurHero.UpgradeLevel + 1);
            bool changed = false;
            for (int i = 1; i <= slotNum; i++)
            {
                // Slots are only ever added, never taken away, and an open slot keeps its pet.
                if (!CurrentPetSlot.ContainsKey(i))
                {
                    UnLockSlot(i);
                    changed = true;
                }
            }
            // Saving only when a slot was added means a hero upgrade that opens nothing causes no
            // save.
            if (changed)
            {
                SavePetSlotData();
            }
        }

        public void UnLockSlot(int index)
        {
            // Out-of-range indexes and slots that are already open are ignored, so "UnLockPetSlot"
            // fires once per slot.
            if (index < 1 || index > MaxSlotNum || CurrentPetSlot.ContainsKey(index))
            {
                return;
            }
            CurrentPetSlot.Add(index, null);
            Singleton<MessageManager>.Instance.CastEvent("Data", null, index, "UnLockPetSlot");
        }

        /// <summary>
        /// End of the tutorial's egg step (guider 122): the tutorial egg is opened and its pets
        /// given at once.
        /// </summary>
        public void OpenEggWhenGuider()
        {
            // The egg is added and used at once, so the egg count ends where it started, and the
            // drawn rewards are shown as a pet chest.
            Singleton<PetDrawingManager>.Instance.AddPetEgg();
            var rewards = Singleton<PetDrawingManager>.Instance.UsePetEgg();
            RewardHelper.ShowPetChest(rewards, "PetEgg");
        }
        #endregion

        #region assist attributes and skills
        /// <summary>
        /// A level-1 copy of a random attribute by weight, one the pet does not have yet (any
        /// attribute once all are taken).
        /// </summary>
        public PetAssistAttriInfo GetRandomAttribute(PetInfo petInfo)
        {
            // Candidates carry only an id and a weight; the chosen id is looked up again to get
            // the full attribute.
            var pool = new List<RandomObject>();
            foreach (var attri in AllAssistAttriInfo)
            {
                if ((int)attri.Weight <= 0)
                {
                    continue;
                }
                bool owned = false;
                // An attribute already in any of the pet's slots is left out of the first pool, so
                // the slots normally hold different attributes.
                foreach (var had in petInfo.AssistAttriInfoSlot.Values)
                {
                    if (had != null && had.AttriID == attri.AttriID)
                    {
                        owned = true;
                    }
                }
                if (!owned)
                {
                    pool.Add(new RandomObject { Id = attri.AttriID, Weight = attri.Weight });
                }
            }
            // The second pool holds every attribute with positive weight, repeats allowed, and is
            // used when the pet already holds all of them.
            if (pool.Count == 0)
            {
                foreach (var attri in AllAssistAttriInfo)
                {
                    if ((int)attri.Weight > 0)
                    {
                        pool.Add(new RandomObject { Id = attri.AttriID, Weight = attri.Weight });
                    }
                }
            }
            // When no attribute has positive weight, the slot gets null and stays as if locked.
            if (pool.Count == 0)
            {
                return null;
            }
            int id = RandomHelper.GetRandomList(pool, 1)[0].Id;
            // The result is a copy, so refining this pet's attribute leaves the table entry and
            // other pets unchanged; its level, refine points and refine count restart at 1, 0 and
            // 0.
            var result = AllAssistAttriInfo.Find(t => t.AttriID == id).GetCopy();
            result.SetAttriLevel(1);
            result.CurrentRefineValue = 0;
            result.RefineTimes = 0;
            result.thisParent = petInfo.ThisQuality;
            return result;
        }

        /// <summary>
        /// Draws new attributes into the chosen slots for PetWashNum diamonds each; the slots go
        /// out with "WashPetAttribute".
        /// </summary>
        public void WashAttriButes(List<int> assistIdList, PetInfo petInfo)
        {
            // Only open slots that hold an attribute are washed; locked slots, empty slots and
            // numbers that are not slots are dropped from the list.
            var slots = assistIdList.FindAll(t => petInfo.AssistAttriInfoSlot.ContainsKey(t) && petInfo.AssistAttriInfoSlot[t] != null);
            if (slots.Count == 0)
            {
                MessageHelper.ShowShortMessage(new[] { "请选择要洗练的属性" });
                return;
            }
            // The price is one wash price per slot: e.g. two slots at a price of 20 cost 40
            // diamonds.
            int price = (int)Singleton<CommonData>.Instance.PetWashNum * slots.Count;
            // When the cost check returns false, nothing is changed or saved.
            if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, price, "PetWash"))
            {
                return;
            }
            // The copy holds the attributes from before the wash and goes out with the event, so
            // listeners can compare the two.
            var old = petInfo.GetCopy();
            // All chosen slots are emptied before any draw, so their old attributes can come back.
            // Each new draw still avoids the attributes drawn for earlier slots and those kept in
            // the other slots.
            foreach (var slot in slots)
            {
                petInfo.AssistAttriInfoSlot[slot] = null;
            }
            foreach (var slot in slots)
            {
                petInfo.AssistAttriInfoSlot[slot] = GetRandomAttribute(petInfo);
            }
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", old, new List<int>(slots), "WashPetAttribute");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>
        /// Refines each chosen attribute once for the pet's quality's refine price in gold (the
        /// next level's points); the results go out with "RefinePetAttribute".
        /// </summary>
        public void RefineAttributes(List<int> assistIdList, PetInfo petInfo)
        {
            // A slot is refined only if it holds an attribute that is not at its refine limit
            // (NextAttriRefineNum is not -1).
            var slots = assistIdList.FindAll(t => petInfo.AssistAttriInfoSlot.ContainsKey(t) && petInfo.AssistAttriInfoSlot[t] != null
                                                 && (int)petInfo.AssistAttriInfoSlot[t].NextAttriRefineNum != -1);
            if (slots.Count == 0)
            {
                MessageHelper.ShowShortMessage(new[] { "没有可以精炼的属性" });
                return;
            }
            // The gold price is the sum of each chosen attribute's NextLevelNum; e.g. 40 and 60
            // make 100.
            int price = 0;
            foreach (var slot in slots)
            {
                price += (int)petInfo.AssistAttriInfoSlot[slot].NextLevelNum;
            }
            if (!RewardHelper.IsCostAvailable(UsedItemType.Gold, price, "PetRefine"))
            {
                return;
            }
            var results = new List<PetAttributeResult>();
            foreach (var slot in slots)
            {
                // A null result is left out of the event list, but the save still happens.
                var result = petInfo.AssistAttriInfoSlot[slot].RefineUp();
                if (result != null)
                {
                    result.SlotID = slot;
                    results.Add(result);
                }
            }
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, results, "RefinePetAttribute");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>
        /// Raises the pet's first skill one star for skill stones (item 25); "PetSkillUp" carries
        /// the skill before and after.
        /// </summary>
        public void PetSkillUp(PetInfo petInfo)
        {
            if (petInfo.PetSkillList.Count == 0)
            {
                return;
            }
            // Only the first skill in the list is raised, whatever other skills the pet has.
            var skill = petInfo.PetSkillList[0];
            if (!skill.IsSkillStarUPAble)
            {
                MessageHelper.ShowShortMessage(new[] { "技能石不足" });
                return;
            }
            // The copy keeps the skill as it was before the rise, for the event; the stone count
            // is read and spent before SkillStarUP runs.
            var old = skill.GetCopy();
            Singleton<ItemManager>.Instance.UseItem(SkillStoneItemId, skill.UnLockNextStarNum);
            skill.SkillStarUP();
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", old, skill, "PetSkillUp");
        }
        #endregion

        #region levels
        /// <summary>
        /// Adds exp and takes the levels it reaches; returns the levels gained.
        /// </summary>
        private int AddPetExp(PetInfo pet, int exp)
        {
            int gained = 0;
            // E.g. a level-1 pet with 5 exp, level rows of 10 and 20, and a feed worth 30: exp
            // becomes 35, then level 2 with 25 left, then level 3 with 5, so two levels are
            // gained.
            pet.CurrentExp = (int)pet.CurrentExp + exp;
            while (true)
            {
                int need = GetLevelUpNum(pet.CurrentLevel);
                // The loop stops at the top level (no row) or when the remaining exp is short of
                // the next level.
                if (need == -1 || (int)pet.CurrentExp < need)
                {
                    break;
                }
                pet.CurrentExp = (int)pet.CurrentExp - need;
                pet.CurrentLevel = (int)pet.CurrentLevel + 1;
                gained++;
            }
            // At the top level exp drops to 0, so surplus feed is not kept.
            if (GetLevelUpNum(pet.CurrentLevel) == -1)
            {
                pet.CurrentExp = 0;
            }
            return gained;
        }

        /// <summary>
        /// Feeds one of the feed items to the pet (by index into CurrentPetList when no pet is
        /// given); returns the levels gained, or -1 when nothing was fed.
        /// </summary>
        public int UsePetFeed(int petIndex, ItemInfo infoItem, PetInfo infoPet)
        {
            // A given pet is used first; otherwise petIndex must point into CurrentPetList, or the
            // result is -1.
            var pet = infoPet ?? (petIndex >= 0 && petIndex < CurrentPetList.Count ? CurrentPetList[petIndex] : null);
            if (pet == null || infoItem == null || pet.NextLevelUpNum == -1)
            {
                return -1;
            }
            // The result is also -1 when the bag has none of this feed; 0 means the pet was fed
            // without reaching a new level.
            if (Singleton<ItemManager>.Instance.GetItemNumById(infoItem.ID) <= 0)
            {
                return -1;
            }
            // Each call uses one feed item, worth its UsedValue in exp.
            Singleton<ItemManager>.Instance.UseItem(infoItem.ID, 1);
            return AddPetExp(pet, (int)infoItem.UsedValue);
        }

        public void PetLevelUp(PetInfo petInfo, ItemInfo infoItem)
        {
            if (petInfo.NextLevelUpNum == -1)
            {
                MessageHelper.ShowShortMessage(new[] { "已经满级" });
                return;
            }
            // The pet itself is passed along, so the index is not used to find it.
            int gained = UsePetFeed(CurrentPetList.IndexOf(petInfo), infoItem, petInfo);
            if (gained < 0)
            {
                return;
            }
            SavePetData();
            // The level-up events fire only when a level was reached; "PetLevelUp" fires after
            // every feed.
            if (gained > 0)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "PetUpOneLevel");
                Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "PetLevelUp");
        }

        /// <summary>Feeds the smallest feeds first until the pet gains one level.</summary>
        public void PetLevelUpOne(PetInfo petInfo)
        {
            if (petInfo.NextLevelUpNum == -1)
            {
                MessageHelper.ShowShortMessage(new[] { "已经满级" });
                return;
            }
            // The feed list comes from PetFeedItemIds, and every one of those ids must be in
            // AllItemDic.
            var feeds = new List<ItemInfo>();
            foreach (var id in MonoSingleton<LocalData>.Instance.PetFeedItemIds)
            {
                feeds.Add(Singleton<ItemManager>.Instance.AllItemDic[id]);
            }
            // Feeds are sorted smallest exp first, so the level is reached with the least valuable
            // feeds.
            feeds.Sort((a, b) => a.UsedValue.CompareTo(b.UsedValue));
            int gained = 0;
            bool fed = false;
            foreach (var feed in feeds)
            {
                // Feeds one item at a time until a level is gained or this feed runs out; e.g.
                // needing 25 with two feeds of 10 and one of 50, the two 10s give 20 and no level,
                // then the 50 lifts the pet, and the surplus exp is kept.
                while (gained == 0 && Singleton<ItemManager>.Instance.GetItemNumById(feed.ID) > 0)
                {
                    gained = UsePetFeed(CurrentPetList.IndexOf(petInfo), feed, petInfo);
                    fed = true;
                }
                if (gained != 0)
                {
                    break;
                }
            }
            // When no feed is held at all, a message is shown and nothing is saved.
            if (!fed)
            {
                MessageHelper.ShowShortMessage(new[] { "材料不足" });
                return;
            }
            SavePetData();
            if (gained > 0)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "PetUpOneLevel");
                Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "PetLevelUpOne");
        }

        /// <summary>
        /// Back to level 1 and skill star 0: the exp comes back as feeds (largest first) and the
        /// skill stones are returned. Stars, colour and attributes stay.
        /// </summary>
        private void ResetPetGrowth(PetInfo pet)
        {
            // All exp the pet has taken so far: e.g. level 3 with level rows of 10 and 20, plus 7
            // exp in hand, gives 37.
            int exp = (int)GetLevelNum(pet.CurrentLevel) + (int)pet.CurrentExp;
            var feeds = new List<ItemInfo>();
            foreach (var id in MonoSingleton<LocalData>.Instance.PetFeedItemIds)
            {
                feeds.Add(Singleton<ItemManager>.Instance.AllItemDic[id]);
            }
            // Feeds are sorted largest first: with feeds of 20 and 5, 37 exp returns one 20 and
            // three 5s, and the last 2 exp return nothing.
            feeds.Sort((a, b) => b.UsedValue.CompareTo(a.UsedValue));
            var rewards = new List<CommonRewardData>();
            foreach (var feed in feeds)
            {
                int value = (int)feed.UsedValue;
                // Feeds worth 0, or worth more than the exp left, are passed over.
                if (value <= 0 || exp < value)
                {
                    continue;
                }
                rewards.Add(new CommonRewardData(CommonRewardType.Item, feed, exp / value));
                exp %= value;
            }
            int stones = 0;
            // The stones returned are the skill-up rows from star 1 to the skill's star, summed
            // over the skills; e.g. rows of 5 and 10 return 15 for a skill at star 2.
            foreach (var skill in pet.PetSkillList)
            {
                for (int star = 1; star <= (int)skill.CurrentStar; star++)
                {
                    int need = GetSkillUpNum(star);
                    if (need > 0)
                    {
                        stones += need;
                    }
                }
                skill.SetCurrentStar(0);
            }
            if (stones > 0)
            {
                rewards.Add(new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[SkillStoneItemId], stones));
            }
            // Level and exp are reset only after the refund is counted, because the count reads
            // them.
            pet.CurrentLevel = 1;
            pet.CurrentExp = 0;
            if (rewards.Count > 0)
            {
                // Rewards are given and shown only when there is something to give.
                RewardHelper.GetReward(rewards);
                RewardHelper.ShowCommonRewardPopup(rewards, "重生返还");
            }
        }

        /// <summary>Rebirth of one pet; the caller has spent the rebirth stone (item 45).</summary>
        public void RebornPetByItem(PetInfo petInfo)
        {
            ResetPetGrowth(petInfo);
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, petInfo, "RebornPet");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>Rebirth of every hatched pet.</summary>
        public void RebornPet()
        {
            // Covers every hatched pet; one save and one event cover all of them.
            foreach (var pet in CurrentPetList)
            {
                ResetPetGrowth(pet);
            }
            SavePetData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "RebornPet");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Pet");
        }

        /// <summary>Puts every hatched pet back in line with the tables and the slots.</summary>
        public void RefreshPetInfo()
        {
            // The list is rebuilt from AllPetList, so exactly the pets with star 1 or more join
            // it.
            CurrentPetList.Clear();
            foreach (var pet in AllPetList.Values)
            {
                // Keeps the level within the level table and the exp below the next level before
                // anything reads them.
                pet.FixPetLevel();
                if ((int)pet.CurrentStar >= 1)
                {
                    // Fills any slot the star opens that has no attribute yet; e.g. a saved star-4
                    // pet with only slot 1 filled gains attributes in slots 2 and 3.
                    pet.OpenAttriSlots();
                    CurrentPetList.Add(pet);
                }
            }
            // The keys are copied because the dictionary is written inside the loop; a slot
            // holding a pet that is no longer hatched is emptied but stays open.
            foreach (var key in new List<int>(CurrentPetSlot.Keys))
            {
                var pet = CurrentPetSlot[key];
                if (pet != null && !CurrentPetList.Contains(pet))
                {
                    CurrentPetSlot[key] = null;
                }
            }
        }
        #endregion

        #region save and load
        public void SavePetData()
        {
            List<PetSaveData> theList;
            // The same list goes to the local store and to the server.
            SavePetData(out theList);
            LocalSaveDataManager.Instance.SaveHeroData(PetDataKey, theList);
            Singleton<ServerDataManager>.Instance.SaveServerPetData(theList);
        }

        /// <summary>The save of every hatched pet.</summary>
        public void SavePetData(out List<PetSaveData> theList)
        {
            theList = new List<PetSaveData>();
            foreach (var pet in CurrentPetList)
            {
                theList.Add(pet.GetSaveData());
            }
        }

        [SingletonData("LoadData")]
        public void LoadPetSaveData()
        {
            // Rebuilds AllPetList, applies the saves and clears the slots, so slots load after
            // this.
            LoadPetList(LocalSaveDataManager.Instance.LoadHeroDataList<PetSaveData>(PetDataKey));
        }

        public void LoadPetDataFromServer(JsonData DataFromServer)
        {
            // With no pet key from the server, every pet is rebuilt unhatched and keeps its
            // fragment count.
            if (!DataFromServer.ContainsKey("petData"))
            {
                LoadPetList(null);
                return;
            }
            LoadPetList(JsonHelper.JsonToClasses<PetSaveData>(DataFromServer["petData"]["PetData"].ToString()));
        }

        private void LoadPetList(List<PetSaveData> theList)
        {
            // Fragment counts move from each old pet object to its fresh copy.
            foreach (var pair in TempPetList)
            {
                var pet = pair.Value.GetCopy();
                ObscuredInt frag = 0;
                PetInfo old;
                // The old key is removed because setting an equal key through the indexer keeps
                // the old object as the dictionary key; after Remove, the fresh pet becomes the
                // key.
                if (AllPetList.TryGetValue(pair.Key, out old))
                {
                    PetFragDic.TryGetValue(old, out frag);
                    PetFragDic.Remove(old);
                }
                AllPetList[pair.Key] = pet;
                PetFragDic[pet] = frag;
            }
            // Saved pets that are not in the table are skipped.
            if (theList != null)
            {
                foreach (var saveData in theList)
                {
                    PetInfo pet;
                    if (AllPetList.TryGetValue(saveData.PetId, out pet))
                    {
                        pet.ResolveData(saveData);
                    }
                }
            }
            // The slots are cleared because they point at the replaced objects; LoadSlotList fills
            // them again.
            CurrentPetSlot.Clear();
            RefreshPetInfo();
        }

        public void SavePetFragData()
        {
            var theList = new List<PetFragSaveData>();
            // Every table pet is written, including pets with 0 fragments.
            foreach (var pair in PetFragDic)
            {
                theList.Add(new PetFragSaveData { PetId = pair.Key.PetID, FragNum = pair.Value });
            }
            LocalSaveDataManager.Instance.SaveHeroData(PetFragDataKey, theList);
            Singleton<ServerDataManager>.Instance.SaveServerPetFragData(theList);
        }

        [SingletonData("LoadData", "IxdeZo.Data.PetManager.LoadPetSaveData")]
        public void LoadPetFragData()
        {
            LoadFragList(LocalSaveDataManager.Instance.LoadHeroDataList<PetFragSaveData>(PetFragDataKey));
        }

        public void LoadPetFragDataFromServer(JsonData DataFromServer)
        {
            if (!DataFromServer.ContainsKey("petFrag"))
            {
                LoadFragList(null);
                return;
            }
            LoadFragList(JsonHelper.JsonToClasses<PetFragSaveData>(DataFromServer["petFrag"]["PetFragData"].ToString()));
        }

        private void LoadFragList(List<PetFragSaveData> theList)
        {
            // Every pet starts at 0, so a pet missing from the save ends at 0 instead of keeping
            // an older count.
            foreach (var pet in AllPetList.Values)
            {
                PetFragDic[pet] = 0;
            }
            if (theList == null)
            {
                return;
            }
            foreach (var frag in theList)
            {
                PetInfo pet;
                if (AllPetList.TryGetValue(frag.PetId, out pet))
                {
                    PetFragDic[pet] = frag.FragNum;
                }
            }
        }

        public void SavePetSlotData()
        {
            List<PetSaveData> theList;
            SavePetSlotData(out theList);
            LocalSaveDataManager.Instance.SaveHeroData(PetSlotDataKey, theList);
            Singleton<ServerDataManager>.Instance.SaveServerPetSlotData(theList);
        }

        /// <summary>The saves of the slotted pets, in slot order; empty slots are left out.</summary>
        public void SavePetSlotData(out List<PetSaveData> theList)
        {
            theList = new List<PetSaveData>();
            // The keys are sorted so the list goes out in slot order. Empty slots are left out, so
            // a pet in slot 2 behind an empty slot 1 comes back in slot 1.
            var keys = new List<int>(CurrentPetSlot.Keys);
            keys.Sort();
            foreach (var key in keys)
            {
                if (CurrentPetSlot[key] != null)
                {
                    theList.Add(CurrentPetSlot[key].GetSaveData());
                }
            }
        }

        [SingletonData("LoadData", "IxdeZo.Data.PetManager.LoadPetSaveData")]
        public void LoadPetSlotSaveData()
        {
            LoadSlotList(LocalSaveDataManager.Instance.LoadHeroDataList<PetSaveData>(PetSlotDataKey));
        }

        public void LoadPetSlotDataFromServer(JsonData DataFromServer)
        {
            if (!DataFromServer.ContainsKey("petSlot"))
            {
                LoadSlotList(null);
                return;
            }
            LoadSlotList(JsonHelper.JsonToClasses<PetSaveData>(DataFromServer["petSlot"]["PetSlotData"].ToString()));
        }

        /// <summary>
        /// Slotted pets fill slots 1, 2, 3 in the saved order; the open slots are counted again by
        /// RefreshPetSlot once the stage and upgrade data are loaded.
        /// </summary>
        private void LoadSlotList(List<PetSaveData> theList)
        {
            // Cleared even when there is no save, which leaves every slot locked until
            // RefreshPetSlot opens them.
            CurrentPetSlot.Clear();
            if (theList == null)
            {
                return;
            }
            int index = 1;
            foreach (var saveData in theList)
            {
                PetInfo pet;
                // A save past the third slot, an unknown pet or an unhatched pet is skipped
                // without using up a slot number, so the remaining pets move up.
                if (index > MaxSlotNum || !AllPetList.TryGetValue(saveData.PetId, out pet) || !CurrentPetList.Contains(pet))
                {
                    continue;
                }
                CurrentPetSlot[index] = pet;
                index++;
            }
        }
        #endregion
    }
}
