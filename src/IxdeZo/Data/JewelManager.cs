/*
 * Keeps the player's jewel (gem) state: the static catalogue of every jewel, the bag counts, the
 * per-slot layout of jewels set into each equipment position, and flags marking which jewel levels
 * have ever been obtained. InitLocalData must run first because it fills AllJewelList and
 * JewelMaxLevelDic, which InitNewHeroData and every bag, merge and load method index into.
 * Gameplay calls (equip, unequip, merge) move counts between JewelsBag and EquipedJewelList, keep
 * EquipJewelDic slots and EquipedJewelRecords in step, then persist through SaveJewelList and
 * raise "Data" or "TotalPower" events. Load methods rebuild empty slot maps with GenerateEquipDic
 * before re-seating saved jewels.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class JewelManager : Singleton<JewelManager>
    {
        /// <summary>
        /// Catalogue keyed by jewel Id; filled by InitLocalData and never changed afterwards by
        /// this class.
        /// </summary>
        public Dictionary<ObscuredInt, JewelBaseInfo> AllJewelList;

        /// <summary>
        /// Per effect type, the Level of the last catalogue jewel of that type seen during
        /// InitLocalData; used as the merge ceiling and as the size of the level-flag maps.
        /// </summary>
        public Dictionary<JewelEffectType, ObscuredInt> JewelMaxLevelDic;

        /// <summary>
        /// Per jewel Id, how many copies are currently set into equipment; it is decremented on
        /// every unequip path, and GetFightPower only checks whether it is above zero.
        /// </summary>
        public Dictionary<ObscuredInt, ObscuredInt> EquipedJewelList;

        /// <summary>
        /// Per jewel Id, how many unequipped copies the player holds; every catalogue Id gets a key
        /// up front, so indexer lookups on known Ids do not throw.
        /// </summary>
        public Dictionary<ObscuredInt, ObscuredInt> JewelsBag;

        /// <summary>
        /// Per equipment position, a slot map keyed 1..JewelNum of the equipped item; a null value
        /// marks an empty slot.
        /// </summary>
        public Dictionary<EquipPos, Dictionary<ObscuredInt, JewelBaseInfo>> EquipJewelDic;

        public Dictionary<ObscuredInt, JewelSkillInfo> AllJewelSkillDic;

        /// <summary>
        /// Pending manual merge: either empty or three references to the same jewel, as built by
        /// AddJewelToMeltList.
        /// </summary>
        public List<JewelBaseInfo> MeltJewelList;

        /// <summary>
        /// One entry per occupied slot (position, slot id, jewel id); the unload methods search it
        /// to find what to clear.
        /// </summary>
        public List<EquipedJewelClass> EquipedJewelRecords;

        public Dictionary<ObscuredInt, ObscuredInt> JewelLevelUpPriceDic;

        /// <summary>
        /// Level -&gt; whether a common jewel of that level has been obtained; keys 1..max Agility
        /// level, set once by GainNewJewel.
        /// </summary>
        public Dictionary<int, bool> CommonJewelLevelDic;

        /// <summary>
        /// Same as CommonJewelLevelDic but for super jewels, sized from the Gem_StarFall max level.
        /// </summary>
        public Dictionary<int, bool> SuperJewelLevelDic;

        /// <summary>
        /// Exclusive upper bound for AutoJewelLevelUp, so with 3 it merges only level 1 and level 2
        /// jewels.
        /// </summary>
        public int AutoLevel
        {
            get
            {
                return 3;
            }
        }

        public JewelManager()
        {
            this.AllJewelList = new Dictionary<ObscuredInt, JewelBaseInfo>();
            this.JewelMaxLevelDic = new Dictionary<JewelEffectType, ObscuredInt>();
            this.EquipedJewelList = new Dictionary<ObscuredInt, ObscuredInt>();
            this.JewelsBag = new Dictionary<ObscuredInt, ObscuredInt>();
            this.EquipJewelDic = new Dictionary<EquipPos, Dictionary<ObscuredInt, JewelBaseInfo>>();
            this.AllJewelSkillDic = new Dictionary<ObscuredInt, JewelSkillInfo>();
            this.MeltJewelList = new List<JewelBaseInfo>();
            this.EquipedJewelRecords = new List<EquipedJewelClass>();
            this.JewelLevelUpPriceDic = new Dictionary<ObscuredInt, ObscuredInt>();
            this.CommonJewelLevelDic = new Dictionary<int, bool>();
            this.SuperJewelLevelDic = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Resets per-hero state for a fresh hero; relies on InitLocalData having filled
        /// AllJewelList and JewelMaxLevelDic, otherwise the max-level lookups below throw
        /// KeyNotFoundException.
        /// </summary>
        [SingletonData("NewHeroData", new string[] {  })]
        public override void InitNewHeroData()
        {
            this.EquipJewelDic.Clear();
            this.EquipedJewelList.Clear();
            this.JewelsBag.Clear();
            this.EquipedJewelRecords.Clear();
            this.CommonJewelLevelDic.Clear();
            this.SuperJewelLevelDic.Clear();
            // Builds an empty slot map per position, sized from the hero's currently equipped item
            // (zero slots when nothing is worn there).
            this.GenerateEquipDic(EquipPos.Armour);
            this.GenerateEquipDic(EquipPos.Boots);
            this.GenerateEquipDic(EquipPos.Glove);
            this.GenerateEquipDic(EquipPos.Helmet);
            this.GenerateEquipDic(EquipPos.Necklace);
            this.GenerateEquipDic(EquipPos.OHWeapon);
            this.GenerateEquipDic(EquipPos.Ring);
            this.GenerateEquipDic(EquipPos.Weapon);
            // Seeds a zero count for every catalogue jewel so later indexer reads and writes on
            // these two maps find their keys.
            foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> allJewel in this.AllJewelList)
            {
                this.JewelsBag.Add(allJewel.Key, 0);
                this.EquipedJewelList.Add(allJewel.Key, 0);
            }
            // Level flags are numbered from 1; for example, a max Agility level of 5 gives keys
            // 1..5, all false.
            for (int i = 1; i <= (int)this.JewelMaxLevelDic[JewelEffectType.Agility]; i++)
            {
                this.CommonJewelLevelDic.Add(i, false);
            }
            for (int j = 1; j <= (int)this.JewelMaxLevelDic[JewelEffectType.Gem_StarFall]; j++)
            {
                this.SuperJewelLevelDic.Add(j, false);
            }
        }

        /// <summary>
        /// Rebuilds the catalogue from LocalData; skills are loaded first so they are in place
        /// before any jewel entry is created.
        /// </summary>
        [SingletonData("Init", new string[] {  })]
        public override void InitLocalData()
        {
            this.AllJewelSkillDic.Clear();
            this.AllJewelList.Clear();
            this.JewelMaxLevelDic.Clear();
            this.JewelsBag.Clear();
            this.EquipedJewelList.Clear();
            MonoSingleton<LocalData>.Instance.AllJewelSkill.ForEach(delegate (JewelSkillData t)
            {
                this.AllJewelSkillDic.Add(t.Id, new JewelSkillInfo(t));
            });
            foreach (JewelData current in MonoSingleton<LocalData>.Instance.AllJewelData)
            {
                JewelBaseInfo value;
                // A non-zero skill id is what makes a jewel Super; all other jewels become
                // CommonJewelInfo.
                if (current.JewelSkillId != 0)
                {
                    SuperJewelInfo superJewelInfo = new SuperJewelInfo(current);
                    value = superJewelInfo;
                }
                else
                {
                    CommonJewelInfo commonJewelInfo = new CommonJewelInfo(current);
                    value = commonJewelInfo;
                }
                this.AllJewelList.Add(current.Id, value);
            }
            // Overwrites the entry for each effect type on every visit, so the stored value is the
            // Level of whichever jewel of that type the enumeration reaches last.
            foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current2 in this.AllJewelList)
            {
                if (this.JewelMaxLevelDic.ContainsKey(current2.Value.JewelEffectlType))
                {
                    this.JewelMaxLevelDic[current2.Value.JewelEffectlType] = current2.Value.Level;
                }
                else
                {
                    this.JewelMaxLevelDic.Add(current2.Value.JewelEffectlType, current2.Value.Level);
                }
            }
            // Fresh zero counts per Id; the maps were cleared above, so Add cannot hit a duplicate
            // key here.
            foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current3 in this.AllJewelList)
            {
                this.JewelsBag.Add(current3.Key, 0);
                this.EquipedJewelList.Add(current3.Key, 0);
            }
        }

        /// <summary>
        /// Adds num copies to the bag, records the first time each level is obtained, saves, and
        /// raises JewelChange; every unequip and merge path routes returned jewels through here, so
        /// each call triggers a full save.
        /// </summary>
        public void GainNewJewel(JewelBaseInfo jewel, int num = 1)
        {
            if (jewel == null)
            {
                return;
            }
            // Unknown Ids are added rather than throwing, unlike UseJewel which indexes directly.
            if (this.JewelsBag.ContainsKey(jewel.Id))
            {
                this.JewelsBag[jewel.Id] = this.JewelsBag[jewel.Id] + num;
            }
            else
            {
                this.JewelsBag.Add(jewel.Id, num);
            }
            // Level flags are saved only when a level flips from false to true, so repeat gains of
            // the same level skip SaveJewelTaskData; a level outside the seeded 1..max range
            // throws on the indexer.
            if (jewel.ThisJewelType == JewelType.Common)
            {
                if (!this.CommonJewelLevelDic[(int)jewel.Level])
                {
                    this.CommonJewelLevelDic[(int)jewel.Level] = true;
                    this.SaveJewelTaskData();
                }
            }
            else if (!this.SuperJewelLevelDic[(int)jewel.Level])
            {
                this.SuperJewelLevelDic[(int)jewel.Level] = true;
                this.SaveJewelTaskData();
            }
            this.SaveJewelList();
            Singleton<MessageManager>.Instance.CastEvent("Data", "JewelChange");
        }

        /// <summary>
        /// Removes num copies only if enough are held; with too few, the count is left as is yet
        /// the save and event still happen. An Id missing from the bag throws.
        /// </summary>
        public void UseJewel(JewelBaseInfo jewel, int num = 1)
        {
            if (this.JewelsBag[jewel.Id] >= num)
            {
                this.JewelsBag[jewel.Id] = this.JewelsBag[jewel.Id] - num;
            }
            this.SaveJewelList();
            Singleton<MessageManager>.Instance.CastEvent("Data", "JewelChange");
        }

        /// <summary>
        /// Returns true only when the target position has an item; the bag loses one copy and
        /// power/equip events fire.
        /// </summary>
        public bool EquipJewel(EquipPos pos, JewelBaseInfo jewel, int posID)
        {
            Singleton<GameCountManager>.Instance.CheckJewel(jewel.Id);
            // Only one super jewel may sit in the weapon; the first super found in catalogue order
            // gives a threshold Id, and any equipped record with an Id at or above it counts as a
            // super already in use.
            if (pos == EquipPos.Weapon && jewel.ThisJewelType == JewelType.Super)
            {
                int leastSuperId = 0;
                foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current in this.AllJewelList)
                {
                    if (current.Value.ThisJewelType == JewelType.Super)
                    {
                        leastSuperId = current.Value.Id;
                        break;
                    }
                }
                // For example, with the first super Id 201 and a record holding 203 in slot 2,
                // equipping into slot 1 is refused with a message, while re-equipping slot 2
                // passes.
                EquipedJewelClass equipedJewelClass = this.EquipedJewelRecords.Find((EquipedJewelClass t) => t.JewelId >= leastSuperId);
                if (equipedJewelClass != null && equipedJewelClass.PosId != posID)
                {
                    MessageHelper.ShowShortMessage(new string[]
                    {
                        "传奇宝石只能装备一颗！"
                    });
                    return false;
                }
            }
            // The slot write is done by jewel.EquipJewel; this method only takes the copy out of
            // the bag, announces the change, and saves.
            if (User.Me.CurHero.EquipedList[pos] != null)
            {
                jewel.EquipJewel(pos, posID);
                this.UseJewel(jewel, 1);
                Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Jewel");
                Singleton<MessageManager>.Instance.CastEvent("Data", "EquipJewel");
                this.SaveJewelList();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties one slot, returning its jewel to the bag (no-op if the slot is empty), then
        /// raises power and data events and saves.
        /// </summary>
        public void UnEquipJewel(EquipPos pos, int posId)
        {
            this.UnEquipJewelHelper(pos, posId);
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Jewel");
            Singleton<MessageManager>.Instance.CastEvent("Data", "UnEquipJewel");
            this.SaveJewelList();
        }

        /// <summary>
        /// Pulls every equipped copy of one jewel kind from all positions back into the bag in a
        /// single gain.
        /// </summary>
        public void UnloadOneKindJewel(int jewelId)
        {
            List<EquipedJewelClass> list = this.EquipedJewelRecords.FindAll((EquipedJewelClass t) => t.JewelId == jewelId);
            int num = 0;
            // First pass clears the slots and counts them; records are removed afterwards so the
            // list being walked is not modified during the walk.
            using (List<EquipedJewelClass>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EquipedJewelClass current = enumerator.Current;
                    this.EquipJewelDic[current.Pos][current.PosId] = null;
                    num++;
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                this.EquipedJewelRecords.Remove(list[i]);
            }
            // For example, jewel 105 seated in two slots: equipped count drops by 2 and one
            // GainNewJewel call adds 2 to the bag.
            this.EquipedJewelList[jewelId] = this.EquipedJewelList[jewelId] - num;
            this.GainNewJewel(this.AllJewelList[jewelId], num);
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Jewel");
            Singleton<MessageManager>.Instance.CastEvent("Data", "UnloadOneKindJewel");
            this.SaveJewelList();
        }

        /// <summary>
        /// Empties every slot of one position, grouping the removed jewels by kind so each kind is
        /// returned with one GainNewJewel call.
        /// </summary>
        public void UnloadOneEquipJewel(EquipPos pos)
        {
            List<EquipedJewelClass> list = this.EquipedJewelRecords.FindAll((EquipedJewelClass t) => t.Pos == pos);
            Dictionary<JewelBaseInfo, int> dictionary = new Dictionary<JewelBaseInfo, int>();
            using (List<EquipedJewelClass>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EquipedJewelClass current = enumerator.Current;
                    this.EquipJewelDic[current.Pos][current.PosId] = null;
                    // Counts per jewel info object; catalogue entries are shared instances, so the
                    // same kind always lands on the same key.
                    if (dictionary.ContainsKey(this.AllJewelList[current.JewelId]))
                    {
                        dictionary[this.AllJewelList[current.JewelId]]++;
                    }
                    else
                    {
                        dictionary.Add(this.AllJewelList[current.JewelId], 1);
                    }
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                this.EquipedJewelRecords.Remove(list[i]);
            }
            // For example, slots holding 105, 105 and 110 give {105:2, 110:1}: the bag gains 2 and
            // 1, and equipped counts fall by the same amounts.
            foreach (KeyValuePair<JewelBaseInfo, int> current2 in dictionary)
            {
                this.GainNewJewel(current2.Key, current2.Value);
                this.EquipedJewelList[current2.Key.Id] = this.EquipedJewelList[current2.Key.Id] - current2.Value;
            }
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Jewel");
            Singleton<MessageManager>.Instance.CastEvent("Data", "UnloadOneEquipJewel");
            this.SaveJewelList();
        }

        /// <summary>
        /// Returns every equipped jewel to the bag one copy at a time, so each record triggers its
        /// own GainNewJewel save and event.
        /// </summary>
        public void UnloadAllJewel()
        {
            using (List<EquipedJewelClass>.Enumerator enumerator = this.EquipedJewelRecords.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EquipedJewelClass current = enumerator.Current;
                    this.EquipJewelDic[current.Pos][current.PosId] = null;
                    this.EquipedJewelList[current.JewelId]--;
                    this.GainNewJewel(this.AllJewelList[current.JewelId], 1);
                }
            }
            // The records are cleared only after the enumeration ends, because removing entries
            // inside the loop would invalidate the enumerator.
            this.EquipedJewelRecords.Clear();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Jewel");
            Singleton<MessageManager>.Instance.CastEvent("Data", "UnloadAllJewel");
            this.SaveJewelList();
        }

        /// <summary>
        /// Same unload as UnloadOneEquipJewel, followed by rebuilding the slot map from whatever
        /// item is now equipped at the position; it raises no power or data events of its own.
        /// </summary>
        public void TakeOffEquip(EquipPos pos)
        {
            List<EquipedJewelClass> list = this.EquipedJewelRecords.FindAll((EquipedJewelClass t) => t.Pos == pos);
            Dictionary<JewelBaseInfo, int> dictionary = new Dictionary<JewelBaseInfo, int>();
            using (List<EquipedJewelClass>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EquipedJewelClass current = enumerator.Current;
                    this.EquipJewelDic[current.Pos][current.PosId] = null;
                    if (dictionary.ContainsKey(this.AllJewelList[current.JewelId]))
                    {
                        dictionary[this.AllJewelList[current.JewelId]]++;
                    }
                    else
                    {
                        dictionary.Add(this.AllJewelList[current.JewelId], 1);
                    }
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                this.EquipedJewelRecords.Remove(list[i]);
            }
            foreach (KeyValuePair<JewelBaseInfo, int> current2 in dictionary)
            {
                this.GainNewJewel(current2.Key, current2.Value);
                this.EquipedJewelList[current2.Key.Id] = this.EquipedJewelList[current2.Key.Id] - current2.Value;
            }
            // Must come after the jewels are returned, since GenerateEquipDic replaces the map and
            // would otherwise drop seated jewels without crediting the bag.
            this.GenerateEquipDic(pos);
            this.SaveJewelList();
        }

        /// <summary>
        /// Resizes a position's slot map when its item is swapped, keeping jewels in slots that
        /// still exist.
        /// </summary>
        public void ChangeEquip(EquipInfo oldEquip, EquipInfo newEquip)
        {
            // With no previous item there are no seated jewels to keep, so the map is simply
            // rebuilt from the new item.
            if (oldEquip == null)
            {
                this.GenerateEquipDic(newEquip.EquipPosition);
                return;
            }
            if (newEquip.JewelNum >= oldEquip.JewelNum)
            {
                int jewelNum = newEquip.JewelNum;
                Dictionary<ObscuredInt, JewelBaseInfo> dictionary = this.EquipJewelDic[oldEquip.EquipPosition];
                // Grows the map by adding keys after the current Count, which assumes keys are
                // 1..Count; for example, 2 slots moving to a 4-slot item gains slots 3 and 4.
                for (int i = 1; i <= jewelNum; i++)
                {
                    if (i > dictionary.Count)
                    {
                        dictionary.Add(i, null);
                    }
                }
                this.SaveJewelList();
                return;
            }
            int jewelNum2 = newEquip.JewelNum;
            Dictionary<ObscuredInt, JewelBaseInfo> dictionary2 = this.EquipJewelDic[oldEquip.EquipPosition];
            // The count is taken before the loop because removing keys inside the loop shrinks the
            // dictionary.
            int slotCount = dictionary2.Count;
            // Shrinking returns jewels in the cut slots to the bag; for example, 4 slots down to 2
            // unequips and removes slots 3 and 4.
            for (int j = 1; j <= slotCount; j++)
            {
                if (j > jewelNum2)
                {
                    this.UnEquipJewelHelper(oldEquip.EquipPosition, j);
                    dictionary2.Remove(j);
                }
            }
            this.SaveJewelList();
        }

        /// <summary>
        /// Prepares a manual merge of three identical jewels; any earlier selection is cleared even
        /// when the checks below fail.
        /// </summary>
        public void AddJewelToMeltList(JewelBaseInfo jewel)
        {
            this.MeltJewelList.Clear();
            if (this.JewelsBag[jewel.Id] < 3)
            {
                MessageHelper.ShowShortMessage(new string[]
                {
                    "合成需要3个相同宝石！"
                });
                return;
            }
            // A jewel already at its effect type's max level cannot merge further, so the list
            // stays empty.
            if (jewel.Level >= this.JewelMaxLevelDic[jewel.JewelEffectlType])
            {
                MessageHelper.ShowShortMessage(new string[]
                {
                    "该宝石已达最高等级！"
                });
                return;
            }
            // The same reference is added three times; JewelLevelUp reads only the first entry.
            for (int i = 0; i < 3; i++)
            {
                this.MeltJewelList.Add(jewel);
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "AddJewelToMeltList");
        }

        public void ClearJewelList()
        {
            this.MeltJewelList.Clear();
            Singleton<MessageManager>.Instance.CastEvent("Data", "ClearJewelList");
        }

        /// <summary>
        /// Merges three copies of the selected jewel into one copy of the next level, paid in gold
        /// at the jewel's Price.
        /// </summary>
        public void JewelLevelUp()
        {
            if (this.MeltJewelList == null || this.MeltJewelList.Count == 0)
            {
                return;
            }
            JewelBaseInfo jewelBaseInfo = this.MeltJewelList[0];
            // The bag and stats change only when RewardHelper.IsCostAvailable returns true for the
            // gold cost.
            if (RewardHelper.IsCostAvailable(UsedItemType.Gold, jewelBaseInfo.Price, "宝石合成", IxviVexDataLog.ConsumeChangeType.GenerateJewel))
            {
                int id = jewelBaseInfo.Id;
                this.JewelsBag[jewelBaseInfo.Id] = this.JewelsBag[jewelBaseInfo.Id] - 3;
                // The result is the catalogue entry at Id + 1, so the next level of a jewel kind
                // must carry the following Id.
                this.GainNewJewel(this.AllJewelList[(int)(id + 1)], 1);
                Singleton<GameCountManager>.Instance.AddJewel(id + 1, 1);
                Singleton<GameCountManager>.Instance.CostJewel(id, 3);
                // The selection stays while another merge is possible; for example, 7 copies leave
                // 4 and the list is kept, then the next merge leaves 1 and the list is cleared.
                if (this.JewelsBag[jewelBaseInfo.Id] < 3)
                {
                    this.MeltJewelList.Clear();
                }
                Singleton<MessageManager>.Instance.CastEvent("Data", "JewelLevelUp");
            }
        }

        /// <summary>
        /// Sums Power of super jewels that have at least one copy equipped; each kind counts once
        /// however many copies are seated, and common jewels add nothing.
        /// </summary>
        public int GetFightPower()
        {
            int num = 0;
            foreach (KeyValuePair<ObscuredInt, ObscuredInt> current in this.EquipedJewelList)
            {
                JewelBaseInfo jewelBaseInfo = Singleton<JewelManager>.Instance.AllJewelList[current.Key];
                if (jewelBaseInfo.ThisJewelType == JewelType.Super && current.Value > 0)
                {
                    num += (int)jewelBaseInfo.Power;
                }
            }
            return num;
        }

        /// <summary>
        /// Repeatedly merges level 1 and then level 2 jewels while copies and gold allow, saving
        /// once at the end instead of per merge.
        /// </summary>
        public void AutoJewelLevelUp()
        {
            this.MeltJewelList.Clear();
            bool flag = true;
            int num = 1;
            List<JewelBaseInfo> list = new List<JewelBaseInfo>();
            // Level 2 is scanned after level 1 has finished merging, so new level 2 jewels made in
            // this run are merged too; for example, 9 level 1 copies give 3 level 2, which give 1
            // level 3.
            for (int i = 1; i < this.AutoLevel; i++)
            {
                num = i;
                // Candidates are taken from the bag; the list is not cleared between levels, so
                // level 1 entries are revisited and simply fail the while check.
                foreach (KeyValuePair<ObscuredInt, ObscuredInt> current in this.JewelsBag)
                {
                    JewelBaseInfo jewelBaseInfo = this.AllJewelList[current.Key];
                    if (jewelBaseInfo.Level == num && current.Value >= 3)
                    {
                        list.Add(jewelBaseInfo);
                    }
                }
                foreach (JewelBaseInfo current2 in list)
                {
                    // Each pass spends three copies; JewelUp changes the bag directly, so this
                    // condition sees the new count at once.
                    while (this.JewelsBag[current2.Id] >= 3)
                    {
                        flag = this.JewelUp(current2);
                        // The first failed merge (short of gold, at max level, or cost refused)
                        // stops the whole run, still announcing and saving the merges done so far.
                        if (!flag)
                        {
                            Singleton<MessageManager>.Instance.CastEvent("Data", "JewelChange");
                            Singleton<MessageManager>.Instance.CastEvent("Data", "AutoJewelLevelUp");
                            this.SaveJewelList();
                            return;
                        }
                    }
                }
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "AutoJewelLevelUp");
            Singleton<MessageManager>.Instance.CastEvent("Data", "JewelChange");
            this.SaveJewelList();
        }

        /// <summary>
        /// Adds each common jewel's FinalValue to its attribute in one slot map; empty slots and
        /// super jewels contribute nothing, and a null or empty map gives an empty attribute set.
        /// </summary>
        public FLAttribute GetJewelAttribute(Dictionary<ObscuredInt, JewelBaseInfo> theList)
        {
            FLAttribute fLAttribute = new FLAttribute();
            if (theList == null || theList.Count == 0)
            {
                return fLAttribute;
            }
            foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current in theList)
            {
                JewelBaseInfo value = current.Value;
                if (value != null && value.ThisJewelType == JewelType.Common)
                {
                    fLAttribute.AddAttriValue(((CommonJewelInfo)value).thisFL, (float)value.FinalValue);
                }
            }
            return fLAttribute;
        }

        /// <summary>
        /// Count-weighted version over an Id -&gt; count map such as EquipedJewelList; for example,
        /// FinalValue 20 with 3 copies adds 60.
        /// </summary>
        public FLAttribute GetJewelAttribute(Dictionary<ObscuredInt, ObscuredInt> theList)
        {
            FLAttribute fLAttribute = new FLAttribute();
            if (theList == null || theList.Count == 0)
            {
                return fLAttribute;
            }
            foreach (KeyValuePair<ObscuredInt, ObscuredInt> current in theList)
            {
                if (current.Value > 0)
                {
                    JewelBaseInfo jewelBaseInfo = Singleton<JewelManager>.Instance.AllJewelList[current.Key];
                    if (jewelBaseInfo != null && jewelBaseInfo.ThisJewelType == JewelType.Common)
                    {
                        fLAttribute.AddAttriValue(((CommonJewelInfo)jewelBaseInfo).thisFL, (float)jewelBaseInfo.FinalValue * (int)current.Value);
                    }
                }
            }
            return fLAttribute;
        }

        /// <summary>
        /// Clears one slot and returns its jewel to the bag; an empty slot is left untouched. The
        /// position and slot must exist in EquipJewelDic or the indexer throws.
        /// </summary>
        public void UnEquipJewelHelper(EquipPos pos, int posId)
        {
            JewelBaseInfo jewelBaseInfo = this.EquipJewelDic[pos][posId];
            if (jewelBaseInfo != null)
            {
                this.EquipJewelDic[pos][posId] = null;
                this.EquipedJewelList[jewelBaseInfo.Id]--;
                // The record matching this exact position and slot is dropped so the unload
                // methods do not find it again.
                EquipedJewelClass equipedJewelClass = this.EquipedJewelRecords.Find((EquipedJewelClass t) => t.Pos == pos && t.PosId == posId);
                this.EquipedJewelRecords.Remove(equipedJewelClass);
                this.GainNewJewel(jewelBaseInfo, 1);
            }
        }

        /// <summary>
        /// Attributes from the common jewels seated in one position's slots.
        /// </summary>
        public FLAttribute GetJewelPosAttribute(EquipPos pos)
        {
            return this.GetJewelAttribute(this.EquipJewelDic[pos]);
        }

        /// <summary>
        /// The first super jewel found in the position's slots, or null if none is seated.
        /// </summary>
        public SuperJewelInfo GetSuperJewelPos(EquipPos pos)
        {
            foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current in this.EquipJewelDic[pos])
            {
                if (current.Value != null && current.Value.ThisJewelType == JewelType.Super)
                {
                    SuperJewelInfo result = current.Value as SuperJewelInfo;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// One silent merge step for AutoJewelLevelUp; it needs three copies, enough gold, a level
        /// below the max, and an accepted cost, returning false at the first check that fails.
        /// </summary>
        private bool JewelUp(JewelBaseInfo jewel)
        {
            // Gold is compared before calling the cost helper, so an unaffordable merge returns
            // false early.
            if (this.JewelsBag[jewel.Id] >= 3 && (float)User.Me.CurHero.Gold >= (int)jewel.Price)
            {
                if ((int)jewel.Level < (int)this.JewelMaxLevelDic[jewel.JewelEffectlType])
                {
                    if (RewardHelper.IsCostAvailable(UsedItemType.Gold, jewel.Price, "宝石合成", IxviVexDataLog.ConsumeChangeType.GenerateJewel))
                    {
                        // Bumps the next-level count directly instead of calling GainNewJewel, so
                        // no level flag, save or event happens per step; the Id + 1 key must
                        // already exist in the bag.
                        this.JewelsBag[jewel.Id + 1]++;
                        this.JewelsBag[jewel.Id] = this.JewelsBag[jewel.Id] - 3;
                        Singleton<GameCountManager>.Instance.AddJewel(jewel.Id + 1, 1);
                        Singleton<GameCountManager>.Instance.CostJewel(jewel.Id, 3);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds an empty slot map for a position with keys 1..JewelNum of the hero's equipped
        /// item, or zero slots if nothing is equipped, replacing any existing map without returning
        /// seated jewels.
        /// </summary>
        private void GenerateEquipDic(EquipPos pos)
        {
            if (this.EquipJewelDic.ContainsKey(pos))
            {
                // For example, an item with JewelNum 3 yields slots {1:null, 2:null, 3:null}.
                Dictionary<ObscuredInt, JewelBaseInfo> dictionary = new Dictionary<ObscuredInt, JewelBaseInfo>();
                int num = 0;
                if (User.Me.CurHero.EquipedList[pos] != null)
                {
                    num = User.Me.CurHero.EquipedList[pos].JewelNum;
                }
                for (int i = 0; i < num; i++)
                {
                    dictionary.Add(i + 1, null);
                }
                this.EquipJewelDic[pos] = dictionary;
            }
            else
            {
                Dictionary<ObscuredInt, JewelBaseInfo> dictionary2 = new Dictionary<ObscuredInt, JewelBaseInfo>();
                int num2 = 0;
                if (User.Me.CurHero.EquipedList[pos] != null)
                {
                    num2 = User.Me.CurHero.EquipedList[pos].JewelNum;
                }
                for (int j = 0; j < num2; j++)
                {
                    dictionary2.Add(j + 1, null);
                }
                this.EquipJewelDic.Add(pos, dictionary2);
            }
        }

        /// <summary>
        /// Serialises each position's slots to a JSON object of slot -&gt; jewel Id, empty slots as
        /// an empty string, for example {"1":105,"2":""}; it saves the list locally and hands it
        /// back to the caller.
        /// </summary>
        public void SaveEquipedList(out List<EquipJewelSaveData> outSaveList)
        {
            List<EquipJewelSaveData> list = new List<EquipJewelSaveData>();
            foreach (KeyValuePair<EquipPos, Dictionary<ObscuredInt, JewelBaseInfo>> current in this.EquipJewelDic)
            {
                EquipJewelSaveData equipJewelSaveData = new EquipJewelSaveData();
                equipJewelSaveData.EquipPos = current.Key.ToString();
                JsonData jsonData = new JsonData();
                foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current2 in current.Value)
                {
                    if (current2.Value != null)
                    {
                        jsonData[current2.Key.ToString()] = (int)current2.Value.Id;
                    }
                    else
                    {
                        jsonData[current2.Key.ToString()] = string.Empty;
                    }
                }
                equipJewelSaveData.JewelIDs = jsonData.ToJson();
                list.Add(equipJewelSaveData);
            }
            LocalSaveDataManager.Instance.SaveHeroData<List<EquipJewelSaveData>>("JewelEquiped", list);
            outSaveList = list;
        }

        /// <summary>
        /// Full save: the same slot JSON plus a plain int copy of the bag, written locally under
        /// two keys and then sent to ServerDataManager.
        /// </summary>
        public void SaveJewelList()
        {
            List<EquipJewelSaveData> list = new List<EquipJewelSaveData>();
            foreach (KeyValuePair<EquipPos, Dictionary<ObscuredInt, JewelBaseInfo>> current in this.EquipJewelDic)
            {
                EquipJewelSaveData equipJewelSaveData = new EquipJewelSaveData();
                equipJewelSaveData.EquipPos = current.Key.ToString();
                JsonData jsonData = new JsonData();
                foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> current2 in current.Value)
                {
                    if (current2.Value != null)
                    {
                        jsonData[current2.Key.ToString()] = (int)current2.Value.Id;
                    }
                    else
                    {
                        jsonData[current2.Key.ToString()] = string.Empty;
                    }
                }
                equipJewelSaveData.JewelIDs = jsonData.ToJson();
                list.Add(equipJewelSaveData);
            }
            // Copied into plain ints so the saved bag holds ordinary numbers rather than
            // ObscuredInt values.
            Dictionary<int, int> dictionary = new Dictionary<int, int>();
            foreach (KeyValuePair<ObscuredInt, ObscuredInt> current3 in this.JewelsBag)
            {
                dictionary.Add(current3.Key, current3.Value);
            }
            LocalSaveDataManager.Instance.SaveHeroData<Dictionary<int, int>>("JewelBag", dictionary);
            LocalSaveDataManager.Instance.SaveHeroData<List<EquipJewelSaveData>>("JewelEquiped", list);
            Singleton<ServerDataManager>.Instance.SaveAllJewelData(list, dictionary);
        }

        /// <summary>
        /// Persists both level-obtained flag maps locally and to the server; GainNewJewel calls it
        /// only when a flag turns true.
        /// </summary>
        public void SaveJewelTaskData()
        {
            LocalSaveDataManager.Instance.SaveHeroData<Dictionary<int, bool>>("CommonJewelTaskData", this.CommonJewelLevelDic);
            LocalSaveDataManager.Instance.SaveHeroData<Dictionary<int, bool>>("SuperJewelTaskData", this.SuperJewelLevelDic);
            Singleton<ServerDataManager>.Instance.SaveJewelLevelData(this.CommonJewelLevelDic, this.SuperJewelLevelDic);
        }

        [SingletonData("LoadData", new string[] {  })]
        public void LoadJewelTaskData()
        {
            // Keys are level numbers stored as strings; each saved flag overwrites the seeded
            // value, and a missing save leaves the defaults.
            JsonData jsonData = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("CommonJewelTaskData");
            if (jsonData != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair in jsonData)
                {
                    string key = keyValuePair.Key;
                    int index = int.Parse(key);
                    this.CommonJewelLevelDic[index] = (bool)keyValuePair.Value;
                }
            }
            JsonData jsonData2 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("SuperJewelTaskData");
            if (jsonData2 != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair2 in jsonData2)
                {
                    string key2 = keyValuePair2.Key;
                    int index2 = int.Parse(key2);
                    this.SuperJewelLevelDic[index2] = (bool)keyValuePair2.Value;
                }
            }
        }

        [SingletonData("LoadData", new string[] {  })]
        public void LoadBagJewel()
        {
            // Restores bag counts by Id from the local save; Ids absent from the save keep their
            // current counts.
            JsonData jsonData = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("JewelBag");
            if (jsonData != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair in jsonData)
                {
                    string key = keyValuePair.Key;
                    int index = int.Parse(key);
                    this.JewelsBag[index] = (int)keyValuePair.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds empty slot maps from the hero's current items, then re-seats each saved jewel
        /// through its own EquipJewel; the bag is not changed here.
        /// </summary>
        [SingletonData("LoadData", new string[] {  })]
        public void LoadEquipedList()
        {
            this.EquipJewelDic.Clear();
            this.EquipedJewelRecords.Clear();
            List<EquipJewelSaveData> list = LocalSaveDataManager.Instance.LoadHeroDataList<EquipJewelSaveData>("JewelEquiped");
            this.GenerateEquipDic(EquipPos.Armour);
            this.GenerateEquipDic(EquipPos.Boots);
            this.GenerateEquipDic(EquipPos.Glove);
            this.GenerateEquipDic(EquipPos.Helmet);
            this.GenerateEquipDic(EquipPos.Necklace);
            this.GenerateEquipDic(EquipPos.OHWeapon);
            this.GenerateEquipDic(EquipPos.Ring);
            this.GenerateEquipDic(EquipPos.Weapon);
            if (list != null)
            {
                foreach (EquipJewelSaveData current in list)
                {
                    // Position names are stored with ToString, so Enum.Parse reverses them; an
                    // unknown name throws.
                    EquipPos pos = (EquipPos)Enum.Parse(typeof(EquipPos), current.EquipPos);
                    string jewelIDs = current.JewelIDs;
                    JsonData jsonData = JsonHelper.Deserialize<JsonData>(jewelIDs);
                    if (jsonData != null)
                    {
                        foreach (KeyValuePair<string, JsonData> keyValuePair in jsonData)
                        {
                            // An empty string marks an empty slot and is skipped; other values are
                            // parsed as a catalogue Id and the key as the slot number.
                            if (!string.IsNullOrEmpty(keyValuePair.Value.ToString()))
                            {
                                int index = int.Parse(keyValuePair.Value.ToString());
                                JewelBaseInfo jewelBaseInfo = this.AllJewelList[index];
                                jewelBaseInfo.EquipJewel(pos, int.Parse(keyValuePair.Key.ToString()));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Server counterpart of the three local loads, applied in the same order: bag, level
        /// flags, then equipped slots.
        /// </summary>
        public void LoadEquipFromServer(JsonData data)
        {
            JsonData jsonData = data["heroJewelData"];
            // Each field holds a JSON string that is parsed a second time into an object before it
            // is read.
            JsonData jsonData2 = JsonHelper.Deserialize<JsonData>(jsonData["BagJewelData"].ToString());
            if (jsonData2 != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair in jsonData2)
                {
                    string key = keyValuePair.Key;
                    int index = int.Parse(key);
                    this.JewelsBag[index] = (int)keyValuePair.Value;
                }
            }
            JsonData jsonData3 = JsonHelper.Deserialize<JsonData>(jsonData["CommonJewelDic"].ToString());
            if (jsonData3 != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair2 in jsonData3)
                {
                    string key2 = keyValuePair2.Key;
                    int index2 = int.Parse(key2);
                    this.CommonJewelLevelDic[index2] = (bool)keyValuePair2.Value;
                }
            }
            JsonData jsonData4 = JsonHelper.Deserialize<JsonData>(jsonData["SuperJewelDic"].ToString());
            if (jsonData4 != null)
            {
                foreach (KeyValuePair<string, JsonData> keyValuePair3 in jsonData4)
                {
                    string key3 = keyValuePair3.Key;
                    int index3 = int.Parse(key3);
                    this.SuperJewelLevelDic[index3] = (bool)keyValuePair3.Value;
                }
            }
            // Existing slots and records are wiped and rebuilt from the server list, exactly as
            // LoadEquipedList does with local data.
            this.EquipJewelDic.Clear();
            this.EquipedJewelRecords.Clear();
            List<EquipJewelSaveData> list = JsonHelper.JsonToClasses<EquipJewelSaveData>(jsonData["EquipedJewelData"].ToString());
            this.GenerateEquipDic(EquipPos.Armour);
            this.GenerateEquipDic(EquipPos.Boots);
            this.GenerateEquipDic(EquipPos.Glove);
            this.GenerateEquipDic(EquipPos.Helmet);
            this.GenerateEquipDic(EquipPos.Necklace);
            this.GenerateEquipDic(EquipPos.OHWeapon);
            this.GenerateEquipDic(EquipPos.Ring);
            this.GenerateEquipDic(EquipPos.Weapon);
            if (list != null)
            {
                foreach (EquipJewelSaveData current in list)
                {
                    EquipPos pos = (EquipPos)Enum.Parse(typeof(EquipPos), current.EquipPos);
                    string jewelIDs = current.JewelIDs;
                    JsonData jsonData5 = JsonHelper.Deserialize<JsonData>(jewelIDs);
                    if (jsonData5 != null)
                    {
                        foreach (KeyValuePair<string, JsonData> keyValuePair4 in jsonData5)
                        {
                            if (!string.IsNullOrEmpty(keyValuePair4.Value.ToString()))
                            {
                                int index4 = int.Parse(keyValuePair4.Value.ToString());
                                JewelBaseInfo jewelBaseInfo = this.AllJewelList[index4];
                                jewelBaseInfo.EquipJewel(pos, int.Parse(keyValuePair4.Key.ToString()));
                            }
                        }
                    }
                }
            }
        }
    }
}
