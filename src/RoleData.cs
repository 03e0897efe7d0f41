using System.Collections;
using System.Collections.Generic;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.DataInterface;
using IxdeZo.Role;
using IxdeZo.Skill;
using IxdeZo.Stage;
using UnityEngine;

/// <summary>
/// A fighting unit's state on the map, built over its data (IRoleData: the player's hero, a
/// teammate, a monster, an opponent). HP is kept as CurHPRatio, a share of the effective max HP
/// (MaxHP * GameModeMaxHPRatio * CurMaxHPRatio); the ratios are the multipliers the game mode and
/// the buffs change (RoleDataManager, RoleBuffManager, RoleSkillAndTalentManager). Multipliers start
/// at 1, additive shares at 0.
/// </summary>
public class RoleData : IRoleBehaviorData
{
    /// <summary>
    /// Chance that a creep of a normal stage drops a piece of equipment, before pet bonuses.
    /// </summary>
    private const float EquipDropChance = 0.05f;

    private const float DefaultModelRadius = 0.4f;
    private const float RangedShootRange = 5f;
    private const float MeleeShootRange = 0f;
    private const float DefaultHitAoeRange = 3f;

    private readonly List<RoleSkillData> skills = new List<RoleSkillData>();
    private RoleCpt selfRoleCpt;
    private RoleCpt enemyRoleCpt;

    public RoleData(IRoleData data)
    {
        Mydata = data;
        CurHPRatio = 1f;
        GameModeMaxHPRatio = 1f;
        CurMaxHPRatio = 1f;
        GameModeAttackRatio = 1f;
        PhysicAttackRatio = 1f;
        MagicAttackRatio = 1f;
        ArmourRatio = 1f;
        MagicResRatio = 1f;
        AttackSpeedRatio = 1f;
        CritValueRatio = 1f;
        TenacityValueRatio = 1f;
        DodgeValueRatio = 1f;
        HitValueRatio = 1f;
        SkillHurtRatio = 1f;
        SkillDamageRatio = 1f;
        LessHurtRatio = 1f;
        AtkDamageRatio = 1f;
        AtkHurtRatio = 1f;
        CurrentModelScale = data.ModelScale > 0f ? data.ModelScale : 1f;
        IsRoleAlive = true;
        RefreshSkills();
    }

    /// <summary>
    /// The unit's data: its stats, level, talents, pets and skills.
    /// </summary>
    public IRoleData Mydata { get; private set; }

    #region state

    public float CurHPRatio { get; set; }
    /// <summary>
    /// False once the unit really died (RoleDataManager.DealRoleDie, DealDirectDie): its role then
    /// plays the death (RoleCpt.Dead), which recycles a monster and revives a hero.
    /// </summary>
    public bool IsRoleAlive
    {
        get { return isRoleAlive; }
        set
        {
            bool died = isRoleAlive && !value;
            isRoleAlive = value;
            if (died && selfRoleCpt != null)
            {
                selfRoleCpt.Dead();
            }
        }
    }

    private bool isRoleAlive;
    public bool IsUnderFakeDead { get; set; }
    public bool IsReborning { get; set; }
    public bool IsSummonedRole { get; set; }
    public float CurrentModelScale { get; set; }

    public bool ALive
    {
        get { return IsRoleAlive && CurHPRatio > 0f; }
    }

    public float HpRatio
    {
        get { return Mathf.Clamp01(CurHPRatio); }
    }

    #endregion

    #region ratios

    public float GameModeMaxHPRatio { get; set; }
    public float CurMaxHPRatio { get; set; }
    public float GameModeAttackRatio { get; set; }
    public float PhysicAttackRatio { get; set; }
    public float MagicAttackRatio { get; set; }
    public float ArmourRatio { get; set; }
    public float MagicResRatio { get; set; }
    public float AttackSpeedRatio { get; set; }
    public float CritValueRatio { get; set; }
    public float TenacityValueRatio { get; set; }
    public float DodgeValueRatio { get; set; }
    public float HitValueRatio { get; set; }
    public float SkillHurtRatio { get; set; }
    public float SkillDamageRatio { get; set; }
    public float LessHurtRatio { get; set; }
    public float AtkDamageRatio { get; set; }
    public float AtkHurtRatio { get; set; }

    /// <summary>
    /// Extra damage of a critical hit, as a share of the hit.
    /// </summary>
    public float CritEffectRatio { get; set; }

    public float ExtraCritChance { get; set; }

    /// <summary>
    /// Share of a hit dealt to the others around the target.
    /// </summary>
    public float AttackAOERatio { get; set; }

    /// <summary>
    /// Share of the damage dealt that heals the attacker.
    /// </summary>
    public float DamageLeechRatio { get; set; }

    /// <summary>
    /// Share of the damage taken that is sent back to the attacker.
    /// </summary>
    public float DamageCounterRatio { get; set; }

    /// <summary>
    /// Chance that the unit's own attack misses.
    /// </summary>
    public float AttackMissRatio { get; set; }

    #endregion

    #region current values

    public float CurMaxHp
    {
        get { return Mydata.MaxHP * GameModeMaxHPRatio * CurMaxHPRatio; }
    }

    public float CurrentPhyAttack
    {
        get { return Mydata.Attack * GameModeAttackRatio * PhysicAttackRatio; }
    }

