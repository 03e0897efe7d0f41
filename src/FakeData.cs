/*
 * Implements the role-behaviour data, skill data and role-manager logic interfaces with mostly
 * fixed values plus a few Unity random rolls. FakeRoleLogic creates FakeHeroData and teams of
 * FakeMonsterData and hands them out as IRoleBehaviorData. It later receives HitMessage and
 * SkillMessage objects whose targets carry those same instances. ProcessHit and ProcessSkillHit
 * recover the concrete class with type tests, subtract from its public m_Life field and trigger
 * hit effects, so HpRatio and ALive change through these calls. A target whose data matches none
 * of the tested classes takes no damage and shows no effect.
 */
using System;
using System.Collections.Generic;
using IxdeZo.Animation;
using IxdeZo.Camera;
using IxdeZo.UI;
using IxdeZo.DataInterface;
using IxdeZo.Data;
using IxdeZo.Role;
using IxdeZo.Skill;
using IxdeZo.Utils;
using UnityEngine;
using IxdeZo;

/// <summary>
/// Melee ghost role with 100 life. Its name and crit flag are rolled again on every read, so two
/// reads of the same object can differ.
/// </summary>
public class FakeHeroData : IRoleBehaviorData
{
    public string RoleName
    {
        get
        {
            // Random.Range with int arguments excludes its upper bound, so the suffix is 1 to 4,
            // for example GhostHero_3.
            return "GhostHero_" + UnityEngine.Random.Range(1, 5);
        }
    }

    public RoleTypeEnum RoleType
    {
        get { return RoleTypeEnum.Ghost; }
    }

    public RoleFightMode FightMode
    {
        get { return RoleFightMode.Melee; }
    }

    public float ShootRange
    {
        get { return 0; }
    }

    public float AttackInterval
    {
        get { return 0.4f; }
    }

    public bool IsCrit
    {
        // True when a roll of 0 to 4 lands on 0, a one-in-five chance. The roll is made on each
        // read, not once per object.
        get { return UnityEngine.Random.Range(0, 5) == 0; }
    }

    public bool HasHitAoe
    {
        get { return true; }
    }

    public float HitAoeRange
    {
        get { return 3; }
    }

    public float MoveSpeed
    {
        get { return 5f; }
    }

    public float ModelRadius
    {
        get { return 0.4f; }
    }

    public float ModelScale
    {
        get { return 1.0f; }
    }


    public int RoleId
    {
        get { return 0; }
    }

    float m_MaxLife = 100;
    /// <summary>
    /// Public so FakeRoleLogic.ProcessHit can subtract damage from it directly. Nothing clamps it,
    /// so it can drop below zero.
    /// </summary>
    public float m_Life = 100;
    public float HpRatio
    {
        // With the maximum fixed at 100, a life of 75 gives 0.75 and a life of -10 gives -0.1.
        get { return m_Life / m_MaxLife; }
    }
    public bool ALive
    {
        // Turns false at exactly 0 as well as below it.
        get { return m_Life > 0; }
    }
    /// <summary>
    /// Starts empty, and Skills returns this same list, so callers that add to it change this
    /// object's skills.
    /// </summary>
    List<RoleSkillData> m_skills = new List<RoleSkillData>();
    public List<RoleSkillData> Skills
    {
        get { return m_skills; }
    }
    public Vector2 LifeBarScreenPos
    {
        // The getter always reports the screen origin, and the setter discards the value it is
        // given.
        get { return Vector2.zero; }
        set { }
    }
    /// <summary>
    /// Both this and SetRoleCpt ignore their argument, so the data object keeps no link to any
    /// RoleCpt.
    /// </summary>
    public void SetEnemy(IxdeZo.Role.RoleCpt enemRoleCpt)
    {

    }

    public void SetRoleCpt(IxdeZo.Role.RoleCpt selfRoleCpt)
    {

    }
}

/// <summary>
/// Same fixed stats as FakeHeroData, but the name is chosen at construction. ProcessHit's type
/// tests don't match this class, so hits leave its life unchanged.
/// </summary>
public class GhostHeroData : IRoleBehaviorData
{
    string roleName;
    public GhostHeroData(string name)
    {
        roleName = name;
    }
    public string RoleName
    {
        get
        {
            // A name of "A" reads as Ghost_A, and a null name gives just the prefix.
            return "Ghost_"+ roleName;
        }
    }

