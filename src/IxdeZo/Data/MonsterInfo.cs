using System;
using System.Collections.Generic;
using IxdeZo.DataInterface;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A monster of the monster table (MonsterData row) as fight data. MonsterManager keeps one
    /// template per row; fights take copies (GetCopy) and set their level, which reads the
    /// primary stats of that level from the monster attribute table (MonsterAttriData, ID = level)
    /// and converts them to combat stats through the row's hero type. Game-mode HP and damage
    /// scales (UniData) are applied by the role layer on top of these values.
    /// </summary>
    public class MonsterInfo : IRoleData
    {
        private MonsterData data;
        private float hpRatio = 1f;
        private float phyAttackRatio = 1f;
        private float magAttackRatio = 1f;
        private SLAttribute finalAttribute;
        private List<MonsterSkillInfo> mSkillList = new List<MonsterSkillInfo>();
        private List<IGeniusData> myGeniusList = new List<IGeniusData>();
        private readonly List<IPetData> myPetList = new List<IPetData>();
        private readonly List<JewelSkillInfo> myJewelSkillList = new List<JewelSkillInfo>();

        public int ID { get { return data.ID; } }
        public string Name { get { return data.Name; } }
        public string ShowName { get { return data.ShowName; } }
        /// <summary>"0" marks an elite monster without a title of its own.</summary>
        public string Title { get { return data.Title; } }
        public bool IsBoss { get { return data.IsBoss; } }
        public int RoleId { get { return data.RoleID; } }
        public int MatId { get { return data.MatId; } }
        public string ShowModelName { get { return data.ShowModelName; } }
        public float MoveSpeed { get { return data.MoveSpeed; } }
        public float AttackInterval { get { return data.AttackInterval; } }
        public float ShootRange { get { return data.ShootRange; } }

        /// <summary>Prefab of the fight model; the role layer builds the unit by this name.</summary>
        public string ModelName { get; private set; }
        public string RoleName { get { return ModelName; } }
        public RoleTypeEnum RoleType { get { return RoleTypeEnum.Monster; } }
        public float ModelScale { get; private set; }

        public int RoleLevel { get; private set; }
        public HeroType HeroType { get; private set; }
        public FLAttribute FLAttribute { get; private set; }

        /// <summary>
        /// Warriors and archers hit physically, knights and mages magically, as for heroes.
        /// </summary>
        public DamageType DamageType
        {
            get
            {
                return (HeroType == HeroType.Warrior || HeroType == HeroType.Archer) ? DamageType.PhysicalDamage : DamageType.MagicDamage;
            }
        }

        public SLAttribute FinalAttribute { get { return finalAttribute; } }
        public float MaxHP { get { return finalAttribute.HP; } }
        public float PhyAttack { get { return finalAttribute.PhyAttack; } }
        public float MagAttack { get { return finalAttribute.MagAttack; } }
        /// <summary>The attack of the monster's damage type.</summary>
        public float Attack { get { return DamageType == DamageType.PhysicalDamage ? PhyAttack : MagAttack; } }
        public float Armour { get { return finalAttribute.Armour; } }
        public float MagicRes { get { return finalAttribute.MagicRes; } }
        public float Crit { get { return finalAttribute.Critical; } }
        public float Dodge { get { return finalAttribute.Dodge; } }
        public float Hit { get { return finalAttribute.Hit; } }
        public float Tenacity { get { return finalAttribute.Tenacity; } }
        public float Arp { get { return finalAttribute.Arp; } }
        public float Mgp { get { return finalAttribute.Mgp; } }
        public float AttackSpeed { get { return finalAttribute.AttackSpeed; } }

        /// <summary>Gold and experience multipliers of the coin and experience monsters.</summary>
        public int GoldRatio { get; private set; }
        public int ExpRatio { get; private set; }

        /// <summary>Experience a kill gives: base plus growth per level above 1, times ExpRatio.</summary>
        public int Exp { get { return (data.Exp_base + data.Exp_grow * Mathf.Max(0, RoleLevel - 1)) * ExpRatio; } }

        /// <summary>Gold a kill gives: base plus growth per level above 1, times GoldRatio.</summary>
        public int Gold { get { return (data.Gold_base + data.Gold_grow * Mathf.Max(0, RoleLevel - 1)) * GoldRatio; } }

        /// <summary>Weights of the colours of the equipment a kill may drop.</summary>
        public Dictionary<EquipColor, float> EquipDropDic
        {
            get
            {
                return new Dictionary<EquipColor, float>
                {
                    { EquipColor.White, data.Drop_white },
                    { EquipColor.Green, data.Drop_green },
                    { EquipColor.Blue, data.Drop_blue },
                    { EquipColor.Purple, data.Drop_purple },
                    { EquipColor.Gold, data.Drop_gold },
                };
            }
        }

        public List<MonsterSkillInfo> MSkillList { get { return mSkillList; } }

        public List<ISkillData> MySkillList
        {
            get
            {
                List<ISkillData> list = new List<ISkillData>();
                mSkillList.ForEach(s => list.Add(s));
                return list;
            }
        }

        /// <summary>Geniuses of the level's attribute row.</summary>
        public List<IGeniusData> MyGeniusList { get { return myGeniusList; } }

        /// <summary>Monsters field no pets and wear no jewels.</summary>
        public List<IPetData> MyPetList { get { return myPetList; } }
        public List<JewelSkillInfo> MyJewelSkillList { get { return myJewelSkillList; } }

        public MonsterInfo(MonsterData monsterData)
        {
            data = monsterData;
            ModelName = monsterData.ModelName;
            ModelScale = 1f;
            GoldRatio = 1;
            ExpRatio = 1;
            HeroType = HeroType.Warrior;
            // The row's skills; ids of 0 mean an empty slot.
            AddMSkill(monsterData.MSkill1_ID);
            AddMSkill(monsterData.MSkill2_ID);
            AddMSkill(monsterData.ExSkill_ID);
        }

        /// <summary>
        /// A separate monster with the same row, level, model, scale, ratios and skills, so that
        /// changes to it leave the template alone.
        /// </summary>
        public MonsterInfo GetCopy()
        {
            MonsterInfo copy = (MonsterInfo)MemberwiseClone();
            copy.mSkillList = new List<MonsterSkillInfo>();
            mSkillList.ForEach(s => copy.mSkillList.Add(s.GetCopy()));
            copy.myGeniusList = new List<IGeniusData>(myGeniusList);
            return copy;
        }

        /// <summary>
        /// Sets the level: the primary stats and hero type of that level's attribute row (the
        /// highest row not above it when the level has none), its geniuses, and the level of
        /// every skill. HP and attack ratios set by SetAttribute are dropped.
        /// </summary>
        public void SetLevel(int level)
        {
            RoleLevel = level;
            MonsterAttriData attri = Singleton<MonsterManager>.Instance.GetAttriData(level);
            if (attri != null)
            {
                FLAttribute fl = new FLAttribute();
                fl.Strength = attri.Strength;
                fl.Agility = attri.Agility;
                fl.Intelligence = attri.Intelligence;
                fl.Spirit = attri.Spirit;
                fl.Stamina = attri.Stamina;
                fl.Luck = attri.Luck;
                FLAttribute = fl;
                if (!string.IsNullOrEmpty(attri.HeroType))
                {
                    HeroType = (HeroType)Enum.Parse(typeof(HeroType), attri.HeroType);
                }
                SetGeniuses(attri.GeniusId, attri.GeniusLevel);
            }
            mSkillList.ForEach(s => s.SetLevel(level));
            hpRatio = 1f;
            phyAttackRatio = 1f;
            magAttackRatio = 1f;
            UpdateFinalAttribute();
        }

        /// <summary>
        /// Takes another unit's primary stats and hero type (a summon copying its boss) and scales
        /// the resulting HP and attacks.
        /// </summary>
        public void SetAttribute(FLAttribute attribute, float hpRatio, float phyAttackRatio, float magAttackRatio, HeroType heroType)
        {
            FLAttribute = attribute;
            HeroType = heroType;
            this.hpRatio = hpRatio;
            this.phyAttackRatio = phyAttackRatio;
            this.magAttackRatio = magAttackRatio;
            UpdateFinalAttribute();
        }

        public void SetRatio(int goldRatio, int expRatio)
        {
            GoldRatio = goldRatio;
            ExpRatio = expRatio;
        }

        public void SetModelName(string modelName)
        {
            ModelName = modelName;
        }

        /// <summary>
        /// Gives a normal monster a random model of the stage's set: melee monsters from
        /// MeleeGroup[groupIndex], shooting ones from ShootGroup[typeIndex]. An empty set keeps
        /// the row's model.
        /// </summary>
        public void SetRandomModelName(int groupIndex, int typeIndex)
        {
            MonsterManager manager = Singleton<MonsterManager>.Instance;
            bool isShooter = manager.IsShooter(this);
            List<string[]> groups = isShooter ? manager.ShootGroup : manager.MeleeGroup;
            int index = isShooter ? typeIndex : groupIndex;
            if (groups == null || groups.Count == 0)
            {
                return;
            }
            string[] group = groups[Mathf.Abs(index) % groups.Count];
            if (group == null || group.Length == 0)
            {
                return;
            }
            ModelName = group[UnityEngine.Random.Range(0, group.Length)];
        }

        /// <summary>Normal monsters differ in size by up to 10% either way.</summary>
        public void SetRandomScale()
        {
            ModelScale = UnityEngine.Random.Range(0.9f, 1.1f);
        }

        public void SetBossScale(float scale = 1.5f)
        {
            ModelScale = scale;
        }

        /// <summary>
        /// Adds a copy of a monster skill at the monster's level; ids of 0 or unknown ids add
        /// nothing.
        /// </summary>
        public void AddMSkill(int skillId)
        {
            MonsterSkillInfo skill;
            if (skillId <= 0 || !Singleton<MonsterSkillManager>.Instance.MSkillDic.TryGetValue(skillId, out skill))
            {
                return;
            }
            MonsterSkillInfo copy = skill.GetCopy();
            copy.SetLevel(RoleLevel);
            mSkillList.Add(copy);
        }

        private void SetGeniuses(string ids, string levels)
        {
            myGeniusList = new List<IGeniusData>();
            if (string.IsNullOrEmpty(ids))
            {
                return;
            }
            string[] idArray = ids.Split('#');
            string[] levelArray = string.IsNullOrEmpty(levels) ? new string[0] : levels.Split('#');
            for (int i = 0; i < idArray.Length; i++)
            {
                int id;
                if (!int.TryParse(idArray[i].Trim(), out id) || id <= 0)
                {
                    continue;
                }
                GeniusInfo template = Singleton<GeniusManager>.Instance.GetGeniusInfoById(id);
                if (template == null)
                {
                    continue;
                }
                GeniusInfo genius = template.GetCopy();
                int level;
                if (i < levelArray.Length && int.TryParse(levelArray[i].Trim(), out level))
                {
                    genius.SetCurrentLevel(level);
                }
                myGeniusList.Add(genius);
            }
        }

        private void UpdateFinalAttribute()
        {
            SLAttribute sl = FLAttribute.GetSLAttri(HeroType);
            sl.HP = (float)sl.HP * hpRatio;
            sl.PhyAttack = (float)sl.PhyAttack * phyAttackRatio;
            sl.MagAttack = (float)sl.MagAttack * magAttackRatio;
            finalAttribute = sl;
        }
    }
}
