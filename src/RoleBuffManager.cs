/*
 * Holds one combat event: source and target roles, with damage and heal amounts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Utils;
using IxdeZo.Fight;
using IxdeZo.Role;
using IxdeZo.Data;
using IxdeZo.Skill;

public class RoleBuffManager : MonoSingleton<RoleBuffManager>
{
    /// <summary>
    /// Every active individual buff for every role; lookups below return the first match in
    /// insertion order.
    /// </summary>
    public List<RoleBuffData> AllCurrentRoleBuffDataList = new List<RoleBuffData>();
    /// <summary>
    /// Team buffs are kept apart from the per-role list, so Update never times them; they leave
    /// only through LoseATeamBuff or ClearAllTeamBuffs.
    /// </summary>
    public List<RoleTeamBuffData> PlayerTeamBuffDataList = new List<RoleTeamBuffData>();
    public List<RoleTeamBuffData> EnemyTeamBuffDataList = new List<RoleTeamBuffData>();

    private void InitializeThisManager()
    {
        AllCurrentRoleBuffDataList.Clear();
        PlayerTeamBuffDataList.Clear();
        EnemyTeamBuffDataList.Clear();
    }

    private void Awake()
    {
        // Awake empties all three lists, so this manager starts each scene with no buffs.
        InitializeThisManager();
    }

    private void Start()
    {

    }

    private void Update()
    {
        // Expired buffs are gathered here and removed after the loop, because LoseABuff removes
        // from the list being enumerated, which would throw inside the foreach.
        List<RoleBuffData> removeList = new List<RoleBuffData>();
        if (AllCurrentRoleBuffDataList.Count == 0)
        {
            return;
        }
        foreach(RoleBuffData buff in AllCurrentRoleBuffDataList)
        {
            // Buffs that are not time-restricted never age, never tick and never expire here; they
            // stay until LoseABuff is called for them.
            if (!buff.isTimeRestricted)
            {
                continue;
            }
            buff.LifeTimer += Time.deltaTime;
            // The tick runs before the expiry check, so a buff also ticks on the frame it reaches
            // its LifeTime before it is removed.
            SpecificBuffEffectOnUpdate(buff, buff.LifeTimer);
            if (buff.LifeTimer >= buff.LifeTime)
            {
                removeList.Add(buff);
            }
        }
        foreach (RoleBuffData buff in removeList)
        {
            LoseABuff(buff);
        }
    }
    // for individual role buff
    public void AddABuff(RoleCpt targetRole,  RoleCpt sourceRole,  RoleBuffEffect buffEffect, bool isTimeRestricted, float lifeTime, float buffValue,  float buffValue2, RoleBehaviourFxEnum buffFxEnum)
    {
        RoleBuffData buffData = new RoleBuffData();
        // Stats are applied and the FX started before the buff joins the list, so the first Update
        // after this call already ages it.
        buffData.InitializeBuff(targetRole, sourceRole, buffEffect, isTimeRestricted, lifeTime, buffValue, buffValue2, buffFxEnum);
        RoleDataManager.Instance.OnGettingRoleBuff(buffData);
        targetRole.RoleFxCpt.StartBuffEffect(buffFxEnum);
        AllCurrentRoleBuffDataList.Add(buffData);
    }

    //for buffs coming from a pet
    public void AddABuff(RoleCpt targetRole, PetCpt sourcePet, RoleBuffEffect buffEffect, bool isTimeRestricted, float lifeTime, float buffValue, float buffValue2, RoleBehaviourFxEnum buffFxEnum)
    {
        RoleBuffData buffData = new RoleBuffData();
        // Same flow as the role overload; only the recorded source is a pet, which GetAnPetBuff
        // later matches on.
        buffData.InitializeBuff(targetRole, sourcePet, buffEffect, isTimeRestricted, lifeTime, buffValue, buffValue2, buffFxEnum);
        RoleDataManager.Instance.OnGettingRoleBuff(buffData);
        targetRole.RoleFxCpt.StartBuffEffect(buffFxEnum);
        AllCurrentRoleBuffDataList.Add(buffData);
    }

    public void AddATeamBuff(RoleTeamName teamName, RoleCpt sourceRole, RoleBuffEffect buffEffect, bool isTimeRestricted, float lifeTime, float buffValue, float secondaryBuffValue, RoleBehaviourFxEnum buffFxEnum)
    {
        RoleTeamBuffData buffData = new RoleTeamBuffData();
        buffData.InitializeTeamBuff(teamName, sourceRole, buffEffect, isTimeRestricted, lifeTime, buffValue, secondaryBuffValue, buffFxEnum);
        // The FX plays on the source role, not on each team member, and LoseATeamBuff ends it on
        // that same role.
        sourceRole.RoleFxCpt.StartBuffEffect(buffFxEnum);
        // Any team name other than PlayerTeam is routed to the enemy list.
        if (teamName == RoleTeamName.PlayerTeam)
        {
            // Only roles in the team list at this moment get the buff; roles added later need
            // GetAllCurrentTeamBuffs.
            OnGettingPlayerTeamBuff(buffData);
            PlayerTeamBuffDataList.Add(buffData);
        }else
        {
            OnGettingEnemyTeamBuff(buffData);
            EnemyTeamBuffDataList.Add(buffData);
        }
    }

    private void OnGettingPlayerTeamBuff(RoleTeamBuffData thisTeamBuff)
    {
        foreach (RoleCpt thisRole in RoleManager.Instance.GetPlayerRoleList())
        {
            RoleDataManager.Instance.OnGettingTeamBuff(thisTeamBuff, thisRole);
        }
    }

    private void OnGettingEnemyTeamBuff(RoleTeamBuffData thisTeamBuff)
    {
        foreach (RoleCpt thisRole in RoleManager.Instance.GetEnemyRoleList())
        {
            RoleDataManager.Instance.OnGettingTeamBuff(thisTeamBuff, thisRole);
        }
    }

    /// <summary>
    /// Applies every stored team buff to one role, for a role that was not in the team list when
    /// those buffs were added.
    /// </summary>
    public void GetAllCurrentTeamBuffs(RoleCpt thisRole)
    {
        List<RoleTeamBuffData> thisList = new List<RoleTeamBuffData>();
        // Hero roles take the player team's buffs; any other role type takes the enemy team's.
        if (thisRole.RoleBehaviorData.RoleType == RoleTypeEnum.Hero)
        {
            thisList = PlayerTeamBuffDataList;
        }else
        {
            thisList = EnemyTeamBuffDataList;
        }
        if (thisList.Count == 0)
        {
            return;
        }
        foreach (RoleTeamBuffData buff in thisList)
        {
            RoleDataManager.Instance.OnGettingTeamBuff(buff, thisRole);
        }
    }

    /// <summary>
    /// Callers should pass each buff only once, since the stat reversal and FX end run whether or
    /// not the buff was still listed.
    /// </summary>
    public void LoseABuff(RoleBuffData losingBuff)
    {
        if (AllCurrentRoleBuffDataList.Contains(losingBuff))
        {
            AllCurrentRoleBuffDataList.Remove(losingBuff);
        }
        RoleDataManager.Instance.OnLosingRoleBuff(losingBuff);
        losingBuff.BelongedRole.RoleFxCpt.EndBuffEffect(losingBuff.BuffFxEnum);
    }

    /// <summary>
    /// Removes only this role's individual buffs; team buffs are untouched. Matches are collected
    /// first so LoseABuff can remove from the list safely.
    /// </summary>
    public void LoseAllBuffs(RoleCpt thisOne)
    {
        List<RoleBuffData> losingList = new List<RoleBuffData>();
        foreach (RoleBuffData buff in AllCurrentRoleBuffDataList)
        {
            if (buff.BelongedRole == thisOne)
            {
                losingList.Add(buff);
            }
        }
        foreach (RoleBuffData losingBuff in losingList)
        {
            LoseABuff(losingBuff);
        }
    }

    /// <summary>
    /// Only empties the lists; unlike LoseATeamBuff, no per-role reversal or FX end runs for the
    /// cleared buffs.
    /// </summary>
    public void ClearAllTeamBuffs()
    {
        PlayerTeamBuffDataList.Clear();
        EnemyTeamBuffDataList.Clear();
    }

    /// <summary>
    /// Reverts the buff on every role currently in its team, then ends the FX on the role that cast
    /// it.
    /// </summary>
    public void LoseATeamBuff(RoleTeamBuffData losingBuff)
    {
        if (losingBuff.BelongedTeamName == RoleTeamName.PlayerTeam)
        {
            if (PlayerTeamBuffDataList.Contains(losingBuff))
            {
                PlayerTeamBuffDataList.Remove(losingBuff);
            }
            foreach (RoleCpt thisRole in RoleManager.Instance.GetPlayerRoleList())
            {
                RoleDataManager.Instance.OnLosingTeamBuff(losingBuff, thisRole);
            }
            losingBuff.SourceRole.RoleFxCpt.EndBuffEffect(losingBuff.BuffFxEnum);
        }
        else
        {
            if (EnemyTeamBuffDataList.Contains(losingBuff))
            {
                EnemyTeamBuffDataList.Remove(losingBuff);
            }
            foreach (RoleCpt thisRole in RoleManager.Instance.GetEnemyRoleList())
            {
                RoleDataManager.Instance.OnLosingTeamBuff(losingBuff, thisRole);
            }
            losingBuff.SourceRole.RoleFxCpt.EndBuffEffect(losingBuff.BuffFxEnum);
        }
    }

    #region update on individual buffs (for personal buff)
    /// <summary>
    /// Turns the buff's running time into once-per-second ticks: the whole part counts seconds and
    /// remaindValue is the fractional part. A tick fires on the frame whose fraction is no larger
    /// than that frame's deltaTime, which is the first frame past a whole second. With deltaTime
    /// 0.02, moving from 0.99 to 1.01 gives 1 second and 0.01, so it fires; at 1.03 the fraction
    /// 0.03 is too large. lifeSeconds != 0 skips the frames before the first full second.
    /// </summary>
    private void SpecificBuffEffectOnUpdate(RoleBuffData buffdata, float currentLifeTime)
    {
        int lifeSeconds = (int)currentLifeTime;
        float decimalValue = (float)lifeSeconds;
        float remaindValue = currentLifeTime - decimalValue;

        switch (buffdata.BuffEffect)
        {
            case RoleBuffEffect.HealOverTime:
                if (remaindValue <= Time.deltaTime && lifeSeconds != 0)
                {
                    RoleHealData healData = new RoleHealData();
                    healData.HealSource = buffdata.SourceRole;
                    // Heal is a fraction of the effective max HP plus a flat amount: MaxHP 1000,
                    // both ratios 1, BuffValue 0.05 and SecondaryBuffValue 10 heal 60 per tick.
                    healData.HealAmount = (buffdata.BelongedRole.RoleData.Mydata.MaxHP * buffdata.BelongedRole.RoleData.GameModeMaxHPRatio * buffdata.BelongedRole.RoleData.CurMaxHPRatio) * buffdata.BuffValue + buffdata.SecondaryBuffValue;
                    RoleDataManager.Instance.DealHealWithAmount(healData, buffdata.BelongedRole);
                }
                break;
            case RoleBuffEffect.Burned:
                if (remaindValue <= Time.deltaTime && lifeSeconds != 0)
                {
                    RoleDamageData hurt = new RoleDamageData();
                    hurt.DamageSource = buffdata.SourceRole;
                    // These damage-over-time effects deal BuffValue as flat magic damage per tick,
                    // with no scaling by the target's stats.
                    hurt.DamageValue = buffdata.BuffValue;
                    hurt.DamageType = DamageType.MagicDamage;
                    RoleDataManager.Instance.DealDirectHurt(hurt, buffdata.BelongedRole);
                }
                break;
            case RoleBuffEffect.Gem_Bleed:
                if (remaindValue <= Time.deltaTime && lifeSeconds != 0)
                {
                    RoleDamageData hurt = new RoleDamageData();
                    hurt.DamageSource = buffdata.SourceRole;
                    hurt.DamageValue = buffdata.BuffValue;
                    hurt.DamageType = DamageType.MagicDamage;
                    RoleDataManager.Instance.DealDirectHurt(hurt, buffdata.BelongedRole);
                }
                break;
            case RoleBuffEffect.MushroomPoison:
                if (remaindValue <= Time.deltaTime && lifeSeconds != 0)
                {
                    RoleDamageData hurt = new RoleDamageData();
                    hurt.DamageSource = buffdata.SourceRole;
                    hurt.DamageValue = buffdata.BuffValue;
                    hurt.DamageType = DamageType.MagicDamage;
                    RoleDataManager.Instance.DealDirectHurt(hurt, buffdata.BelongedRole);
                }
                break;
        }

    }

    #endregion

    #region buff checkers
    /// <summary>
    /// True when the role has at least one individual buff of this effect; team buffs are not
    /// searched.
    /// </summary>
    public bool IsThisBuffExist(RoleBuffEffect buffEffect, RoleCpt thisCpt)
    {
        foreach (RoleBuffData eachBuff in AllCurrentRoleBuffDataList)
        {
            if (eachBuff.BuffEffect == buffEffect && eachBuff.BelongedRole == thisCpt)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks in the role's jewel skill list, not in any buff list.
    /// </summary>
    public bool IsThisJewelExist(int jewelID, RoleCpt thisCpt)
    {
        foreach (JewelSkillInfo eachJewel in thisCpt.RoleData.Mydata.MyJewelSkillList)
        {
            if (eachJewel.Id == jewelID)
            {
                return true;
            }
        }
        return false;
    }

    public RoleBuffData GetAnExistBuff(RoleBuffEffect buffEffect, RoleCpt thisCpt)
    {
        foreach (RoleBuffData eachBuff in AllCurrentRoleBuffDataList)
        {
            if (eachBuff.BuffEffect == buffEffect && eachBuff.BelongedRole == thisCpt)
            {
                return eachBuff;
            }
        }
        return null;
    }

    public JewelSkillInfo GetAJewelInfo(int jewekID, RoleCpt thisCpt)
    {
        foreach (JewelSkillInfo eachJewel in thisCpt.RoleData.Mydata.MyJewelSkillList)
        {
            if (eachJewel.Id == jewekID)
            {
                return eachJewel;
            }
        }
        return null;
    }

    /// <summary>
    /// Same as GetAnExistBuff but also requires the buff to come from this pet, so buffs of one
    /// effect from different pets stay apart.
    /// </summary>
    public RoleBuffData GetAnPetBuff(RoleBuffEffect buffEffect, RoleCpt thisCpt, PetCpt pet)
    {
        foreach (RoleBuffData eachBuff in AllCurrentRoleBuffDataList)
        {
            if (eachBuff.BuffEffect == buffEffect && eachBuff.BelongedRole == thisCpt && eachBuff.SourcePet == pet)
            {
                return eachBuff;
            }
        }
        return null;
    }

    public RoleTeamBuffData GetAnExistTeamBuff(RoleBuffEffect buffEffect, RoleTeamName teamName)
    {
        List<RoleTeamBuffData> thisList = new List<RoleTeamBuffData>();
        // EnemyTeam reads the enemy list; every other name reads the player list.
        if(teamName == RoleTeamName.EnemyTeam)
        {
            thisList = EnemyTeamBuffDataList;
        }else
        {
            thisList = PlayerTeamBuffDataList;
        }
        foreach (RoleTeamBuffData eachBuff in thisList)
        {
            if ( eachBuff.BuffEffect == buffEffect && eachBuff.BelongedTeamName == teamName)
            {
                return eachBuff;
            }
        }
        return null;
    }

    /// <summary>
    /// Needs a RageCast buff on the caster; each call adds a RageSpeed stack, whose count lives in
    /// SecondaryBuffValue and whose strength is RageCast's BuffValue.
    /// </summary>
    public void TriggerRageCast(RoleCpt caster)
    {
        if (IsThisBuffExist(RoleBuffEffect.RageCast, caster))
        {
            RoleBuffData rageCast = GetAnExistBuff(RoleBuffEffect.RageCast, caster);

            if (IsThisBuffExist(RoleBuffEffect.RageSpeed, caster))
            {
                RoleBuffData existRageSPeed = GetAnExistBuff(RoleBuffEffect.RageSpeed, caster);
       
                // At 3 stacks the buff is only refreshed: resetting LifeTimer restarts its
                // 3-second life without adding a stack.
                if (existRageSPeed.SecondaryBuffValue == 3)
                {
                    existRageSPeed.LifeTimer = 0;
                    return;
                }
                // Below the cap, the old stack is reverted before the new one is applied with
                // count + 1 and a fresh life; for example, a buff at 1 stack becomes 2.
                LoseABuff(existRageSPeed);
                AddABuff(caster, caster, RoleBuffEffect.RageSpeed, true, 3, rageCast.BuffValue, existRageSPeed.SecondaryBuffValue + 1, RoleBehaviourFxEnum.None);
                return;
            }
            AddABuff(caster, caster, RoleBuffEffect.RageSpeed, true, 3, rageCast.BuffValue, 1, RoleBehaviourFxEnum.None);
            return;
        }
    }

    /// <summary>
    /// Stacks Gem_ExtraAtk from the caster's jewel with Id 1 up to 3 times, using the jewel's
    /// FinalValue as strength and SkillLastTime as lifetime, in the same way as TriggerRageCast.
    /// </summary>
    public void TriggerGem_Sun(RoleCpt caster)
    {
        

        if (IsThisJewelExist(1, caster))
        {
            JewelSkillInfo sun = GetAJewelInfo(1, caster);
            float extraValue = sun.FinalValue;
            float lasttime = sun.SkillLastTime;
            if (IsThisBuffExist(RoleBuffEffect.Gem_ExtraAtk, caster))
            {
                RoleBuffData existExtraAtk = GetAnExistBuff(RoleBuffEffect.Gem_ExtraAtk, caster);

                if (existExtraAtk.SecondaryBuffValue == 3)
                {
                    existExtraAtk.LifeTimer = 0;
                    return;
                }
                LoseABuff(existExtraAtk);
                AddABuff(caster, caster, RoleBuffEffect.Gem_ExtraAtk, true, lasttime, extraValue, existExtraAtk.SecondaryBuffValue + 1, RoleBehaviourFxEnum.None);
                return;
            }
            AddABuff(caster, caster, RoleBuffEffect.Gem_ExtraAtk, true, lasttime, extraValue, 1, RoleBehaviourFxEnum.None);
            // The Gem_Sun FX plays only when the first stack is created, not on later stacks or
            // refreshes.
            caster.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Gem_Sun, 0);
            return;
        }
    }

    public void TriggerHitStun(RoleCpt attackRole, RoleCpt hurtRole)
    {
        if (GetAnExistBuff(RoleBuffEffect.ChanceToStun, attackRole) != null)
        {
            float chance = GetAnExistBuff(RoleBuffEffect.ChanceToStun, attackRole).BuffValue;

            // BuffValue is a fraction: Range(0, 100) with ints returns 0 to 99, so 0.25 becomes 25
            // and matches 0 to 24, a 25% chance; values of 1 or more always pass.
            bool isTrigger = UnityEngine.Random.Range(0, 100) < chance*100;
            if (isTrigger&&attackRole.CanTriggerStun())
            {
                float reducedValue = 0;
                // A jewel with Id 3 on the hurt role shortens the stun: FinalValue 0.4 gives 1 *
                // (1 - 0.4) = 0.6 seconds.
                if(MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(3,hurtRole)!= null)
                {
                    reducedValue = MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(3, hurtRole).FinalValue;
                }
                AddABuff(hurtRole, attackRole, RoleBuffEffect.Stuned, true, 1 *(1-reducedValue), 0, 0, RoleBehaviourFxEnum.Stuned);
                // TriggerStun is called only after a stun is actually applied, and only when
                // CanTriggerStun allowed it.
                attackRole.TriggerStun();
            }
        }
    }

    /// <summary>
    /// Each jewel 4, 5 and 6 on the attacker rolls on its own, so one hit can fire several skills.
    /// Jewel 4 reads its chance from FinalValue; jewels 5 and 6 read it from SkillLastTime.
    /// </summary>
    public void TriggerJewelHitSkill(RoleCpt attackRole, RoleCpt hurtRole)
    {
        if (GetAJewelInfo(4, attackRole) != null)
        {
            RoleSkillData posionSkillData = new RoleSkillData();
            posionSkillData.Init(GetAJewelInfo(4, attackRole));
            float chance = GetAJewelInfo(4, attackRole).FinalValue;
            bool isTrigger = UnityEngine.Random.Range(0, 100) < (chance * 100);
            if(isTrigger)
            {
                attackRole.TriggerDirectSkill(posionSkillData);
            }
            
        }

        if (GetAJewelInfo(5, attackRole) != null)
        {
            RoleSkillData chaosSkillData = new RoleSkillData();
            chaosSkillData.Init(GetAJewelInfo(5, attackRole));
            float chance = GetAJewelInfo(5, attackRole).SkillLastTime;
            bool isTrigger = UnityEngine.Random.Range(0, 100) < (chance * 100);
            if (isTrigger)
            {
                attackRole.TriggerDirectSkill(chaosSkillData);
            }

        }

        if (GetAJewelInfo(6, attackRole) != null)
        {
            RoleSkillData polymorphSkillData = new RoleSkillData();
            polymorphSkillData.Init(GetAJewelInfo(6, attackRole));
            float chance = GetAJewelInfo(6, attackRole).SkillLastTime;
            bool isTrigger = UnityEngine.Random.Range(0, 100) < (chance * 100);
            if (isTrigger)
            {
                attackRole.TriggerDirectSkill(polymorphSkillData);
            }
        }
    }

    /// <summary>
    /// Scales damage when the target is below 30% HP; exactly 0.3 gets no bonus. Example: value 100
    /// with BuffValue 0.5 returns 150.
    /// </summary>
    public float TriggerCruelty(RoleCpt attacker, RoleCpt hurter, float value)
    {
        if (GetAnExistBuff(RoleBuffEffect.ExtraDamageToLowHP, attacker) != null)
        {
            float damageRatio = GetAnExistBuff(RoleBuffEffect.ExtraDamageToLowHP, attacker).BuffValue;
            if(hurter.RoleData.CurHPRatio < 0.3)
            {
                return value * (1 + damageRatio);
            }
        }
        return value;
    }

    /// <summary>
    /// Like TriggerCruelty, but it tests the attacker's own HP, so the bonus applies while the
    /// attacker is below 30%.
    /// </summary>
    public float TriggerDespairFight(RoleCpt attacker, RoleCpt hurter, float value)
    {
        if(GetAnExistBuff(RoleBuffEffect.ExtraDMGWhenLowHP, attacker) != null)
        {
            float damageRatio = GetAnExistBuff(RoleBuffEffect.ExtraDMGWhenLowHP, attacker).BuffValue;
            if (attacker.RoleData.CurHPRatio < 0.3)
            {
                return value * (1 + damageRatio);
            }
        }
        return value;
    }

    /// <summary>
    /// Bonus applies only while the target's HP ratio is above 0.7; exactly 0.7 returns value
    /// unchanged.
    /// </summary>
    public float TriggerAttackFirst(RoleCpt attacker, RoleCpt hurter, float value)
    {
        if (GetAnExistBuff(RoleBuffEffect.ExtraDamageToHighHP, attacker) != null)
        {
            float damageRatio = GetAnExistBuff(RoleBuffEffect.ExtraDamageToHighHP, attacker).BuffValue;
            if (hurter.RoleData.CurHPRatio > 0.7)
            {
                return value * (1 + damageRatio);
            }
        }
        return value;
    }

    public bool IsBlinkReady()
    {
        // Checks only the hero returned by MyHero, never other roles.
        if (GetAnExistBuff(RoleBuffEffect.BlinkReady, RoleManager.Instance.MyHero()) != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Besides the heal on the given role, resets the skill cooldown of every pet of
    /// RoleManager.Instance.Me that has a Reborn_Frog skill, whichever role was passed in.
    /// </summary>
    public void TriggerRestoreToFull(RoleCpt role, float time)
    {
        StartCoroutine(RestoreToFull(role, time));
        foreach (KeyValuePair<int, PetCpt> petPair in RoleManager.Instance.Me.Pets)
        {
            PetCpt pet = petPair.Value;
            foreach (var skillData in pet.MyPetData.MySkillList)
            {
                if (skillData.SkillEffect == RoleSkillEffect.Reborn_Frog)
                {
                    pet.SkillCDTimer = 0;
                }
            }
        }
    }

    private IEnumerator RestoreToFull(RoleCpt role, float time)
    {
        float curHPratio = role.RoleData.CurHPRatio;
        // Per-second heal needed to refill the missing share in time seconds: at 50% HP, time 2
        // and an effective max HP of 1000, (0.5 / 2) * 1000 = 250 per second.
        float needHealAmout = ((1 - curHPratio) / time) * role.RoleData.Mydata.MaxHP * role.RoleData.GameModeMaxHPRatio * role.RoleData.CurMaxHPRatio;
        RoleHealData hd = new RoleHealData();
        hd.HealSource = role;
        // The amount per step is fixed once from the deltaTime of the starting frame; at 0.02 the
        // example above heals 5 each step.
        hd.HealAmount = needHealAmout* Time.deltaTime;
        // Healing continues until the role is full or starts attacking; an attack ends the restore
        // early and the coroutine does not resume.
        while (role.RoleBehaviorData.HpRatio < 1 && !role.InAttacking())
        {
            yield return new WaitForSeconds(Time.deltaTime);
            RoleDataManager.Instance.DealHealWithAmountNoLabel(hd, role);
        }
    }
    #endregion
}