    public RoleTypeEnum RoleType
    {
        get { return RoleTypeEnum.Ghost; }
    }

    public RoleFightMode FightMode
    {
        get { return RoleFightMode.Melee; }
    }

    public float ShootRange
    {
        get { return 0; }
    }

    public float AttackInterval
    {
        get { return 0.4f; }
    }

    public bool IsCrit
    {
        // One-in-five crit chance, rolled on every read.
        get { return UnityEngine.Random.Range(0, 5) == 0; }
    }

    public bool HasHitAoe
    {
        get { return true; }
    }

    public float HitAoeRange
    {
        get { return 3; }
    }

    public float MoveSpeed
    {
        get { return 5f; }
    }

    public float ModelRadius
    {
        get { return 0.4f; }
    }

    public float ModelScale
    {
        get { return 1.0f; }
    }


    public int RoleId
    {
        get { return 0; }
    }

    float m_MaxLife = 100;
    /// <summary>
    /// ProcessHit and ProcessSkillHit never match this class, so this value changes only if other
    /// code writes it.
    /// </summary>
    public float m_Life = 100;
    public float HpRatio
    {
        get { return m_Life / m_MaxLife; }
    }
    public bool ALive
    {
        get { return m_Life > 0; }
    }
    List<RoleSkillData> m_skills = new List<RoleSkillData>();
    public List<RoleSkillData> Skills
    {
        get { return m_skills; }
    }
    public Vector2 LifeBarScreenPos
    {
        get { return Vector2.zero; }
        set { }
    }
    public void SetEnemy(IxdeZo.Role.RoleCpt enemRoleCpt)
    {

    }

    public void SetRoleCpt(IxdeZo.Role.RoleCpt selfRoleCpt)
    {

    }
}

/// <summary>
/// 假的MonsterData
/// </summary>
public class FakeMonsterData : IRoleBehaviorData
{
    public string RoleName
    {
        // Every monster shares this one fixed name, unlike the hero's randomly suffixed one.
        get { return "Monster_1_1"; }
    }

    public RoleTypeEnum RoleType
    {
        get { return RoleTypeEnum.Monster; }
    }

    public RoleFightMode FightMode
    {
        get { return RoleFightMode.Melee; }
    }

    public float ShootRange
    {
        get { return 0; }
    }

    public float AttackInterval
    {
        // Attacks at interval 1.5 against the hero's 0.4, and moves at 2 against the hero's 5.
        get { return 1.5f; }
    }

    public bool IsCrit
    {
        get { return false; }
    }

    public bool HasHitAoe
    {
        // Splash is off for monsters, so HitAoeRange's value of 1 is paired with a false flag.
        get { return false; }
    }

    public float HitAoeRange
    {
        get { return 1; }
    }

    public float MoveSpeed
    {
        get { return 2f; }
    }

    public float ModelRadius
    {
        get { return 0.2f; }
    }

    public float ModelScale
    {
        get { return 1.0f; }
    }

    public int RoleId
    {
        get { return 0; }
    }

    float m_MaxLife = 100;
    /// <summary>
    /// Both ProcessHit and ProcessSkillHit subtract from this field. They apply random, crit and
    /// splash rules only to this class.
    /// </summary>
    public float m_Life = 100;
    public float HpRatio
    {
        get { return m_Life / m_MaxLife; }
    }
    public bool ALive
    {
        get { return m_Life > 0; }
    }
    List<RoleSkillData> m_skills = new List<RoleSkillData>();
    public List<RoleSkillData> Skills
    {
        get { return m_skills; }
    }
    public Vector2 LifeBarScreenPos
    {
        get { return Vector2.zero; }
        set { }
    }
    public void SetEnemy(IxdeZo.Role.RoleCpt enemRoleCpt)
    {

    }

    public void SetRoleCpt(IxdeZo.Role.RoleCpt selfRoleCpt)
    {

    }
}

/// <summary>
/// Boss
/// </summary>
public class FakeBossData : IRoleBehaviorData
{
    public string RoleName
    {
        get { return "Enemy_1_4"; }
    }