    public float CurrentMagAttack
    {
        get { return Mydata.Attack * GameModeAttackRatio * MagicAttackRatio; }
    }

    public float CurrentArmour
    {
        get { return Mydata.Armour * ArmourRatio; }
    }

    public float CurrentMagicRes
    {
        get { return Mydata.MagicRes * MagicResRatio; }
    }

    #endregion

    #region behaviour data

    public string RoleName
    {
        get { return Mydata.RoleName; }
    }

    public RoleTypeEnum RoleType
    {
        get { return Mydata.RoleType; }
    }

    public RoleFightMode FightMode
    {
        get { return RoleFightMode.Melee; }
    }

    /// <summary>
    /// The archer and the mage shoot from afar; everyone else fights in melee.
    /// </summary>
    public float ShootRange
    {
        get
        {
            var hero = Mydata as HeroInfo;
            if (hero != null && (hero.HeroType == HeroType.Archer || hero.HeroType == HeroType.Mage))
            {
                return RangedShootRange;
            }
            return MeleeShootRange;
        }
    }

    public float AttackInterval
    {
        get { return Mydata.AttackInterval / Mathf.Max(0.01f, AttackSpeedRatio); }
    }

    public float MoveSpeed
    {
        get { return Mydata.MoveSpeed; }
    }

    public float ModelRadius
    {
        get { return DefaultModelRadius; }
    }

    public float ModelScale
    {
        get { return CurrentModelScale; }
    }

    /// <summary>
    /// A hit also reaches the others around the target while the unit has an AOE share.
    /// </summary>
    public bool HasHitAoe
    {
        get { return AttackAOERatio > 0f; }
    }

    public float HitAoeRange
    {
        get { return DefaultHitAoeRange; }
    }

    /// <summary>
    /// Rolls a critical hit against the current enemy (RoleDataManager.GetCritChance).
    /// </summary>
    public bool IsCrit
    {
        get
        {
            if (selfRoleCpt == null || enemyRoleCpt == null)
            {
                return false;
            }
            return Random.Range(0f, 1f) < MonoSingleton<RoleDataManager>.Instance.GetCritChance(selfRoleCpt, enemyRoleCpt);
        }
    }

    public Vector2 LifeBarScreenPos { get; set; }

    public void SetRoleCpt(RoleCpt selfRoleCpt)
    {
        this.selfRoleCpt = selfRoleCpt;
    }

    public void SetEnemy(RoleCpt enemyRoleCpt)
    {
        this.enemyRoleCpt = enemyRoleCpt;
    }

    #endregion

    #region skills

    /// <summary>
    /// The unit's skills, each with its own cooldown.
    /// </summary>
    public List<RoleSkillData> Skills
    {
        get { return skills; }
    }

    public List<RoleSkillData> RoleSkillDataList
    {
        get { return skills; }
    }

    /// <summary>
    /// Builds the skill list again from the data's skills; a skill already there keeps its
    /// cooldown.
    /// </summary>
    public void RefreshSkills()
    {
        var old = new List<RoleSkillData>(skills);
        skills.Clear();
        var list = Mydata.MySkillList;
        if (list == null)
        {
            return;
        }
        foreach (var skill in list)
        {
            var kept = old.Find(t => t.SkillBaseData.SkillID == skill.SkillID);
            if (kept != null)
            {
                kept.SkillBaseData = skill;
                skills.Add(kept);
                continue;
            }
            var data = new RoleSkillData();
            data.Init(skill);
            skills.Add(data);
        }
    }

    /// <summary>
    /// Follows the unit's skill changes on a MessageManager channel (the player's hero: "Data").
    /// </summary>
    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(OnDataEvent, type);
    }

    private void OnDataEvent(string keyName, Hashtable hash)
    {
        if (keyName == "EquipSkill" || keyName == "GainSkill" || keyName == "Reborn_hero")
        {
            RefreshSkills();
        }
    }

    #endregion

    /// <summary>
    /// A creep of a normal stage may drop a piece of equipment for the player's bag; returns it,
    /// or null when nothing drops.
    /// </summary>
    public EquipInfo OnMonsterDead()
    {
        if (Mydata.RoleType != RoleTypeEnum.Monster || IsSummonedRole)
        {
            return null;
        }
        var shell = Singleton<StageShell>.Instance;
        if (shell.CurrentStageType != StageShell.StageType.Normal || shell.m_FightingBoss || shell.m_FightingDungeonBoss
            || shell.m_FightingPVPEnemey)
        {
            return null;
        }
        var hero = User.Me.CurHero;
        if (hero == null)
        {
            return null;
        }
        // The kill's gold and experience (MonsterInfo), then the kill is counted toward the boss (StageManager).
        var monster = Mydata as MonsterInfo;
        if (monster != null)
        {
            hero.Gold += monster.Gold;
            hero.AddExp(monster.Exp);
        }
        Singleton<MessageManager>.Instance.CastEvent("Stage", "NormalMonsterKill");
        float chance = EquipDropChance * (1f + Singleton<PetManager>.Instance.AddEquipDrop);
        if (Random.Range(0f, 1f) >= chance)
        {
            return null;
        }
        var equip = Singleton<EDDropManager>.Instance.GetEquipForStage((int)hero.CurMaxStage);
        if (equip != null)
        {
            hero.AddNewEquipToBag(equip, true);
        }
        return equip;
    }
}
