/*
 * Runs the combat arithmetic for roles and builds their runtime RoleData. Basic attacks enter
 * through ProcessHit, which makes a dodge roll and then applies damage. Skill hits run in a
 * coroutine that waits out the hit effect, then applies damage and status effects per skill
 * effect. Both paths turn damage into a drop in CurHPRatio, measured against effective max HP
 * (MaxHP × GameModeMaxHPRatio × CurMaxHPRatio). The main damage paths pass an emptied HP bar to
 * DealRoleDie, where revive or last-stand buffs can spare the role. Buff and aura handlers add to
 * and subtract from the same RoleData ratios these formulas read. The factory methods wrap data
 * from the providers set by InitRoleDataLogic and apply per-mode scales.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.DataInterface;
using IxdeZo.Fight;
using IxdeZo.Role;
using IxdeZo.Skill;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// XLua's LuaCallCSharp generates Lua bindings for this type, and Hotfix lets Lua patch its
    /// methods, so the running behaviour can differ from this source when a patch is loaded.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix]
    public class RoleDataManager : MonoSingleton<RoleDataManager>, IRoleManagerLogic
    {
        /// <summary>
        /// Static, so the cached hero is shared by every instance and outlives any one manager;
        /// GiveMeAHero fills it once and nothing in this class resets it.
        /// </summary>
        public static RoleData Me;
        /// <summary>
        /// Both provider references stay null until InitRoleDataLogic runs. Every Give* method
        /// except the two test ones dereferences one of them, so calling those first throws
        /// NullReferenceException.
        /// </summary>
        public IRoleHeroDataLogic HeroDataLogic;
        public IRoleMonsterDataLogic MonsterDataLogic;

        /// <summary>
        /// Replaces any earlier providers but leaves the cached Me untouched, so a new hero
        /// provider does not change an already created hero.
        /// </summary>
        public void InitRoleDataLogic(IRoleHeroDataLogic hLogic, IRoleMonsterDataLogic mLogic)
        {
            this.HeroDataLogic = hLogic;
            this.MonsterDataLogic = mLogic;
        }

        /// <summary>
        /// Wraps the raw data in a fresh RoleData with constructor defaults; unlike the monster
        /// factories it sets no game-mode scale.
        /// </summary>
        public IRoleBehaviorData InitializeARoleData(IRoleData newData)
        {
            RoleData data = new RoleData(newData);
            return data;
        }

        /// <summary>
        /// Crit chance is (attacker Crit × CritValueRatio − target Tenacity × TenacityValueRatio)
        /// divided by the crit level coefficient of the target's level, plus the attacker's
        /// ExtraCritChance, clamped to [0, 0.6]. Example: Crit 800 and Tenacity 200, both ratios 1,
        /// target level 10 (coefficient 4000) gives 600 / 4000 = 0.15; with ExtraCritChance 0.05
        /// the result is 0.2.
        /// </summary>
        public float GetCritChance(RoleCpt source, RoleCpt target)
        {
            float num = source.RoleData.Mydata.Crit * source.RoleData.CritValueRatio;
            float num2 = target.RoleData.Mydata.Tenacity * target.RoleData.TenacityValueRatio;
            float num3 = (num - num2) / this.CalculateCritLevelCoefficient(target.RoleData.Mydata.RoleLevel);
            // ExtraCritChance is added after the division, so it is a flat chance that the
            // target's level does not scale.
            num3 += source.RoleData.ExtraCritChance;
            // The floor comes after ExtraCritChance is added, so surplus Tenacity can cancel it:
            // (100 − 500) / 4000 + 0.05 = −0.05, which becomes 0.
            bool flag = num3 < 0f;
            if (flag)
                num3 = 0f;
            // The 0.6 ceiling applies however many crit buffs are stacked.
            bool flag2 = num3 > 0.6f;
            if (flag2)
                num3 = 0.6f;
            return num3;
        }

        /// <summary>
        /// Turns a heal amount into HP ratio by dividing by effective max HP. Example: MaxHP 1000,
        /// GameModeMaxHPRatio 2 and CurMaxHPRatio 1.1 give 2200, so a 220 heal adds 0.1. Only the
        /// top is clamped. Nothing here checks IsRoleAlive or fake death, so the ratio of a dead
        /// role still rises.
        /// </summary>
        public void DealHealWithAmount(RoleHealData healData, RoleCpt targetUnit)
        {
            targetUnit.RoleData.CurHPRatio += healData.HealAmount / (targetUnit.RoleData.Mydata.MaxHP *
                                                                     targetUnit.RoleData.GameModeMaxHPRatio *
                                                                     targetUnit.RoleData.CurMaxHPRatio);
            // Overheal is discarded, but the effect below still shows the full HealAmount rather
            // than the part that landed.
            bool flag = targetUnit.RoleData.CurHPRatio > 1f;
            if (flag)
                targetUnit.RoleData.CurHPRatio = 1f;
            targetUnit.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Heal, healData.HealAmount);
        }

        /// <summary>
        /// Same arithmetic as DealHealWithAmount but triggers no effect, which lets
        /// RebornAndRestoreAllHP restore HP without a heal number.
        /// </summary>
        public void DealHealWithAmountNoLabel(RoleHealData healData, RoleCpt targetUnit)
        {
            targetUnit.RoleData.CurHPRatio += healData.HealAmount / (targetUnit.RoleData.Mydata.MaxHP *
                                                                     targetUnit.RoleData.GameModeMaxHPRatio *
                                                                     targetUnit.RoleData.CurMaxHPRatio);
            bool flag = targetUnit.RoleData.CurHPRatio > 1f;
            if (flag)
                targetUnit.RoleData.CurHPRatio = 1f;
        }

        /// <summary>
        /// Applies precomputed damage with no armour, crit, dodge or LessHurtRatio step. Splash,
        /// counter and world-boss skill damage come through here. Nothing happens while the target
        /// is in fake death, and there are no follow-up reactions, so a counter cannot itself be
        /// countered.
        /// </summary>
        public void DealDirectHurt(RoleDamageData damageData, RoleCpt targetUnit)
        {
            bool isUnderFakeDead = targetUnit.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                // Both ratios are applied here. ProcessHitDamageCounter relies on this, so counter
                // damage passes through these ratios once.
                float num = damageData.DamageValue * damageData.DamageSource.RoleData.SkillDamageRatio *
                            targetUnit.RoleData.SkillHurtRatio;
                // Example: DamageValue 100, source SkillDamageRatio 1.2 and target SkillHurtRatio
                // 0.5 give 60. Against an effective max HP of 600, the ratio drops by 0.1.
                targetUnit.RoleData.CurHPRatio -= num / (targetUnit.RoleData.Mydata.MaxHP *
                                                         targetUnit.RoleData.GameModeMaxHPRatio *
                                                         targetUnit.RoleData.CurMaxHPRatio);
                CombatLog combatLog = new CombatLog();
                combatLog.SourceRole = damageData.DamageSource;
                combatLog.TargetRole = targetUnit;
                // The log records the incoming DamageValue before the two ratios, while the hit
                // effect shows the scaled num, so the two figures differ whenever either ratio is
                // not 1.
                combatLog.DamageValue = damageData.DamageValue;
                // Only hero sources reach the stage log, and a hero hurting itself is left out.
                bool flag = combatLog.SourceRole is Hero && targetUnit != combatLog.SourceRole;
                if (flag)
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "NewCombatLog",
                                                                 MMUIHelper.Hash(new object[]
                                                                 {
                                                                     "newValue",
                                                                     combatLog
                                                                 }));
                targetUnit.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, num);
                // The IsRoleAlive test keeps death handling from running again when more damage
                // lands on a role already at or below zero.
                bool flag2 = targetUnit.RoleData.CurHPRatio <= 0f && targetUnit.RoleData.IsRoleAlive;
                if (flag2)
                    this.DealRoleDie(damageData.DamageSource, targetUnit);
            }
        }

        /// <summary>
        /// Resolves a role whose HP has run out, in priority order: a RebornReady buff first, then
        /// LastFight, then ordinary death with optional Golem and Brood summons. Only the last
        /// branch clears IsRoleAlive; the first two leave the role alive at 3% HP.
        /// </summary>
        public void DealRoleDie(RoleCpt killerRole, RoleCpt dieRole)
        {
            // RebornReady outranks every other buff. The role is lifted to 3% HP and
            // TriggerFakeDead receives 1.5, and the damage paths here return early while
            // IsUnderFakeDead is true. This method does not remove the RebornReady buff.
            bool flag = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RebornReady, dieRole) !=
                        null;
            if (flag)
            {
                dieRole.RoleData.CurHPRatio = 0.03f;
                dieRole.TriggerFakeDead(1.5f);
            }
            else
            {
                bool flag2 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.LastFight, dieRole) !=
                             null;
                if (flag2)
                {
                    // If LifeTimer is still below LifeTime − BuffValue, it is moved up to exactly
                    // that point and the last-stand effect plays. Example: with LifeTime 10 and
                    // BuffValue 3, a LifeTimer of 2 becomes 7, leaving a gap of 3 to LifeTime; a
                    // timer already at or past 7 is left alone. The buff is looked up afresh for
                    // every read and write.
                    bool flag3 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.LastFight, dieRole)
                                                               .LifeTimer <
                                 MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.LastFight,
                                                                                        dieRole).LifeTime -
                                 MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.LastFight,
                                                                                        dieRole).BuffValue;
                    if (flag3)
                    {
                        MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.LastFight, dieRole)
                                                      .LifeTimer = MonoSingleton<RoleBuffManager>.Instance
                                                                                                 .GetAnExistBuff(
                                                                                                     RoleBuffEffect.LastFight,
                                                                                                     dieRole).LifeTime -
                                                                   MonoSingleton<RoleBuffManager>.Instance
                                                                                                 .GetAnExistBuff(
                                                                                                     RoleBuffEffect.LastFight,
                                                                                                     dieRole).BuffValue;
                        // Heroes get the pet variant of the effect; every other role gets the
                        // monster variant.
                        bool flag4 = dieRole is Hero;
                        if (flag4)
                            dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Pet_LastFight, 0f);
                        else
                            dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_LastFight, 0f);
                    }

                    // Runs whether or not the timer moved, so every lethal hit while LastFight is
                    // held leaves the role at 3% HP instead of killing it.
                    dieRole.RoleData.CurHPRatio = 0.03f;
                }
                else
                {
                    // Golem and Brood are checked independently, so a role holding both triggers
                    // both summons before dying.
                    bool flag5 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady,
                                                                                        dieRole) != null;
                    if (flag5)
                    {
                        // The buff's value is read before LoseABuff removes it, because it is
                        // handed to the summon.
                        float getAnExistBuff =
                            MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady, dieRole)
                                                          .BuffValue;
                        dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_Golem, 0f);
                        Singleton<RoleSkillAndTalentManager>.Instance.TriggerGolemSummon(2, dieRole, getAnExistBuff);
                        // Consuming the buff means a later death of the same role summons nothing
                        // unless the buff is granted again.
                        MonoSingleton<RoleBuffManager>.Instance.LoseABuff(
                            MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady, dieRole));
                    }

                    bool flag6 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.BroodReady,
                                                                                        dieRole) != null;
                    if (flag6)
                    {
                        dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_Brood, 0f);
                        Singleton<RoleSkillAndTalentManager>.Instance.TriggerBroodSummon(10, dieRole);
                        MonoSingleton<RoleBuffManager>.Instance.LoseABuff(
                            MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.BroodReady, dieRole));
                    }

                    // Set last, so both summons are triggered while dieRole still counts as alive.
                    dieRole.RoleData.IsRoleAlive = false;
                }
            }
        }

        /// <summary>
        /// Kills outright, as FireStorm_Prepare does, without looking at HP or IsRoleAlive first.
        /// It is the same as DealRoleDie except that it has no LastFight branch, so only
        /// RebornReady can keep the role alive.
        /// </summary>
        public void DealDirectDie(RoleCpt killerRole, RoleCpt dieRole)
        {
            bool flag = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RebornReady, dieRole) !=
                        null;
            if (flag)
            {
                // The same 3% HP and 1.5-second fake death as DealRoleDie's revive branch.
                dieRole.RoleData.CurHPRatio = 0.03f;
                dieRole.TriggerFakeDead(1.5f);
            }
            else
            {
                bool flag2 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady, dieRole) !=
                             null;
                if (flag2)
                {
                    float getAnExistBuff =
                        MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady, dieRole)
                                                      .BuffValue;
                    dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_Golem, 0f);
                    Singleton<RoleSkillAndTalentManager>.Instance.TriggerGolemSummon(2, dieRole, getAnExistBuff);
                    MonoSingleton<RoleBuffManager>.Instance.LoseABuff(
                        MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GolemReady, dieRole));
                }

                // Independent of the Golem check above, as in DealRoleDie.
                bool flag3 = MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.BroodReady, dieRole) !=
                             null;
                if (flag3)
                {
                    dieRole.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Monster_Brood, 0f);
                    Singleton<RoleSkillAndTalentManager>.Instance.TriggerBroodSummon(10, dieRole);
                    MonoSingleton<RoleBuffManager>.Instance.LoseABuff(
                        MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.BroodReady, dieRole));
                }

                dieRole.RoleData.IsRoleAlive = false;
            }
        }

        /// <summary>
        /// Restores full HP by clearing the HP ratio to 0 and healing exactly the effective max HP,
        /// which brings the HP ratio to 1. It then marks the unit alive. No heal
        /// effect is shown.
        /// </summary>
        public void RebornAndRestoreAllHP(RoleCpt role)
        {
            RoleHealData healData = new RoleHealData();
            healData.HealAmount = role.RoleData.Mydata.MaxHP * role.RoleData.GameModeMaxHPRatio *
                                  role.RoleData.CurMaxHPRatio;
            healData.HealSource = role;
            // Zeroing first makes the heal start from exactly zero, so the result is 1 even when
            // lethal damage left the ratio negative.
            role.RoleData.CurHPRatio = 0f;
            this.DealHealWithAmountNoLabel(healData, role);
            // Set after the heal; the heal itself does not depend on the alive flag.
            role.RoleData.IsRoleAlive = true;
        }

        /// <summary>
        /// Decides whether a basic attack misses. A PowerMiss buff on the attacker is consumed and
        /// forces a miss with no roll. Otherwise two separate rolls are made, one against the stat
        /// dodge chance and one against the attacker's AttackMissRatio, and either one succeeding
        /// is a miss.
        /// </summary>
        private bool IsHitDodged(HitMessage hitMessage)
        {
            bool flag =
                MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.PowerMiss, hitMessage.RoleFrom) !=
                null;
            bool result;
            if (flag)
            {
                // One PowerMiss buff cancels exactly one attack, since it is removed as it is
                // used.
                MonoSingleton<RoleBuffManager>.Instance.LoseABuff(
                    MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.PowerMiss, hitMessage.RoleFrom));
                result = true;
            }
            else
            {
                // The attacker's Hit is scaled by the attacker's own HitValueRatio.
                // ExtraHit buffs raise that ratio on the unit that holds them.
                float num = hitMessage.RoleTo.RoleData.Mydata.Dodge * hitMessage.RoleTo.RoleData.DodgeValueRatio -
                            hitMessage.RoleFrom.RoleData.Mydata.Hit * hitMessage.RoleFrom.RoleData.HitValueRatio;
                // With this floor, the stat dodge chance is 0 whenever scaled Hit matches or beats
                // scaled Dodge.
                bool flag2 = num < 0f;
                if (flag2)
                    num = 0f;
                // Dodge uses the same diminishing curve as armour, d / (d + level coefficient).
                // Example: surplus dodge 400 against a level-20 target (coefficient 3600) gives
                // 400 / 4000 = 0.1, which is 1000 after scaling by 10000.
                float num2 = num /
                             (num + this.CalculateLevelCoefficient(hitMessage.RoleTo.RoleData.Mydata.RoleLevel));
                int num3 = (int) (num2 * 10000f);
                float attackMissRatio = hitMessage.RoleFrom.RoleData.AttackMissRatio;
                int num4 = (int) (attackMissRatio * 10000f);
                // Random.Range with int bounds excludes the upper one, so each roll is 0..10000
                // and passes with chance (n + 1) / 10001; a roll of 0 passes even when n is 0. The
                // second roll is made only when the first fails. An AttackMissRatio of 0.4 gives n
                // = 4000.
                result = UnityEngine.Random.Range(0, 10001) <= num3 || UnityEngine.Random.Range(0, 10001) <= num4;
            }

            return result;
        }

        /// <summary>
        /// Only shows the miss effect; on a dodge, ProcessHit skips damage, hit stun and jewel
        /// triggers.
        /// </summary>
        private void ProcessDodge(HitMessage hitMessage)
        {
            hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.HitMiss, 0f);
        }

        /// <summary>
        /// Basic-attack damage runs through a fixed order of steps. First the armour and
        /// magic-resistance factors are computed and the base attack is chosen by damage type. Then
        /// come crit, with an optional bleed, and the reduction. Next the three buff triggers run,
        /// followed by LessHurtRatio and the attack ratios. Last come the HP change, death, logging
        /// and follow-up reactions. A target in fake death takes nothing.
        /// </summary>
        private void ProcessHitDamage(HitMessage hitMessage)
        {
            bool isUnderFakeDead = hitMessage.RoleTo.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                // Penetration is subtracted flat before the curve, and surplus penetration floors
                // the reduction at 0. Example: armour 1000, Arp 200 and target level 20 give 800 /
                // (800 + 3600) ≈ 0.18, so physical damage is multiplied by about 0.82.
                float num = hitMessage.RoleTo.RoleData.CurrentArmour - hitMessage.RoleFrom.RoleData.Mydata.Arp;
                bool flag2 = num < 0f;
                if (flag2)
                    num = 0f;
                float num2 =
                    num / (num + this.CalculateLevelCoefficient(hitMessage.RoleTo.RoleData.Mydata.RoleLevel));
                float num3 = hitMessage.RoleTo.RoleData.CurrentMagicRes - hitMessage.RoleFrom.RoleData.Mydata.Mgp;
                bool flag3 = num3 < 0f;
                if (flag3)
                    num3 = 0f;
                float num4 =
                    num3 / (num3 + this.CalculateLevelCoefficient(hitMessage.RoleTo.RoleData.Mydata.RoleLevel));
                // The attack stat is chosen by testing for magic and the reduction by testing for
                // physical, so a damage type that is neither would use physical attack with the
                // magic-resistance reduction.
                DamageType damageType = hitMessage.RoleFrom.RoleData.Mydata.DamageType;
                float num5 = 0f;
                bool flag4 = damageType == DamageType.MagicDamage;
                if (flag4)
                    num5 = hitMessage.RoleFrom.RoleData.CurrentMagAttack;
                else
                    num5 = hitMessage.RoleFrom.RoleData.CurrentPhyAttack;
                bool isCrit = hitMessage.IsCrit;
                if (isCrit)
                {
                    // When jewel 2 is on the attacker, a crit puts a bleed on the target. The
                    // bleed is worked out from the damage before crit and before reduction, and
                    // its value is FinalValue × damage / duration, so value times duration equals
                    // FinalValue × damage. Example: FinalValue 0.5, damage 200 and 4 s give 25.
                    bool flag5 = MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(2, hitMessage.RoleFrom) != null;
                    if (flag5)
                    {
                        float skillLastTime =
                            MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(2, hitMessage.RoleFrom).SkillLastTime;
                        float finalValue =
                            MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(2, hitMessage.RoleFrom).FinalValue;
                        MonoSingleton<RoleBuffManager>.Instance.AddABuff(hitMessage.RoleTo, hitMessage.RoleFrom,
                                                                         RoleBuffEffect.Gem_Bleed, true, skillLastTime,
                                                                         finalValue * num5 / skillLastTime, 0f,
                                                                         RoleBehaviourFxEnum.Gem_Rend);
                    }

                    // A crit adds CritEffectRatio times the damage, so with 0.5 a 200 hit becomes
                    // 300. The reduction is applied after this, so crits are reduced as well.
                    num5 += num5 * hitMessage.RoleFrom.RoleData.CritEffectRatio;
                }

                bool flag6 = damageType == DamageType.PhysicalDamage;
                if (flag6)
                    num5 *= 1f - num2;
                else
                    num5 *= 1f - num4;
                // Each trigger takes and returns the running damage, in the order Cruelty,
                // AttackFirst, DespairFight; the skill, splash and counter paths repeat this
                // order.
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerCruelty(hitMessage.RoleFrom, hitMessage.RoleTo,
                                                                              num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerAttackFirst(hitMessage.RoleFrom,
                                                                                  hitMessage.RoleTo, num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerDespairFight(hitMessage.RoleFrom,
                                                                                   hitMessage.RoleTo, num5);
                // A plain multiplier; LessHurtBuff lowers it by its value while active, and
                // DealDirectHurt never reads it.
                num5 *= hitMessage.RoleTo.RoleData.LessHurtRatio;
                // Basic attacks use the attacker's AtkDamageRatio and the target's AtkHurtRatio.
                // Skill damage and DealDirectHurt use the Skill ratios instead, so buffs on one
                // pair never change the other kind of damage.
                num5 = num5 * hitMessage.RoleFrom.RoleData.AtkDamageRatio * hitMessage.RoleTo.RoleData.AtkHurtRatio;
                hitMessage.RoleTo.RoleData.CurHPRatio -= num5 / (hitMessage.RoleTo.RoleData.Mydata.MaxHP *
                                                                 hitMessage.RoleTo.RoleData.GameModeMaxHPRatio *
                                                                 hitMessage.RoleTo.RoleData.CurMaxHPRatio);
                bool flag7 = hitMessage.IsCrit;
                if (flag7)
                    hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.CriticalHited, num5);
                else
                    hitMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, num5);
                // Death is resolved before the log and the follow-ups, so the reactions below
                // still run when the target has just died or been revived.
                bool flag8 = hitMessage.RoleTo.RoleData.CurHPRatio <= 0f && hitMessage.RoleTo.RoleData.IsRoleAlive;
                if (flag8)
                    this.DealRoleDie(hitMessage.RoleFrom, hitMessage.RoleTo);
                // thisDamage carries the final damage into the follow-ups, and
                // ProcessHitDamageCounter may lower its DamageValue in place.
                RoleDamageData thisDamage = new RoleDamageData();
                thisDamage.DamageSource = hitMessage.RoleFrom;
                thisDamage.DamageType = damageType;
                thisDamage.DamageValue = num5;
                CombatLog combatLog = new CombatLog();
                combatLog.SourceRole = thisDamage.DamageSource;
                combatLog.TargetRole = hitMessage.RoleTo;
                combatLog.DamageValue = thisDamage.DamageValue;
                // Unlike DealDirectHurt, this check does not exclude a role hitting itself.
                bool flag9 = combatLog.SourceRole is Hero;
                if (flag9)
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "NewCombatLog",
                                                                 MMUIHelper.Hash(new object[]
                                                                 {
                                                                     "newValue",
                                                                     combatLog
                                                                 }));
                // Damage of zero or less triggers no counter, leech, splash or heal-on-hit. The
                // counter runs first, so any cap it writes into thisDamage is what leech and
                // splash read.
                bool flag10 = num5 > 0f;
                if (flag10)
                {
                    this.ProcessHitDamageCounter(thisDamage, hitMessage.RoleTo);
                    this.ProcessHitLeech(thisDamage, hitMessage.RoleTo);
                    this.ProcessHitAOEDamage(thisDamage, hitMessage);
                    this.ProcessHealWhenHitted(hitMessage.RoleTo);
                }
            }
        }

        /// <summary>
        /// Splash for basic attacks. Each living listed role takes DamageValue × AttackAOERatio
        /// through the buff triggers and then DealDirectHurt, which skips armour and crit and
        /// applies the Skill ratios. The main target's fake-death state is read again here, after
        /// its own damage and death handling have run.
        /// </summary>
        private void ProcessHitAOEDamage(RoleDamageData thisDamage, HitMessage hitMessage)
        {
            bool isUnderFakeDead = hitMessage.RoleTo.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                // Gated only by HasHitAoe; the size of the splash comes from AttackAOERatio, which
                // the HitAoe buff raises.
                bool hasHitAoe = hitMessage.RoleFrom.RoleData.HasHitAoe;
                if (hasHitAoe)
                {
                    RoleDamageData roleDamageData = new RoleDamageData();
                    roleDamageData.DamageSource = thisDamage.DamageSource;
                    roleDamageData.DamageType = thisDamage.DamageType;
                    roleDamageData.DamageValue = thisDamage.DamageValue * hitMessage.RoleFrom.RoleData.AttackAOERatio;
                    // A base splash below 1 cancels splash for every target at once. Example: 30
                    // damage with ratio 0.03 gives 0.9, so nothing is dealt.
                    bool flag = roleDamageData.DamageValue < 1f;
                    if (flag)
                    {
                        return;
                    }

                    foreach (RoleCpt scrRole in hitMessage.AoeRoleList)
                    {
                        // Null entries and roles whose ALive is false are skipped without ending
                        // the loop.
                        bool flag2 = scrRole != null && scrRole.RoleData.ALive;
                        if (flag2)
                        {
                            // A single RoleDamageData is reused across targets. Each target starts
                            // again from the base splash value, so trigger changes do not carry
                            // over from one target to the next.
                            roleDamageData.DamageValue =
                                MonoSingleton<RoleBuffManager>.Instance
                                                              .TriggerCruelty(hitMessage.RoleFrom, scrRole,
                                                                              thisDamage.DamageValue *
                                                                              hitMessage.RoleFrom.RoleData.AttackAOERatio);
                            roleDamageData.DamageValue =
                                MonoSingleton<RoleBuffManager>.Instance
                                                              .TriggerAttackFirst(hitMessage.RoleFrom, scrRole,
                                                                                  roleDamageData.DamageValue);
                            roleDamageData.DamageValue =
                                MonoSingleton<RoleBuffManager>.Instance
                                                              .TriggerDespairFight(hitMessage.RoleFrom,
                                                                                   hitMessage.RoleTo,
                                                                                   roleDamageData.DamageValue);

                            this.DealDirectHurt(roleDamageData, scrRole);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reflects part of a hit back to its source when the target has a non-zero
        /// DamageCounterRatio. Before the ratio is applied, the hit is capped at half the target's
        /// effective max HP. Example: with effective max HP 2000, a 1500 hit trips the cap (3000
        /// &gt; 2000) and becomes 1000; ratio 0.2 then gives a counter of 200 before triggers.
        /// </summary>
        private void ProcessHitDamageCounter(RoleDamageData thisDamage, RoleCpt target)
        {
            bool isUnderFakeDead = target.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                bool flag = target.RoleData.DamageCounterRatio != 0f;
                if (flag)
                {
                    RoleDamageData roleDamageData = new RoleDamageData();
                    bool flag2 = thisDamage.DamageValue * 2f >
                                 target.RoleData.Mydata.MaxHP * target.RoleData.CurMaxHPRatio *
                                 target.RoleData.GameModeMaxHPRatio;
                    // The cap overwrites thisDamage.DamageValue in the caller's object, not a
                    // copy.
                    if (flag2)
                        thisDamage.DamageValue = target.RoleData.Mydata.MaxHP * target.RoleData.CurMaxHPRatio *
                                                 target.RoleData.GameModeMaxHPRatio * 0.5f;
                    float num = thisDamage.DamageValue * target.RoleData.DamageCounterRatio;
                    roleDamageData.DamageValue = num;
                    roleDamageData.DamageType = thisDamage.DamageType;
                    // The triggers get the countering target as attacker and the original attacker
                    // as victim, so their buff conditions are judged from the counter's side.
                    roleDamageData.DamageSource = target;
                    roleDamageData.DamageValue =
                        MonoSingleton<RoleBuffManager>.Instance.TriggerCruelty(target, thisDamage.DamageSource,
                                                                               roleDamageData.DamageValue);
                    roleDamageData.DamageValue =
                        MonoSingleton<RoleBuffManager>.Instance.TriggerAttackFirst(target, thisDamage.DamageSource,
                                                                                   roleDamageData.DamageValue);
                    roleDamageData.DamageValue =
                        MonoSingleton<RoleBuffManager>.Instance.TriggerDespairFight(target, thisDamage.DamageSource,
                                                                                    roleDamageData.DamageValue);
                    // DealDirectHurt applies the skill ratios once, with the countering target as
                    // the source and the original attacker as the one hurt.
                    this.DealDirectHurt(roleDamageData, thisDamage.DamageSource);
                }
            }
        }

        /// <summary>
        /// Heals the attacker by DamageValue × its DamageLeechRatio; 300 damage with ratio 0.1
        /// heals 30. The Leech effect plays here, and DealHealWithAmount then plays its own heal
        /// effect.
        /// </summary>
        private void ProcessHitLeech(RoleDamageData thisDamage, RoleCpt target)
        {
            bool flag = thisDamage.DamageSource.RoleData.DamageLeechRatio != 0f;
            if (flag)
            {
                RoleHealData roleHealData = new RoleHealData();
                float amount = thisDamage.DamageValue * thisDamage.DamageSource.RoleData.DamageLeechRatio;
                roleHealData.HealAmount = amount;
                roleHealData.HealSource = thisDamage.DamageSource;
                thisDamage.DamageSource.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Leech, 0f);
                this.DealHealWithAmount(roleHealData, thisDamage.DamageSource);
            }
        }

        /// <summary>
        /// Random.Range(0, 100) yields 0..99 and the test accepts 0..10, 11 of 100 values, so each
        /// damaging hit has an 11% chance. The heal is BuffValue of effective max HP, so 0.05 on
        /// 2000 heals 100.
        /// </summary>
        private void ProcessHealWhenHitted(RoleCpt role)
        {
            RoleBuffData anExistBuff =
                MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.HealWhenHitted, role);

            if (anExistBuff != null)
            {
                int num = UnityEngine.Random.Range(0, 100);
                bool flag = num <= 10;
                if (flag)
                {
                    RoleHealData roleHealData = new RoleHealData();
                    roleHealData.HealSource = role;
                    roleHealData.HealAmount = role.RoleData.Mydata.MaxHP * role.RoleData.GameModeMaxHPRatio *
                                              role.RoleData.CurMaxHPRatio *
                                              anExistBuff.BuffValue;
                    this.DealHealWithAmount(roleHealData, role);
                    role.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Pet_Heal, 0f);
                }
            }
        }

        /// <summary>
        /// Heals the caster, not RoleTo, by SkillValue × Mydata.Attack × GameModeAttackRatio. This
        /// uses the base Attack rather than the CurrentPhyAttack or CurrentMagAttack that damage
        /// uses, while a GuildExtraDMG buff still raises it through GameModeAttackRatio.
        /// </summary>
        public void ProcessSkillHeal(SkillMessage skillMessage)
        {
            RoleHealData roleHealData = new RoleHealData();
            roleHealData.HealSource = skillMessage.RoleFrom;
            roleHealData.HealAmount = skillMessage.SkillData.SkillBaseData.SkillValue *
                                      skillMessage.RoleFrom.RoleData.Mydata.Attack *
                                      skillMessage.RoleFrom.RoleData.GameModeAttackRatio;
            this.DealHealWithAmount(roleHealData, skillMessage.RoleFrom);
        }

        /// <summary>
        /// Heals the caster by a fraction of its effective max HP; 0.2 of 2200 heals 440.
        /// </summary>
        public void ProcessSkillHealByPercent(SkillMessage skillMessage, float percent)
        {
            RoleHealData roleHealData = new RoleHealData();
            roleHealData.HealSource = skillMessage.RoleFrom;
            roleHealData.HealAmount =
                skillMessage.RoleFrom.RoleData.Mydata.MaxHP * skillMessage.RoleFrom.RoleData.GameModeMaxHPRatio *
                skillMessage.RoleFrom.RoleData.CurMaxHPRatio * percent;
            this.DealHealWithAmount(roleHealData, skillMessage.RoleFrom);
        }

        /// <summary>
        /// Skill damage scaled by percent that cannot kill: a living role whose HP reaches zero is
        /// set to 3% and DealRoleDie is not called. There are no counter, leech or heal-on-hit
        /// follow-ups. DoubleEdgeStrike calls it with the caster as both source and target, so the
        /// caster's own penetration meets its own armour.
        /// </summary>
        private void ProcessSkillAntiDamage(SkillMessage skillMessage, float percent)
        {
            bool isUnderFakeDead = skillMessage.RoleTo.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                // Stays false, so the effect below is always NormalHited.
                bool flag = false;
                DamageType damageType = skillMessage.RoleFrom.RoleData.Mydata.DamageType;
                float num = skillMessage.RoleTo.RoleData.CurrentArmour - skillMessage.RoleFrom.RoleData.Mydata.Arp;
                bool flag2 = num < 0f;
                if (flag2)
                    num = 0f;
                float num2 = num /
                             (num + this.CalculateLevelCoefficient(skillMessage.RoleTo.RoleData.Mydata.RoleLevel));
                float num3 = skillMessage.RoleTo.RoleData.CurrentMagicRes - skillMessage.RoleFrom.RoleData.Mydata.Mgp;
                bool flag3 = num3 < 0f;
                if (flag3)
                    num3 = 0f;
                float num4 = num3 /
                             (num3 + this.CalculateLevelCoefficient(skillMessage.RoleTo.RoleData.Mydata.RoleLevel));
                float num5 = 0f;
                bool flag4 = damageType == DamageType.MagicDamage;
                if (flag4)
                    num5 = skillMessage.SkillData.SkillBaseData.SkillValue *
                           skillMessage.RoleFrom.RoleData.CurrentMagAttack +
                           skillMessage.SkillData.SkillBaseData.SkillFixDamage;
                else
                    num5 = skillMessage.SkillData.SkillBaseData.SkillValue *
                           skillMessage.RoleFrom.RoleData.CurrentPhyAttack +
                           skillMessage.SkillData.SkillBaseData.SkillFixDamage;
                // percent scales both the attack part and the flat part. Example: SkillValue 1.5,
                // attack 200 and SkillFixDamage 50 give 350, and 0.8 turns that into 280 before
                // reduction.
                num5 *= percent;
                bool flag5 = damageType == DamageType.PhysicalDamage;
                if (flag5)
                    num5 *= 1f - num2;
                else
                    num5 *= 1f - num4;
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerCruelty(skillMessage.RoleFrom,
                                                                              skillMessage.RoleTo, num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerAttackFirst(skillMessage.RoleFrom,
                                                                                  skillMessage.RoleTo, num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerDespairFight(skillMessage.RoleFrom,
                                                                                   skillMessage.RoleTo, num5);
                num5 *= skillMessage.RoleTo.RoleData.LessHurtRatio;
                num5 = num5 * skillMessage.RoleFrom.RoleData.SkillDamageRatio *
                       skillMessage.RoleTo.RoleData.SkillHurtRatio;
                skillMessage.RoleTo.RoleData.CurHPRatio -= num5 / (skillMessage.RoleTo.RoleData.Mydata.MaxHP *
                                                                   skillMessage.RoleTo.RoleData.GameModeMaxHPRatio *
                                                                   skillMessage.RoleTo.RoleData.CurMaxHPRatio);
                CombatLog combatLog = new CombatLog();
                combatLog.SourceRole = skillMessage.RoleFrom;
                combatLog.TargetRole = skillMessage.RoleTo;
                combatLog.DamageValue = num5;
                bool flag6 = combatLog.SourceRole is Hero;
                if (flag6)
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "NewCombatLog",
                                                                 MMUIHelper.Hash(new object[]
                                                                 {
                                                                     "newValue",
                                                                     combatLog
                                                                 }));
                bool flag7 = flag;
                if (flag7)
                    skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.CriticalHited, num5);
                else
                    skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, num5);
                bool flag8 = skillMessage.RoleTo.RoleData.CurHPRatio <= 0f && skillMessage.RoleTo.RoleData.IsRoleAlive;
                // Lethal damage here leaves the role alive at 3% HP instead of calling
                // DealRoleDie.
                if (flag8)
                    skillMessage.RoleTo.RoleData.CurHPRatio = 0.03f;
                RoleDamageData roleDamageData = new RoleDamageData();
                roleDamageData.DamageSource = skillMessage.RoleFrom;
                roleDamageData.DamageType = damageType;
                roleDamageData.DamageValue = num5;
            }
        }

        /// <summary>
        /// Skill damage to RoleTo is SkillValue × the current attack for the damage type +
        /// SkillFixDamage. It then passes through the same reduction, triggers and LessHurtRatio as
        /// basic attacks, followed by the Skill ratios. The crit flag stays false, so skill hits
        /// never crit here.
        /// </summary>
        private void ProcessSkillDamage(SkillMessage skillMessage)
        {
            bool isUnderFakeDead = skillMessage.RoleTo.RoleData.IsUnderFakeDead;
            if (!isUnderFakeDead)
            {
                bool flag = false;
                DamageType damageType = skillMessage.RoleFrom.RoleData.Mydata.DamageType;
                float num = skillMessage.RoleTo.RoleData.CurrentArmour - skillMessage.RoleFrom.RoleData.Mydata.Arp;
                bool flag2 = num < 0f;
                if (flag2)
                    num = 0f;
                float num2 = num /
                             (num + this.CalculateLevelCoefficient(skillMessage.RoleTo.RoleData.Mydata.RoleLevel));
                float num3 = skillMessage.RoleTo.RoleData.CurrentMagicRes - skillMessage.RoleFrom.RoleData.Mydata.Mgp;
                bool flag3 = num3 < 0f;
                if (flag3)
                    num3 = 0f;
                float num4 = num3 /
                             (num3 + this.CalculateLevelCoefficient(skillMessage.RoleTo.RoleData.Mydata.RoleLevel));
                float num5 = 0f;
                bool flag4 = damageType == DamageType.MagicDamage;
                if (flag4)
                    num5 = skillMessage.SkillData.SkillBaseData.SkillValue *
                           skillMessage.RoleFrom.RoleData.CurrentMagAttack +
                           skillMessage.SkillData.SkillBaseData.SkillFixDamage;
                else
                    num5 = skillMessage.SkillData.SkillBaseData.SkillValue *
                           skillMessage.RoleFrom.RoleData.CurrentPhyAttack +
                           skillMessage.SkillData.SkillBaseData.SkillFixDamage;
                bool flag5 = damageType == DamageType.PhysicalDamage;
                if (flag5)
                    num5 *= 1f - num2;
                else
                    num5 *= 1f - num4;
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerCruelty(skillMessage.RoleFrom,
                                                                              skillMessage.RoleTo, num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerAttackFirst(skillMessage.RoleFrom,
                                                                                  skillMessage.RoleTo, num5);
                num5 = MonoSingleton<RoleBuffManager>.Instance.TriggerDespairFight(skillMessage.RoleFrom,
                                                                                   skillMessage.RoleTo, num5);
                num5 *= skillMessage.RoleTo.RoleData.LessHurtRatio;
                num5 = num5 * skillMessage.RoleFrom.RoleData.SkillDamageRatio *
                       skillMessage.RoleTo.RoleData.SkillHurtRatio;
                skillMessage.RoleTo.RoleData.CurHPRatio -= num5 / (skillMessage.RoleTo.RoleData.Mydata.MaxHP *
                                                                   skillMessage.RoleTo.RoleData.GameModeMaxHPRatio *
                                                                   skillMessage.RoleTo.RoleData.CurMaxHPRatio);
                CombatLog combatLog = new CombatLog();
                combatLog.SourceRole = skillMessage.RoleFrom;
                combatLog.TargetRole = skillMessage.RoleTo;
                combatLog.DamageValue = num5;
                bool flag6 = combatLog.SourceRole is Hero;
                if (flag6)
                    Singleton<MessageManager>.Instance.CastEvent("Stage", "NewCombatLog",
                                                                 MMUIHelper.Hash(new object[]
                                                                 {
                                                                     "newValue",
                                                                     combatLog
                                                                 }));
                bool flag7 = flag;
                if (flag7)
                    skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.CriticalHited, num5);
                else
                    skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.NormalHited, num5);
                // Unlike the anti-damage path, lethal skill damage goes through DealRoleDie, so
                // revive, LastFight and summons apply.
                bool flag8 = skillMessage.RoleTo.RoleData.CurHPRatio <= 0f && skillMessage.RoleTo.RoleData.IsRoleAlive;
                if (flag8)
                    this.DealRoleDie(skillMessage.RoleFrom, skillMessage.RoleTo);
                RoleDamageData thisDamage = new RoleDamageData();
                thisDamage.DamageSource = skillMessage.RoleFrom;
                thisDamage.DamageType = damageType;
                thisDamage.DamageValue = num5;
                // Only counter, leech and heal-on-hit follow; skill hits never call
                // ProcessHitAOEDamage.
                bool flag9 = num5 > 0f;
                if (flag9)
                {
                    this.ProcessHitDamageCounter(thisDamage, skillMessage.RoleTo);
                    this.ProcessHitLeech(thisDamage, skillMessage.RoleTo);
                    this.ProcessHealWhenHitted(skillMessage.RoleTo);
                }
            }
        }

        public void InitializeRoleDataManager()
        {
        }

        /// <summary>
        /// A piecewise-linear curve used as the denominator of d / (d + coefficient) for armour,
        /// magic resistance and dodge. The slope per level is 160 up to level 10, 200 up to 30, 320
        /// up to 60, 500 up to 80 and 800 beyond. Each band's base (1600, 5600, 15200, 25200)
        /// equals the previous band's value at its top level, so the curve has no jumps. Example:
        /// level 45 gives 5600 + 15 × 320 = 10400.
        /// </summary>
        public float CalculateLevelCoefficient(int level)
        {
            int num = 0;
            bool flag = level <= 10;
            if (flag)
                num = level * 160;
            else
            {
                bool flag2 = level <= 30;
                if (flag2)
                    num = 1600 + (level - 10) * 200;
                else
                {
                    bool flag3 = level <= 60;
                    if (flag3)
                        num = 5600 + (level - 30) * 320;
                    else
                    {
                        bool flag4 = level <= 80;
                        if (flag4)
                            num = 15200 + (level - 60) * 500;
                        else
                        {
                            num = 25200 + (level - 80) * 800;
                        }
                    }
                }
            }

            // Level 0 returns 0, so any positive d then gives a full reduction of d / d = 1;
            // negative levels return negative values.
            return num;
        }

        /// <summary>
        /// The same band shape for crit chance, with slopes 400, 500, 800, 1250 and 2000 and bases
        /// 4000, 14000, 38000 and 63000. At every level it is exactly 2.5 times
        /// CalculateLevelCoefficient. Example: level 70 gives 38000 + 10 × 1250 = 50500.
        /// </summary>
        public float CalculateCritLevelCoefficient(int level)
        {
            int num = 0;
            bool flag = level <= 10;
            if (flag)
                num = level * 400;
            else
            {
                bool flag2 = level <= 30;
                if (flag2)
                    num = 4000 + (level - 10) * 500;
                else
                {
                    bool flag3 = level <= 60;
                    if (flag3)
                        num = 14000 + (level - 30) * 800;
                    else
                    {
                        bool flag4 = level <= 80;
                        if (flag4)
                            num = 38000 + (level - 60) * 1250;
                        else
                        {
                            num = 63000 + (level - 80) * 2000;
                        }
                    }
                }
            }

            return num;
        }

        /// <summary>
        /// Builds an unscaled RoleData from the given data and leaves the cached Me alone.
        /// </summary>
        public IRoleBehaviorData GiveATestHero(IRoleData baseIRoleData)
        {
            return new RoleData(baseIRoleData);
        }

        /// <summary>
        /// One unscaled RoleData per input entry, in input order; an empty list yields an empty
        /// list.
        /// </summary>
        public List<IRoleBehaviorData> GiveSomeTestMonster(List<IRoleData> baseList)
        {
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in baseList)
            {
                RoleData item = new RoleData(roleData);
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Returns the cached hero, creating it and calling Register with "Data" on the first call.
        /// Later calls still fetch hero data from HeroDataLogic but discard it, so the first hero
        /// object is returned for good.
        /// </summary>
        public IRoleBehaviorData GiveMeAHero()
        {
            IRoleData heroIRoleData = this.HeroDataLogic.GetHeroIRoleData();
            bool flag = RoleDataManager.Me == null;
            if (flag)
            {
                RoleDataManager.Me = new RoleData(heroIRoleData);
                RoleDataManager.Me.Register("Data");
            }

            return RoleDataManager.Me;
        }

        /// <summary>
        /// For normal creeps, the damage and HP scales come from UniData's normal-creep values and
        /// overwrite whatever the RoleData constructor set.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeSomeMonster()
        {
            List<IRoleData> someMonsterIRoleData = this.MonsterDataLogic.GetSomeMonsterIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in someMonsterIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.NormalCreepDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.NormalCreepHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Same pattern, using the normal boss scales.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeBoss()
        {
            List<IRoleData> bossIRoleData = this.MonsterDataLogic.GetBossIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in bossIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.NormalBossDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.NormalBossHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Same pattern, using the dungeon boss scales.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeDungeonBoss()
        {
            List<IRoleData> dungeonBossIRoleData = this.MonsterDataLogic.GetDungeonBossIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in dungeonBossIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.DungeonBossDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.DungeonBossHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// PVP enemies get no game-mode scales and keep the RoleData constructor's values.
        /// </summary>
        public List<IRoleBehaviorData> GiveMePVPEnemey()
        {
            List<IRoleData> pVPEnemyIRoleData = this.MonsterDataLogic.GetPVPEnemyIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            using (List<IRoleData>.Enumerator enumerator = pVPEnemyIRoleData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IRoleData current = enumerator.Current;
                    list.Add(new RoleData(current));
                }
            }

            return list;
        }

        /// <summary>
        /// Same pattern, using the SecretCreep scales.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeSomeSecretMonster()
        {
            List<IRoleData> secretMonsterIRoleData = this.MonsterDataLogic.GetSecretMonsterIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in secretMonsterIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.SecretCreepDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.SecretCreepHPScale;
                list.Add(item);
            }

            return list;
        }

        public List<IRoleBehaviorData> GiveMeSecretBoss()
        {
            List<IRoleData> secretBossIRoleData = this.MonsterDataLogic.GetSecretBossIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in secretBossIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.SecretBossDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.SecretBossHPScale;
                list.Add(item);
            }

            return list;
        }

        public List<IRoleBehaviorData> GiveMeGuildBoss()
        {
            List<IRoleData> guildBossIRoleData = this.MonsterDataLogic.GetGuildBossIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in guildBossIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.GuildBossDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.GuildBossHPScale;
                list.Add(item);
            }

            return list;
        }

        public List<IRoleBehaviorData> GiveMeWorldBoss()
        {
            List<IRoleData> worldBossIRoleData = this.MonsterDataLogic.GetWorldBossIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in worldBossIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.WorldBossDMGScale;
                item.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.WorldBossHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Friend heroes, like PVP enemies, keep the constructor's unscaled ratios.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeFriendHero()
        {
            List<IRoleData> friendIRoleData = this.HeroDataLogic.GetFriendIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            using (List<IRoleData>.Enumerator enumerator = friendIRoleData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IRoleData current = enumerator.Current;
                    list.Add(new RoleData(current));
                }
            }

            return list;
        }

        /// <summary>
        /// HP scale is the normal creep scale times CoinMonsterHPScale, so 2 × 3 makes effective
        /// max HP six times MaxHP, while damage uses the plain creep scale.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeCoinMonster()
        {
            List<IRoleData> coinMonsterIRoleData = this.MonsterDataLogic.GetCoinMonsterIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in coinMonsterIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.NormalCreepDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.NormalCreepHPScale *
                                          MonoSingleton<UniData>.Instance.CoinMonsterHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Same as the coin monster, with ExpMonsterHPScale as the extra HP factor.
        /// </summary>
        public List<IRoleBehaviorData> GiveMeExpMonster()
        {
            List<IRoleData> expMonsterIRoleData = this.MonsterDataLogic.GetExpMonsterIRoleData();
            List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
            foreach (IRoleData roleData in expMonsterIRoleData)
            {
                RoleData item = new RoleData(roleData);
                item.GameModeAttackRatio = MonoSingleton<UniData>.Instance.NormalCreepDMGScale;
                item.GameModeMaxHPRatio = MonoSingleton<UniData>.Instance.NormalCreepHPScale *
                                          MonoSingleton<UniData>.Instance.ExpMonsterHPScale;
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Entry point for basic attacks. A miss shows only the miss effect. Otherwise damage is
        /// applied first, and the hit-stun and jewel hit-skill triggers run afterwards, even when
        /// the damage killed the target or the target was in fake death.
        /// </summary>
        public void ProcessHit(HitMessage hitMessage)
        {
            bool flag = this.IsHitDodged(hitMessage);
            if (flag)
                this.ProcessDodge(hitMessage);
            else
            {
                this.ProcessHitDamage(hitMessage);
                MonoSingleton<RoleBuffManager>.Instance.TriggerHitStun(hitMessage.RoleFrom, hitMessage.RoleTo);
                MonoSingleton<RoleBuffManager>.Instance.TriggerJewelHitSkill(hitMessage.RoleFrom, hitMessage.RoleTo);
            }
        }

        /// <summary>
        /// Runs the skill hit as a coroutine on this MonoBehaviour so the effect can wait HitFxFix
        /// seconds. Pending hits stop if this object is deactivated or destroyed.
        /// </summary>
        public void ProcessSkillHit(SkillMessage skillMessage)
        {
            base.StartCoroutine(this.StartSkillHit(skillMessage));
        }

        /// <summary>
        /// Plays the skill's hit effect first, waits HitFxFix seconds when it is non-zero, then
        /// applies every matching effect below. The checks are independent ifs, not an else chain,
        /// so an effect that matches several lists runs each of them, in this order.
        /// </summary>
        public IEnumerator StartSkillHit(SkillMessage skillMessage)
        {
            skillMessage.RoleTo.RoleFxCpt.SkillHitedEffect(skillMessage.SkillData);
            if (skillMessage.HitFxFix != 0f)
                yield return new WaitForSeconds(skillMessage.HitFxFix);

            // The singletons and skill values are fetched after the wait, so they reflect the
            // moment the effect lands.
            RoleBuffManager buffManager = MonoSingleton<RoleBuffManager>.Instance;
            RoleSkillAndTalentManager skillManager = Singleton<RoleSkillAndTalentManager>.Instance;
            RoleSkillEffect skillEffect = skillMessage.SkillData.SkillBaseData.SkillEffect;
            float skillLastTime = skillMessage.SkillData.SkillBaseData.SkillLastTime;

            // Each check that passes adds one full ProcessSkillDamage call, each with its own
            // follow-ups.
            if (skillManager.IsDamageSkill(skillEffect))
                this.ProcessSkillDamage(skillMessage);
            if (skillManager.IsDoubleDamageSkill(skillEffect))
                this.ProcessSkillDamage(skillMessage);

            if (skillEffect == RoleSkillEffect.Madness_RedWolf)
            {
                // The roll is 0..99, so roll < 50 gives a 50% chance of one extra damage pass.
                int madnessChance = 50;
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < madnessChance)
                {
                    this.ProcessSkillDamage(skillMessage);
                    skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Pet_Madness, 0f);
                }
            }

            if (skillEffect == RoleSkillEffect.MindBomb_Deer)
            {
                // A 10% chance to silence the target for the skill's SkillLastTime.
                int silenceChance = 10;
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < silenceChance)
                    buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Silent, true,
                                         skillLastTime, 1f, 1f, RoleBehaviourFxEnum.Pet_Silence);
            }

            if (skillEffect == RoleSkillEffect.Fireball_Bat)
            {
                // roll <= 20 accepts 21 of 100 values, a 21% chance. PowerMiss is the buff
                // IsHitDodged looks for on an attacker, consuming one to force a miss.
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll <= 20)
                    buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.PowerMiss, false,
                                         0f, 1f, 0f, RoleBehaviourFxEnum.Gem_Miss);
            }

            // All six effects slow for 4 s by 0.3 and show the Blizzard buff text, whichever of
            // them fired.
            if (skillEffect == RoleSkillEffect.MagicAOE_Blizzard || skillEffect == RoleSkillEffect.Magic_FrostNova ||
                skillEffect == RoleSkillEffect.MagicAOE_Blizzard_Advanced ||
                skillEffect == RoleSkillEffect.Magic_FrostNova_Advanced ||
                skillEffect == RoleSkillEffect.Physic_SlowArrow ||
                skillEffect == RoleSkillEffect.ExtraDodge_WindWalk_Advanced)
            {
                skillManager.TriggerSlowAttack(skillMessage.RoleFrom, skillMessage.RoleTo, 4f, 0.3f);
                skillMessage.RoleTo.RoleFxCpt.ShowBuffHUDText(RoleSkillEffect.MagicAOE_Blizzard);
            }

            // The same slow, without the buff text.
            if (skillEffect == RoleSkillEffect.Monster_SlowAttack || skillEffect == RoleSkillEffect.FrozenBreath_Dragon)
                skillManager.TriggerSlowAttack(skillMessage.RoleFrom, skillMessage.RoleTo, 4f, 0.3f);

            if (skillEffect == RoleSkillEffect.Ooze_Snail)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.SlowAttack, true,
                                     skillLastTime, 0.15f, 0f, RoleBehaviourFxEnum.Pet_Slow);

            // Stun duration is shortened by jewel 3 on the target to duration × (1 − FinalValue),
            // so 2 s with 0.25 becomes 1.5 s. Stun skills also deal one more damage pass after the
            // stun is added.
            if (skillManager.IsStunSkill(skillEffect))
            {
                float stunResist = 0f;
                if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                    stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                     skillLastTime * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
                this.ProcessSkillDamage(skillMessage);
            }

            if (skillEffect == RoleSkillEffect.Curse_Demon)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraTenacity, true,
                                     skillLastTime, -0.3f, 0f, RoleBehaviourFxEnum.Pet_Curse);

            // The WuKong stun needs MKBMashStunReady on the caster; the buff is only checked here,
            // not consumed.
            if (skillEffect == RoleSkillEffect.MKBMash_WuKong &&
                buffManager.GetAnExistBuff(RoleBuffEffect.MKBMashStunReady, skillMessage.RoleFrom) != null)
            {
                float stunResist = 0f;
                if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                    stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                     skillLastTime * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
            }

            // Kills outright through DealDirectDie, whatever the target's HP; only RebornReady
            // saves it.
            if (skillEffect == RoleSkillEffect.FireStorm_Prepare)
                this.DealDirectDie(skillMessage.RoleFrom, skillMessage.RoleTo);

            if (skillEffect == RoleSkillEffect.Destruct_Kodor)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.LessHurtBuff, true,
                                     skillLastTime, -0.05f, 0f, RoleBehaviourFxEnum.Pet_LowAmrRes);

            // Below 30% caster HP, the target's LessHurtRatio is raised by 0.5 for this one damage
            // pass and lowered straight after; 1.0 becomes 1.5, half as much damage again. The two
            // changes must stay paired or the target keeps the bonus.
            if (skillEffect == RoleSkillEffect.SoulRend_Leopard)
            {
                if (skillMessage.RoleFrom.RoleData.CurHPRatio <= 0.3f)
                {
                    skillMessage.RoleTo.RoleData.LessHurtRatio += 0.5f;
                    this.ProcessSkillDamage(skillMessage);
                    skillMessage.RoleTo.RoleData.LessHurtRatio -= 0.5f;
                }
                else
                    this.ProcessSkillDamage(skillMessage);
            }

            // OnGettingRoleBuff's Gem_MissFog case adds the value to AttackMissRatio, so 0.4
            // becomes 4000 in IsHitDodged's second roll.
            if (skillEffect == RoleSkillEffect.Gem_Fog)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Gem_MissFog, true,
                                     2f, 0.4f, 0f, RoleBehaviourFxEnum.Gem_Miss);

            if (skillEffect == RoleSkillEffect.Physic_CorruptArrow ||
                skillEffect == RoleSkillEffect.Physic_CorruptArrow_Advanced)
                skillManager.TriggerLowAmr(skillMessage.RoleFrom, skillMessage.RoleTo, 4f, 0.2f,
                                           RoleBehaviourFxEnum.Acher_FSJBuff);

            // A short 0.8 s stun, resisted by jewel 3 like other stuns, then ForceBack relative to
            // the caster.
            if (skillEffect == RoleSkillEffect.PhysicAOE_StormArrow ||
                skillEffect == RoleSkillEffect.PhysicAOE_StormArrow_Advanced ||
                skillEffect == RoleSkillEffect.MagicAOE_ResistFire)
            {
                float stunResist = 0f;
                if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                    stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                     0.8f * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
                skillMessage.RoleTo.ForceBack(skillMessage.RoleFrom, 0.5f, 0.7f);
            }

            // The same resisted 0.8 s stun, then ForceCenter relative to the caster.
            if (skillEffect == RoleSkillEffect.MagicAOE_Whirlpool)
            {
                float stunResist = 0f;
                if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                    stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                     0.8f * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
                skillMessage.RoleTo.ForceCenter(skillMessage.RoleFrom, 0.5f);
            }

            // The caster gets LessHurtBuff 0.5 for 1.5 s, then takes 80% of the skill's own damage
            // through ProcessSkillAntiDamage, which cannot drop it below 3% HP. The message's
            // delay argument is 0, and both of its roles are the caster. The advanced form differs
            // only in the buff value 0.6.
            if (skillEffect == RoleSkillEffect.Physic_DoubleEdgeStrike)
            {
                SkillMessage selfMessage = new SkillMessage(skillMessage.Name, skillMessage.RoleFrom,
                                                            skillMessage.RoleFrom, skillMessage.SkillData, 0f);
                buffManager.AddABuff(skillMessage.RoleFrom, skillMessage.RoleTo, RoleBuffEffect.LessHurtBuff, true,
                                     1.5f, 0.5f, 0f, RoleBehaviourFxEnum.None);
                this.ProcessSkillAntiDamage(selfMessage, 0.8f);
            }

            if (skillEffect == RoleSkillEffect.Physic_DoubleEdgeStrike_Advanced)
            {
                SkillMessage selfMessage = new SkillMessage(skillMessage.Name, skillMessage.RoleFrom,
                                                            skillMessage.RoleFrom, skillMessage.SkillData, 0f);
                buffManager.AddABuff(skillMessage.RoleFrom, skillMessage.RoleTo, RoleBuffEffect.LessHurtBuff, true,
                                     1.5f, 0.6f, 0f, RoleBehaviourFxEnum.None);
                this.ProcessSkillAntiDamage(selfMessage, 0.8f);
            }

            // The ExtraCritValue case adds 0.8 to CritValueRatio, which multiplies Crit in
            // GetCritChance.
            if (skillEffect == RoleSkillEffect.Wave_Whale)
                buffManager.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true,
                                     skillLastTime, 0.8f, 0f, RoleBehaviourFxEnum.Pet_WaveBless);

            // With a negative value the ExtraDodgeValue case subtracts, so −0.4 lowers
            // DodgeValueRatio by 0.4 while the buff lasts.
            if (skillEffect == RoleSkillEffect.ThrowKnife_Ninja)
                buffManager.AddABuff(skillMessage.RoleFrom, skillMessage.RoleTo, RoleBuffEffect.ExtraDodgeValue, true,
                                     skillLastTime, -0.4f, 0f, RoleBehaviourFxEnum.None);

            if (skillEffect == RoleSkillEffect.Magic_ThunderRage)
                skillMessage.RoleTo.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Thunder, 0f);

            if (skillEffect == RoleSkillEffect.Shock_Griffin)
            {
                // Range(0, 20) yields 0..19, so roll < 1 is a 5% chance. The caster must also pass
                // CanTriggerStun, and TriggerStun is then called on the caster.
                int roll = UnityEngine.Random.Range(0, 20);
                if (roll < 1 && skillMessage.RoleFrom.CanTriggerStun())
                {
                    float stunResist = 0f;
                    if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                        stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                    buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                         skillLastTime * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
                    skillMessage.RoleFrom.TriggerStun();
                }
            }

            if (skillEffect == RoleSkillEffect.Light_Horse)
                skillManager.TriggerLowAmr(skillMessage.RoleFrom, skillMessage.RoleTo, skillLastTime, 0.15f,
                                           RoleBehaviourFxEnum.Pet_LowAmrRes);

            // The burn value is 7% of base Attack for 3 s, so Attack 500 gives 35.
            if (skillEffect == RoleSkillEffect.FireBreath_Dragon)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Burned, true, 3f,
                                     skillMessage.RoleFrom.RoleData.Mydata.Attack * 0.07f, 0f,
                                     RoleBehaviourFxEnum.Pet_Burn);

            // The poison value is base Attack × SkillValue, for a fixed 2 s.
            if (skillEffect == RoleSkillEffect.PoisonSpore_MushRoom)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.MushroomPoison, true,
                                     2f,
                                     skillMessage.RoleFrom.RoleData.Mydata.Attack *
                                     skillMessage.SkillData.SkillBaseData.SkillValue, 0f,
                                     RoleBehaviourFxEnum.Pet_Poison);

            // Both advanced defensive skills burn for 8% of base Attack over SkillLastTime.
            if (skillEffect == RoleSkillEffect.EnhanceDefense_WarShout_Advanced)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Burned, true,
                                     skillLastTime, skillMessage.RoleFrom.RoleData.Mydata.Attack * 0.08f, 0f,
                                     RoleBehaviourFxEnum.Pet_Burn);

            if (skillEffect == RoleSkillEffect.EnhanceDefense_MagicShield_Advanced)
                buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Burned, true,
                                     skillLastTime, skillMessage.RoleFrom.RoleData.Mydata.Attack * 0.08f, 0f,
                                     RoleBehaviourFxEnum.Pet_Burn);

            // World boss skills deal a fraction of the target's CurMaxHp through DealDirectHurt,
            // so armour, resistance, crit and LessHurtRatio are skipped and only the Skill ratios
            // apply. Example: CurMaxHp 5000 and SkillValue 0.1 deal 500 before the ratios.
            if (skillEffect == RoleSkillEffect.WorldBossHellFire || skillEffect == RoleSkillEffect.WorldBossBlizzard ||
                skillEffect == RoleSkillEffect.WorldBossThunder)
            {
                RoleDamageData bossDamage = new RoleDamageData();
                bossDamage.DamageValue = skillMessage.RoleTo.RoleData.CurMaxHp *
                                         skillMessage.SkillData.SkillBaseData.SkillValue;
                bossDamage.DamageType = DamageType.MagicDamage;
                bossDamage.DamageSource = skillMessage.RoleFrom;
                this.DealDirectHurt(bossDamage, skillMessage.RoleTo);
                if (skillEffect == RoleSkillEffect.WorldBossBlizzard)
                    skillManager.TriggerSlowAttack(skillMessage.RoleFrom, skillMessage.RoleTo, 4f, 0.3f);
                if (skillEffect == RoleSkillEffect.WorldBossThunder)
                {
                    // roll <= 50 accepts 51 of 100 values, a 51% stun chance.
                    int roll = UnityEngine.Random.Range(0, 100);
                    if (roll <= 50)
                    {
                        float stunResist = 0f;
                        if (buffManager.GetAJewelInfo(3, skillMessage.RoleTo) != null)
                            stunResist = buffManager.GetAJewelInfo(3, skillMessage.RoleTo).FinalValue;
                        buffManager.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Stuned, true,
                                             skillLastTime * (1f - stunResist), 0f, 0f, RoleBehaviourFxEnum.Stuned);
                    }
                }
            }
        }

        /// <summary>
        /// Self-targeted skills go straight to the skill manager and bypass the damage code in this
        /// class.
        /// </summary>
        public void ProcessSkillSelf(SkillMessage skillMessage)
        {
            Singleton<RoleSkillAndTalentManager>.Instance.ProcessSkillEffect(skillMessage);
        }

        /// <summary>
        /// Applies a buff by adding its value to the RoleData ratios that the damage, heal and
        /// dodge formulas read. OnLosingRoleBuff undoes each case, so BuffValue and
        /// SecondaryBuffValue must not change while the buff is active. Effects with no case here,
        /// such as Stuned, Burned or PowerMiss, change no ratio in this method.
        /// </summary>
        public void OnGettingRoleBuff(RoleBuffData buffData)
        {
            RoleCpt belongedRole = buffData.BelongedRole;
            RoleCpt sourceRole = buffData.SourceRole;
            switch (buffData.BuffEffect)
            {
                case RoleBuffEffect.ExtraAttackSpeed:
                    belongedRole.RoleData.AttackSpeedRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAttackDamage:
                    belongedRole.RoleData.PhysicAttackRatio += buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraArmourAndMagicRes:
                    belongedRole.RoleData.ArmourRatio += buffData.BuffValue;
                    belongedRole.RoleData.MagicResRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritValue:
                    belongedRole.RoleData.CritValueRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraDodgeValue:
                    belongedRole.RoleData.DodgeValueRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.DamageCounter:
                    belongedRole.RoleData.DamageCounterRatio += buffData.BuffValue;
                    break;
                // Trades one resistance for the other: armour ratio rises by 3v and magic
                // resistance ratio falls by 2v, so v 0.1 gives +0.3 and −0.2.
                case RoleBuffEffect.MagicResToAmr:
                    belongedRole.RoleData.ArmourRatio += buffData.BuffValue * 3f;
                    belongedRole.RoleData.MagicResRatio -= buffData.BuffValue * 2f;
                    break;
                case RoleBuffEffect.AmrToMagicRes:
                    belongedRole.RoleData.MagicResRatio += buffData.BuffValue * 3f;
                    belongedRole.RoleData.ArmourRatio -= buffData.BuffValue * 2f;
                    break;
                case RoleBuffEffect.HitAoe:
                    belongedRole.RoleData.AttackAOERatio += buffData.BuffValue;
                    break;
                // Scaled by SecondaryBuffValue, which must hold the same value when the buff is
                // removed.
                case RoleBuffEffect.RageSpeed:
                    belongedRole.RoleData.AttackSpeedRatio += buffData.BuffValue * buffData.SecondaryBuffValue;
                    break;
                case RoleBuffEffect.Gem_ExtraAtk:
                    belongedRole.RoleData.PhysicAttackRatio += buffData.BuffValue * buffData.SecondaryBuffValue;
                    belongedRole.RoleData.MagicAttackRatio += buffData.BuffValue * buffData.SecondaryBuffValue;
                    break;
                // Multiplies CDRatio of each skill in the list at this moment by (1 − v), so 0.2
                // turns 1.0 into 0.8. The explicit enumerator with try/finally behaves like a
                // foreach, and the break leaves the switch after the finally runs.
                case RoleBuffEffect.CDReduce:
                {
                    List<RoleSkillData>.Enumerator enumerator = belongedRole.RoleData.Skills.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            RoleSkillData current = enumerator.Current;
                            current.CDRatio *= 1f - buffData.BuffValue;
                        }

                        break;
                    }
                    finally
                    {
                        ((IDisposable) enumerator).Dispose();
                    }
                }

                // Subtracts, so a positive BuffValue slows attacks; Ooze_Snail uses 0.15.
                case RoleBuffEffect.SlowAttack:
                    belongedRole.RoleData.AttackSpeedRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.Leech:
                    belongedRole.RoleData.DamageLeechRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.PVPExtraHP:
                    belongedRole.RoleData.CurMaxHPRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.FastFightBuff:
                    belongedRole.RoleData.PhysicAttackRatio += buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio += buffData.BuffValue;
                    break;
                // Lowers the incoming-damage multiplier, so 0.5 turns 1.0 into 0.5. Basic and
                // skill damage read it; DealDirectHurt does not. A negative value such as
                // Destruct_Kodor's −0.05 raises it instead.
                case RoleBuffEffect.LessHurtBuff:
                    belongedRole.RoleData.LessHurtRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAtkDamage:
                    belongedRole.RoleData.AtkDamageRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraSkillDamage:
                    belongedRole.RoleData.SkillDamageRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.LessAtkHurt:
                    belongedRole.RoleData.AtkHurtRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.LessSkillHurt:
                    belongedRole.RoleData.SkillHurtRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritDamage:
                    belongedRole.RoleData.CritEffectRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraTenacity:
                    belongedRole.RoleData.TenacityValueRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMaxHP:
                    belongedRole.RoleData.CurMaxHPRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritChance:
                    belongedRole.RoleData.ExtraCritChance += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraHit:
                    belongedRole.RoleData.HitValueRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.GuildTechDMG:
                    belongedRole.RoleData.PhysicAttackRatio += buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.GuildTechHP:
                    belongedRole.RoleData.CurMaxHPRatio += buffData.BuffValue;
                    break;
                // Adds on top of the per-mode scale the factories wrote, and ProcessSkillHeal
                // reads the same ratio.
                case RoleBuffEffect.GuildExtraDMG:
                    belongedRole.RoleData.GameModeAttackRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.Gem_MissFog:
                    belongedRole.RoleData.AttackMissRatio += buffData.BuffValue;
                    break;
            }
        }

        /// <summary>
        /// Reverses OnGettingRoleBuff case by case. Only DamageCounter, HitAoe and Leech also floor
        /// their ratio at 0; the other ratios are not floored.
        /// </summary>
        public void OnLosingRoleBuff(RoleBuffData buffData)
        {
            RoleCpt belongedRole = buffData.BelongedRole;
            RoleCpt sourceRole = buffData.SourceRole;
            switch (buffData.BuffEffect)
            {
                case RoleBuffEffect.ExtraAttackSpeed:
                    belongedRole.RoleData.AttackSpeedRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAttackDamage:
                    belongedRole.RoleData.PhysicAttackRatio -= buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraArmourAndMagicRes:
                    belongedRole.RoleData.ArmourRatio -= buffData.BuffValue;
                    belongedRole.RoleData.MagicResRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritValue:
                    belongedRole.RoleData.CritValueRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraDodgeValue:
                    belongedRole.RoleData.DodgeValueRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.DamageCounter:
                    belongedRole.RoleData.DamageCounterRatio -= buffData.BuffValue;
                    // The floor matters because ProcessHitDamageCounter treats any non-zero ratio
                    // as active, so a leftover below zero would pass its test.
                    bool flag = belongedRole.RoleData.DamageCounterRatio < 0f;
                    if (flag)
                    {
                        belongedRole.RoleData.DamageCounterRatio = 0f;
                    }

                    break;
                case RoleBuffEffect.MagicResToAmr:
                    belongedRole.RoleData.ArmourRatio -= buffData.BuffValue * 3f;
                    belongedRole.RoleData.MagicResRatio += buffData.BuffValue * 2f;
                    break;
                case RoleBuffEffect.AmrToMagicRes:
                    belongedRole.RoleData.MagicResRatio -= buffData.BuffValue * 3f;
                    belongedRole.RoleData.ArmourRatio += buffData.BuffValue * 2f;
                    break;
                case RoleBuffEffect.HitAoe:
                    belongedRole.RoleData.AttackAOERatio -= buffData.BuffValue;
                    // AttackAOERatio sets the size of the splash in ProcessHitAOEDamage, so it is
                    // kept from going below zero.
                    bool flag2 = belongedRole.RoleData.AttackAOERatio < 0f;
                    if (flag2)
                    {
                        belongedRole.RoleData.AttackAOERatio = 0f;
                    }

                    break;
                case RoleBuffEffect.RageSpeed:
                    belongedRole.RoleData.AttackSpeedRatio -= buffData.BuffValue * buffData.SecondaryBuffValue;
                    break;
                case RoleBuffEffect.Gem_ExtraAtk:
                    belongedRole.RoleData.PhysicAttackRatio -= buffData.BuffValue * buffData.SecondaryBuffValue;
                    belongedRole.RoleData.MagicAttackRatio -= buffData.BuffValue * buffData.SecondaryBuffValue;
                    break;
                // Divides by (1 − v) to undo the gain, so 0.8 / 0.8 returns 1.0. It restores the
                // earlier value only for skills that were in the list when the buff was gained,
                // and only with the same v.
                case RoleBuffEffect.CDReduce:
                {
                    List<RoleSkillData>.Enumerator enumerator = belongedRole.RoleData.Skills.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            RoleSkillData current = enumerator.Current;
                            current.CDRatio /= (1f - buffData.BuffValue);
                        }
                    }
                    finally
                    {
                        ((IDisposable) enumerator).Dispose();
                    }

                    break;
                }
                case RoleBuffEffect.SlowAttack:
                    belongedRole.RoleData.AttackSpeedRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.Leech:
                    belongedRole.RoleData.DamageLeechRatio -= buffData.BuffValue;
                    // Floored to match ProcessHitLeech's non-zero test.
                    bool flag3 = belongedRole.RoleData.DamageLeechRatio < 0f;
                    if (flag3)
                    {
                        belongedRole.RoleData.DamageLeechRatio = 0f;
                    }

                    break;
                case RoleBuffEffect.PVPExtraHP:
                    belongedRole.RoleData.CurMaxHPRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.FastFightBuff:
                    belongedRole.RoleData.PhysicAttackRatio -= buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.LessHurtBuff:
                    belongedRole.RoleData.LessHurtRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAtkDamage:
                    belongedRole.RoleData.AtkDamageRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraSkillDamage:
                    belongedRole.RoleData.SkillDamageRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.LessAtkHurt:
                    belongedRole.RoleData.AtkHurtRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.LessSkillHurt:
                    belongedRole.RoleData.SkillHurtRatio += buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritDamage:
                    belongedRole.RoleData.CritEffectRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraTenacity:
                    belongedRole.RoleData.TenacityValueRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMaxHP:
                    belongedRole.RoleData.CurMaxHPRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraCritChance:
                    belongedRole.RoleData.ExtraCritChance -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.ExtraHit:
                    belongedRole.RoleData.HitValueRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.GuildTechDMG:
                    belongedRole.RoleData.PhysicAttackRatio -= buffData.BuffValue;
                    belongedRole.RoleData.MagicAttackRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.GuildTechHP:
                    belongedRole.RoleData.CurMaxHPRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.GuildExtraDMG:
                    belongedRole.RoleData.GameModeAttackRatio -= buffData.BuffValue;
                    break;
                case RoleBuffEffect.Gem_MissFog:
                    belongedRole.RoleData.AttackMissRatio -= buffData.BuffValue;
                    break;
            }
        }

        /// <summary>
        /// Applies an aura to one target. Each Extra/Reduce or Extra/Lower pair moves the same
        /// ratio in opposite directions, and OnLosingTeamBuff reverses every case without floors.
        /// </summary>
        public void OnGettingTeamBuff(RoleTeamBuffData teamBuff, RoleCpt target)
        {
            switch (teamBuff.BuffEffect)
            {
                case RoleBuffEffect.ExtraAmrAura:
                    target.RoleData.ArmourRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ReduceAmrAura:
                    target.RoleData.ArmourRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraPhysicAttackAura:
                    target.RoleData.PhysicAttackRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerPhysicAttackAura:
                    target.RoleData.PhysicAttackRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMagicResAura:
                    target.RoleData.MagicResRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ReduceMagicResAura:
                    target.RoleData.MagicResRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMagicAttackAura:
                    target.RoleData.MagicAttackRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerMagicAttackAura:
                    target.RoleData.MagicAttackRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAttackSpeedAura:
                    target.RoleData.AttackSpeedRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerAttackSpeedAura:
                    target.RoleData.AttackSpeedRatio -= teamBuff.BuffValue;
                    break;
                // Feeds the same DamageLeechRatio as the Leech buff, but removing the aura has no
                // floor at 0.
                case RoleBuffEffect.LeechAura:
                    target.RoleData.DamageLeechRatio += teamBuff.BuffValue;
                    break;
            }
        }

        /// <summary>
        /// Mirror of OnGettingTeamBuff; it must receive the same teamBuff value and target to
        /// restore the earlier ratios.
        /// </summary>
        public void OnLosingTeamBuff(RoleTeamBuffData teamBuff, RoleCpt target)
        {
            switch (teamBuff.BuffEffect)
            {
                case RoleBuffEffect.ExtraAmrAura:
                    target.RoleData.ArmourRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ReduceAmrAura:
                    target.RoleData.ArmourRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraPhysicAttackAura:
                    target.RoleData.PhysicAttackRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerPhysicAttackAura:
                    target.RoleData.PhysicAttackRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMagicResAura:
                    target.RoleData.MagicResRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ReduceMagicResAura:
                    target.RoleData.MagicResRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraMagicAttackAura:
                    target.RoleData.MagicAttackRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerMagicAttackAura:
                    target.RoleData.MagicAttackRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.ExtraAttackSpeedAura:
                    target.RoleData.AttackSpeedRatio -= teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LowerAttackSpeedAura:
                    target.RoleData.AttackSpeedRatio += teamBuff.BuffValue;
                    break;
                case RoleBuffEffect.LeechAura:
                    target.RoleData.DamageLeechRatio -= teamBuff.BuffValue;
                    break;
            }
        }
    }
}