    public RoleTypeEnum RoleType
    {
        get { return RoleTypeEnum.Monster; }
    }

    public RoleFightMode FightMode
    {
        get { return RoleFightMode.Melee; }
    }

    public float ShootRange
    {
        get { return 0; }
    }

    public float AttackInterval
    {
        // The slowest attacker and mover of the set, at interval 2 and speed 1.5. Its radius of
        // 0.3 lies between the monster's 0.2 and the hero's 0.4.
        get { return 2f; }
    }

    public bool IsCrit
    {
        get { return false; }
    }

    public bool HasHitAoe
    {
        get { return false; }
    }

    public float HitAoeRange
    {
        get { return 1; }
    }

    public float MoveSpeed
    {
        get { return 1.5f; }
    }

    public float ModelRadius
    {
        get { return 0.3f; }
    }

    public float ModelScale
    {
        get { return 1.0f; }
    }

    public int RoleId
    {
        get { return 0; }
    }

    float m_MaxLife = 100;
    /// <summary>
    /// ProcessHit takes a flat 10 from this on each hit, so from 100 it takes ten hits to reach 0
    /// and make ALive false.
    /// </summary>
    public float m_Life = 100;
    public float HpRatio
    {
        get { return m_Life / m_MaxLife; }
    }

    public bool ALive
    {
        get { return m_Life > 0; }
    }
    List<RoleSkillData> m_skills = new List<RoleSkillData>();
    public List<RoleSkillData> Skills
    {
        get { return m_skills; }
    }
    public Vector2 LifeBarScreenPos
    {
        get { return Vector2.zero; }
        set { }
    }
    public void SetEnemy(IxdeZo.Role.RoleCpt enemRoleCpt)
    {

    }

    public void SetRoleCpt(IxdeZo.Role.RoleCpt selfRoleCpt)
    {

    }
}

/// <summary>
/// Active skill with a fixed id, name, cooldown 10, duration 5 and value 100. Only the effect
/// varies: it comes from the constructor, so FakeOutter.UseSkill can pass in its own
/// RoleSkillEffect field.
/// </summary>
public class FakeSkillBaseData : ISkillData
{
    private RoleSkillEffect _skillEffect;

    public FakeSkillBaseData(RoleSkillEffect effect)
    {
        _skillEffect = effect;
    }

    public string SkillName
    {
        get { return "Knight_SGZC"; }
    }


    public SkillType SkillType
    {
        get { return SkillType.Active; }
    }


    public RoleSkillEffect SkillEffect
    {
        get { return _skillEffect; }
    }


    public int SkillID
    {
        get { return 1; }
    }


    public float SkillCD
    {
        get { return 10f; }
    }


    public float SkillLastTime
    {
        get { return 5f; }
    }


    public float SkillValue
    {
        get { return 100f; }
    }

    public float SkillFixDamage { get { return 100; } }
}

/// <summary>
/// 假的RoleManagerLogic
/// </summary>
public class FakeRoleLogic : IRoleManagerLogic
{
    /// <summary>
    /// Each call builds a new hero object, so every hero starts at 100 life with its own skill
    /// list.
    /// </summary>
    public IRoleBehaviorData GiveMeAHero()
    {
        IRoleBehaviorData fakeData = new FakeHeroData();
        return fakeData;
    }

    /// <summary>
    /// 一次产生一个Monster队伍
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeFriendHero()
    {
        // The integer Range excludes 6, so the team has 3, 4 or 5 members. Despite the method's
        // name, every member is a FakeMonsterData, as in each GiveMe list method below.
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }


    /// <summary>
    /// 产生帮派bossMonster队伍
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeGuildBoss()
    {
        // Builds the same 3-to-5 FakeMonsterData team as above; no FakeBossData is created.
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }


