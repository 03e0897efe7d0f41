/*
 * Runtime state of one totem: its level, rank, boosted attribute, upgrade items, per-tier growth
 * values and pet slots. One constructor builds a template from config. The other rebuilds a
 * player's totem from save data by reading that template out of TotemManager, so the templates
 * must already exist. LevelUp, RankUp and ChangePet change the totem, then call
 * TotemManager.SaveTotemData, which saves all of MyTotemList, and raise a TotalPower event.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp(GenFlag.No)]
    public class TotemInfo
    {
        public int TotemId;
        public string TotemName;
        public ObscuredInt CurLevel;
        public ObscuredInt CurRank;
        public AdvGridType GridType;
        public SLAttri BonusAttriType;
        public string BaseBonusAttri;
        public ItemInfo LevelUpItem;
        public ItemInfo RankUpItem;
        /// <summary>
        /// Growth value per tier, keyed by the highest level that tier covers (CorresLevel).
        /// </summary>
        public Dictionary<int, float> GrowthDic;
        public Dictionary<int, PetInfo> InsidePetList;

        public TotemInfo(TotemData ttData)
        {
            GrowthDic = new Dictionary<int, float>();
            InsidePetList = new Dictionary<int, PetInfo>();
            TotemId = ttData.TotemId;
            TotemName = ttData.TotemName;
            CurLevel = 0;
            CurRank = 0;
            // Enum.Parse throws if the config string names no AdvGridType member. BonusAttriType
            // stays at its default until SetBonusAttriBasedOnHero resolves BaseBonusAttri.
            GridType = (AdvGridType) (System.Enum.Parse(typeof (AdvGridType), ttData.GridType));
            BaseBonusAttri = ttData.BonusAttriType;
            LevelUpItem = Singleton<ItemManager>.Instance.GetItemInfoByID(ttData.LevelUpItemId);
            RankUpItem = Singleton<ItemManager>.Instance.GetItemInfoByID(ttData.RankUpItemId);
            var growths =
                MonoSingleton<LocalData>.Instance.TotemAttriGrowthList.FindAll(t => t.TotemId == TotemId);
            // Sorting by CorresLevel adds the tiers in ascending order, which GetAttriGrowth's
            // first-match scan relies on. A repeated CorresLevel makes Add throw.
            growths.Sort();
            growths.ForEach(g => GrowthDic.Add(g.CorresLevel, g.DeltaValue));
            InsidePetList.Add(1,null);
            InsidePetList.Add(2, null);
            InsidePetList.Add(3, null);
        }

        public TotemInfo(TotemSaveData ttSaveData,List<PetInfo> petInfoList)
        {
            GrowthDic = new Dictionary<int, float>();
            InsidePetList = new Dictionary<int, PetInfo>();
            TotemId = ttSaveData.TotemId;
            // The name, grid type and items come from the template, so InitLocalData must have run
            // first; an unknown TotemId throws KeyNotFoundException.
            var ttInfo = Singleton<TotemManager>.Instance.AllTotemInfoList[TotemId];
            TotemName = ttInfo.TotemName;
            CurLevel = ttSaveData.CurLevel;
            CurRank = ttSaveData.CurRank;
            GridType = ttInfo.GridType;
            BonusAttriType = (SLAttri) (System.Enum.Parse(typeof (SLAttri), ttSaveData.BonusAttriType));
            LevelUpItem = ttInfo.LevelUpItem;
            RankUpItem = ttInfo.RankUpItem;
            var growths =
                MonoSingleton<LocalData>.Instance.TotemAttriGrowthList.FindAll(t => t.TotemId == TotemId);
            growths.Sort();
            growths.ForEach(g => GrowthDic.Add(g.CorresLevel, g.DeltaValue));
            AddPetToSlot(1,ttSaveData.PetId1,petInfoList);
            AddPetToSlot(2, ttSaveData.PetId2, petInfoList);
            AddPetToSlot(3, ttSaveData.PetId3, petInfoList);
        }

        /// <summary>
        ///     已解锁的宠物栏数
        /// </summary>
        public int UnlockedSlotNum
        {
            get
            {
                var num = 0;
                // Each threshold is counted on its own: with unlock levels 5, 10 and 20, level 12
                // gives 2. SlotUnlockLevel needs keys 1 to 3, which TotemManager.InitLocalData
                // loads.
                if (CurLevel>=Singleton<TotemManager>.Instance.SlotUnlockLevel[1])
                {
                    num++;
                }
                if (CurLevel >= Singleton<TotemManager>.Instance.SlotUnlockLevel[2])
                {
                    num++;
                }
                if (CurLevel >= Singleton<TotemManager>.Instance.SlotUnlockLevel[3])
                {
                    num++;
                }
                return num;
            }
        }

        public bool IsRankLevel
        {
            // True on a positive multiple of 10 whose tens digit exceeds the rank. Level 20 with
            // rank 1 is true and with rank 2 is false, and level 25 is never a rank level.
            get { return CurLevel % 10 == 0 && CurLevel>0&&CurLevel/10>CurRank; }
        }

        private void AddPetToSlot(int slotId,int id,List<PetInfo> petList)
        {
            // An id of -1 marks an empty slot, matching what GetSaveData writes. An id not found
            // in petList also leaves the slot null, because List.Find returns null.
            if (id == -1)
                InsidePetList.Add(slotId, null);
            else
            {
                InsidePetList.Add(slotId, petList.Find(p => p.PetID == id));
            }
        }

        public TotemSaveData GetSaveData()
        {
            return new TotemSaveData()
            {
                TotemId = TotemId,
                BonusAttriType = BonusAttriType.ToString(),
                CurLevel =  CurLevel,
                CurRank = CurRank,
                PetId1 = InsidePetList[1]!=null? InsidePetList[1].PetID : -1,
                PetId2 = InsidePetList[2] != null ? InsidePetList[2].PetID : -1,
                PetId3 = InsidePetList[3] != null ? InsidePetList[3].PetID : -1
            };
        }

        /// <summary>
        /// A shallow copy with its own pet slots; GrowthDic and the item references stay shared
        /// with the template.
        /// </summary>
        public TotemInfo GetCopy()
        {
            TotemInfo copy = (TotemInfo)MemberwiseClone();
            copy.InsidePetList = new Dictionary<int, PetInfo>(InsidePetList);
            return copy;
        }

        public void SetBonusAttriBasedOnHero(HeroType heroType)
        {
            
            // "Attack" becomes physical attack for Archer and Warrior heroes and magic attack for
            // every other hero type. Any other name must match an SLAttri member, or Enum.Parse
            // throws.
            if(BaseBonusAttri=="Attack")
               {
                if (heroType == HeroType.Archer || heroType == HeroType.Warrior)
                    BonusAttriType = SLAttri.PhyAttack;
                else
                    BonusAttriType = SLAttri.MagAttack;    
               }
            else
               BonusAttriType = (SLAttri)(System.Enum.Parse(typeof(SLAttri), BaseBonusAttri));
        }

        public SLAttribute GetBonusAttri(int level, int rank)
        {
            var petBonusRate = GetPetBonusRate();
            // Level and rank growth are added and then scaled by one plus the pet rate, so a pet
            // rate of 0.5 multiplies the sum by 1.5.
            return (GetLevelBonusAttri(level) + GetRankBonusAttri(rank))*(1+petBonusRate);
        }

        public SLAttribute GetCurBonusAttri()
        {
            return GetBonusAttri(CurLevel, CurRank);
        }

        public float GetPetBonusRate()
        {
            // The rate starts at 1 and has 1 taken off on return, so the result is the sum of each
            // filled slot's bonus, and GetPetTotemBonus caps each of those at 1.
            float rate = 1;
            foreach (KeyValuePair<int, PetInfo> p in InsidePetList)
            {
                var pet = p.Value;
                var id = p.Key;
                if (pet != null)
                {
                    rate += Singleton<TotemManager>.Instance.GetPetTotemBonus(pet, id);
                }
            }
            return rate-1;
        }

        public void LevelUp()
        {
            // The cost is read for the level before the increment, so the row for Level 3 pays for
            // going from 3 to 4. A level with no cost row throws KeyNotFoundException before
            // anything changes.
            User.Me.CurHero.RemoveItem(LevelUpItem, Singleton<TotemManager>.Instance.TotemLevelUpCostInfo[CurLevel]);
            CurLevel++;
            Singleton<TotemManager>.Instance.SaveTotemData();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
        }

        public void RankUp()
        {
            User.Me.CurHero.RemoveItem(RankUpItem, Singleton<TotemManager>.Instance.TotemRankUpCostInfo[CurRank]);
            CurRank++;
            Singleton<TotemManager>.Instance.SaveTotemData();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
        }

        public void ChangePet(int slotId, PetInfo pet)
        {
            // Keeps TotemManager.InsidePetIdList in step with the slots: the old pet's id is
            // removed and the new pet's id is added. Passing null empties the slot, and a slot id
            // with no entry throws on this read.
            var oldPet = InsidePetList[slotId];
            if (oldPet != null)
            {
                Singleton<TotemManager>.Instance.InsidePetIdList.Remove(oldPet.PetID);
            }
            if(pet!=null)
                Singleton<TotemManager>.Instance.InsidePetIdList.Add(pet.PetID);
            InsidePetList[slotId] = pet;
            Singleton<TotemManager>.Instance.SaveTotemData();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
        }

        private SLAttribute GetLevelBonusAttri(int level)
        {
            var attri = new SLAttribute();
            for (int i = 1; i <= level; i++)
            {
                attri+=GetAttriGrowth(i);
            }
            return attri;
        }

        private SLAttribute GetRankBonusAttri(int rank)
        {
            var attri = new SLAttribute();
            for (int i = 1; i <= rank; i++)
            {
                // Each rank adds the growth of level rank*10 again, so rank 2 adds the values for
                // levels 10 and 20.
                attri+=GetAttriGrowth(i*10);
            }
            return attri;
        }

        private SLAttribute GetAttriGrowth(int level)
        {
            var attri = new SLAttribute();
            foreach (var gthDic in GrowthDic)
            {
                // Takes the first tier whose key is at least level. With tiers 10 and 20, level 7
                // uses tier 10 and level 15 uses tier 20, while level 25 matches none and yields
                // an empty attribute.
                if (level <= gthDic.Key)
                {
                    attri.SetAttri(BonusAttriType, gthDic.Value);
                    break;
                }
            }
            return attri;
        }
    }
}