    /// <summary>
    /// 密林探险小怪
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeSomeSecretMonster()
    {
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 普通怪一队
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeSomeMonster()
    {
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 密林探险Boss
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeSecretBoss()
    {
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 生成关卡Boss
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeBoss()
    {
        // Also returns ordinary monsters, so a stage using it fights FakeMonsterData, not
        // FakeBossData with its flat 10-per-hit rule.
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 生成PVP的敌人
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMePVPEnemey()
    {
        // Identical team to the other GiveMe methods; nothing here differs for PVP.
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 生成副本Boss
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeDungeonBoss()
    {
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// 生成世界Boss
    /// </summary>
    /// <returns></returns>
    public List<IRoleBehaviorData> GiveMeWorldBoss()
    {
        int count = UnityEngine.Random.Range(3, 6);
        List<IRoleBehaviorData> fakeMonsterDatas = new List<IRoleBehaviorData>();
        for (int i = 0; i < count; i++)
        {
            FakeMonsterData fakeData = new FakeMonsterData();
            fakeMonsterDatas.Add(fakeData);
        }
        return fakeMonsterDatas;
    }

    /// <summary>
    /// Dispatches on the concrete data class of the struck role. Monsters take random damage with
    /// crit, splash and a stun chance, heroes lose 1 and bosses lose 10. Any other class is
    /// ignored.
    /// </summary>
    public void ProcessHit(HitMessage hitMessage)
    {
        if (hitMessage.RoleTo.RoleBehaviorData is FakeMonsterData)
        {
            var monsterData = hitMessage.RoleTo.RoleBehaviorData as FakeMonsterData;
            // Base 20 plus an integer from -5 to 5 gives 15 to 25. A crit then doubles it to 30 to
            // 50.
            float randomDamage = 20;
            randomDamage += UnityEngine.Random.Range(-5, 6);
            if (hitMessage.IsCrit)
            {
                randomDamage *= 2;
            }
            // Life is lowered before the effect fires, and the effect is given the full damage
            // dealt to the main target.
            monsterData.m_Life -= randomDamage;
            if (hitMessage.IsCrit)
            {
                hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.CriticalHited, randomDamage);
            }
            else
            {
                hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, randomDamage);
            }

            // Splash damage halves before each target and keeps halving along the list. A crit of
            // 40 deals 20, 10, then 5 to the first three splash targets.
            foreach (var aoeRoleCpt in hitMessage.AoeRoleList)
            {
                var aoeMonsterData = aoeRoleCpt.RoleBehaviorData as FakeMonsterData;
                randomDamage *= 0.5f;
                aoeMonsterData.m_Life -= randomDamage;
            }
            // One-in-three stun roll, made on every monster hit whether or not it was a crit.
            if (UnityEngine.Random.Range(0, 3) == 0)
            {
                hitMessage.RoleTo.RoleFxCpt.StartBuffEffect(RoleBehaviourFxEnum.Stuned);
            }
        }
        else if (hitMessage.RoleTo.RoleBehaviorData is FakeHeroData)
        {
            var heroData = hitMessage.RoleTo.RoleBehaviorData as FakeHeroData;
            // A hero loses exactly 1 life per hit, regardless of crit or splash, so from 100 it
            // survives 99 hits.
            heroData.m_Life--;
            hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, 1);
        }
        else if (hitMessage.RoleTo.RoleBehaviorData is FakeBossData)
        {
            var monsterData = hitMessage.RoleTo.RoleBehaviorData as FakeBossData;
            monsterData.m_Life -= 10;
            hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, 10);
        }
    }

    /// <summary>
    /// Only FakeMonsterData targets react, losing a flat 30 life and playing the skill's hit
    /// effect. Heroes, bosses and ghosts are left untouched.
    /// </summary>
    public void ProcessSkillHit(SkillMessage skillMessage)
    {
        if (skillMessage.RoleTo.RoleBehaviorData is FakeMonsterData)
        {
            var monsterData = skillMessage.RoleTo.RoleBehaviorData as FakeMonsterData;
            var damage = 30;
            monsterData.m_Life -= damage;
            skillMessage.RoleTo.RoleFxCpt.SkillHitedEffect(skillMessage.SkillData);
        }
    }

    /// <summary>
    /// Returns null rather than an empty list, so callers must check for null before iterating;
    /// GiveMeExpMonster does the same.
    /// </summary>
    public List<IRoleBehaviorData> GiveMeCoinMonster()
    {
        return null;
    }

    public List<IRoleBehaviorData> GiveMeExpMonster()
    {
        return null;
    }

    /// <summary>
    /// Self-targeted skills have no effect in this logic.
    /// </summary>
    public void ProcessSkillSelf(SkillMessage skillMessage)
    {
    }
}
