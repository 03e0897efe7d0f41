/*
 * Turns skill, passive, talent and pet effects into calls on the RoleBuffManager singleton,
 * summons extra monsters, and manages skill cooldowns for roles in a fight. ProcessSkillEffect,
 * GetPassiveSkillEffect, GetTalentEffect and GetPetPassiveEffect each switch on an effect enum and
 * pass fixed or data-driven numbers to AddABuff or AddATeamBuff. LoseTalentEffect and
 * LosePetPassiveEffect undo the talent and pet cases by looking up the matching buff and removing
 * it. The summon methods build lists of RoleData whose ratios depend on the StageShell stage type
 * and dungeon-boss flag, then hand each list to the summoning role in one call. The class has no
 * fields of its own; all the state it reads or changes lives in other singletons such as
 * RoleBuffManager, StageShell, UniData and RoleManager.
 */
using System;
using System.Collections.Generic;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.DataInterface;
using IxdeZo.Fight;
using IxdeZo.Role;
using IxdeZo.Skill;
using IxdeZo.Stage;
using IxdeZo.Utils;
using UnityEngine;

/// <summary>
/// Has no fields, so every method works only on its arguments and on other singletons; callers
/// reach it through Singleton&lt;RoleSkillAndTalentManager&gt;.Instance.
/// </summary>
public class RoleSkillAndTalentManager : Singleton<RoleSkillAndTalentManager>
{
	public RoleSkillAndTalentManager() : base()
	{
	}

	/// <summary>
	/// Applies the side effect of one active skill cast. Most cases add a single timed buff on
	/// RoleTo, credited to RoleFrom, with duration SkillLastTime and strength SkillValue taken from
	/// the skill's base data. Some cases target the caster instead, use fixed numbers, heal,
	/// summon, change cooldowns or only raise an event. An effect with no case here falls through
	/// the switch and nothing happens.
	/// </summary>
	public void ProcessSkillEffect(SkillMessage skillMessage)
	{
		// Reads skillMessage.SkillData.SkillBaseData with no null checks, so the message, its
		// SkillData and its SkillBaseData must all be set. There is no default case.
		switch (skillMessage.SkillData.SkillBaseData.SkillEffect)
		{
			// Example: with SkillLastTime 8 and SkillValue 0.3, RoleTo gets an ExtraAttackSpeed
			// buff of value 0.3 that lasts 8. For every plain buff in this switch the seventh
			// argument is 0.
			case RoleSkillEffect.FasterAttack_RagePower:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackSpeed, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackSpeed_KBZT);
				break;
			// Passes the same buff effect, arguments and fx as the basic case, so the two differ
			// only through the numbers stored in their SkillBaseData.
			case RoleSkillEffect.FasterAttack_RagePower_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackSpeed, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackSpeed_KBZT);
				break;
			// GodPower and RageFire both raise ExtraAttackDamage. Only the fx id tells them apart,
			// and each advanced case repeats its basic case exactly.
			case RoleSkillEffect.HigherDamage_GodPower:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackDamage, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackDamage_SZLL);
				break;
			case RoleSkillEffect.HigherDamage_GodPower_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackDamage, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackDamage_SZLL);
				break;
			case RoleSkillEffect.HigherDamage_RageFire:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackDamage, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackDamage_ZDNH);
				break;
			case RoleSkillEffect.HigherDamage_RageFire_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackDamage, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAttackDamage_ZDNH);
				break;
			// AccurateShoot and ArcaneMaster both raise ExtraCritValue and differ only in the fx
			// id.
			case RoleSkillEffect.HigherCrit_AccurateShoot:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraCrit_JZDJ);
				break;
			case RoleSkillEffect.HigherCrit_AccurateShoot_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraCrit_JZDJ);
				break;
			case RoleSkillEffect.HigherCrit_ArcaneMaster:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraCrit_ASDS);
				break;
			case RoleSkillEffect.HigherCrit_ArcaneMaster_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraCrit_ASDS);
				break;
			// WarShout and MagicShield both add ExtraArmourAndMagicRes. Unlike the cases above,
			// their advanced forms pass their own _Advanced fx ids.
			case RoleSkillEffect.EnhanceDefense_WarShout:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAmrMagRes_ZH);
				break;
			case RoleSkillEffect.EnhanceDefense_WarShout_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAmrMagRes_ZH_Advanced);
				break;
			case RoleSkillEffect.EnhanceDefense_MagicShield:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAmrMagRes_MFD);
				break;
			case RoleSkillEffect.EnhanceDefense_MagicShield_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraAmrMagRes_MFD_Advanced);
				break;
			// WindWalk follows the WarShout pattern: the same ExtraDodgeValue buff, with a
			// separate fx for the advanced form.
			case RoleSkillEffect.ExtraDodge_WindWalk:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraDodgeValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraDodge_JFB);
				break;
			case RoleSkillEffect.ExtraDodge_WindWalk_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraDodgeValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.ExtraDodge_JFB_Advanced);
				break;
			// This is the only buff in the switch that fills the seventh argument, passing
			// SkillFixDamage next to SkillValue, so a heal-over-time carries both a ratio and a
			// fixed amount.
			case RoleSkillEffect.HealOverTime_EternalFire:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.HealOverTime, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, skillMessage.SkillData.SkillBaseData.SkillFixDamage, RoleBehaviourFxEnum.HealOverTime_YHZH);
				break;
			case RoleSkillEffect.HealOverTime_EternalFire_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.HealOverTime, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, skillMessage.SkillData.SkillBaseData.SkillFixDamage, RoleBehaviourFxEnum.HealOverTime_YHZH);
				// The advanced form adds a second, independent buff on the same target:
				// ExtraCritValue with a fixed 0.35 instead of SkillValue, the same SkillLastTime
				// and no fx. The int literal 0 converts implicitly to the float parameter.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, 0.35f, 0, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.EarthShake_ChannelAOE:
				// Adds no buff. It only sends "NoteChannelAOE" on the "Stage" channel through
				// MessageManager, so the visible result depends on whoever listens for that event.
				Singleton<MessageManager>.Instance.CastEvent("Stage", "NoteChannelAOE");
				break;
			case RoleSkillEffect.MurlocSummon:
				// Always summons six, placed around the caster RoleFrom rather than the target.
				// SkillValue and SkillLastTime play no part here.
				this.TriggerMurlocSummon(6, skillMessage.RoleFrom);
				break;
			case RoleSkillEffect.DamageCounter:
				// The monster effects from here to Monster_Regeneration follow the usual pattern:
				// a timed buff on RoleTo with duration and value from the data and a Monster_ fx
				// id.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.DamageCounter, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_DamageCounter);
				break;
			case RoleSkillEffect.Leech:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.Leech, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_Leech);
				break;
			case RoleSkillEffect.Mash_ChanceToStun:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ChanceToStun, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_ChanceToStun);
				break;
			// Enrage, WarShout and Accurate reuse the hero buff effects ExtraAttackSpeed,
			// ExtraArmourAndMagicRes and ExtraCritValue. Only their fx ids differ from the hero
			// skills.
			case RoleSkillEffect.Monster_Enrage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraAttackSpeed, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_Enrage);
				break;
			case RoleSkillEffect.Monster_WarShout:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_WarShout);
				break;
			case RoleSkillEffect.Monster_Accurate:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.ExtraCritValue, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_Accurate);
				break;
			case RoleSkillEffect.Monster_SlowAttack:
				break;
			case RoleSkillEffect.Monster_Regeneration:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleTo, skillMessage.RoleFrom, RoleBuffEffect.HealOverTime, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.Monster_Regeneration);
				break;
			case RoleSkillEffect.FireStorm_ChannelAOE:
				break;
			// Unlike most cases, ThunderRage passes RoleFrom as both target and source, so the
			// caster buffs itself. The value is a fixed 0.2, and only the duration comes from the
			// data.
			case RoleSkillEffect.Magic_ThunderRage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, 0.2f, 0f, RoleBehaviourFxEnum.Knight_ThunderRage);
				break;
			case RoleSkillEffect.Magic_ThunderRage_Advanced:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.ExtraArmourAndMagicRes, true, skillMessage.SkillData.SkillBaseData.SkillLastTime, 0.2f, 0f, RoleBehaviourFxEnum.Knight_ThunderRage);
				break;
			// Heals through RoleDataManager by a fixed fraction: 0.1 here and 0.13 in the advanced
			// case. What that fraction is taken of is decided inside ProcessSkillHealByPercent.
			case RoleSkillEffect.MagicAOE_PunishLight:
				MonoSingleton<RoleDataManager>.Instance.ProcessSkillHealByPercent(skillMessage, 0.1f);
				break;
			case RoleSkillEffect.MagicAOE_PunishLight_Advanced:
				MonoSingleton<RoleDataManager>.Instance.ProcessSkillHealByPercent(skillMessage, 0.13f);
				break;
			// Heals by the skill data through ProcessSkillHeal, then plays Pet_Heal on the
			// caster's fx component.
			case RoleSkillEffect.Heal_Fox:
				MonoSingleton<RoleDataManager>.Instance.ProcessSkillHeal(skillMessage);
				skillMessage.RoleFrom.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Pet_Heal);
				break;
			// Cuts the remaining cooldown of one of the caster's skills, chosen at random, by
			// SkillValue.
			case RoleSkillEffect.PureMind_Rabbit:
				{
					RoleData roleData = skillMessage.RoleFrom.RoleData;
					// Only skills still cooling down go into the candidate list, so the random
					// pick never lands on a skill that is already ready.
					List<RoleSkillData> list = new List<RoleSkillData>();
					foreach (RoleSkillData current in roleData.Skills)
					{
						if (current.SkillCDRemain > 0f)
						{
							list.Add(current);
						}
					}
					// If no skill is cooling down, no cooldown changes. The Pet_ReduceCD fx below
					// still plays.
					if (list.Count > 0)
					{
						// Random.Range with int arguments leaves out the upper bound. With 3
						// candidates the index is 0, 1 or 2, each equally likely.
						int index = UnityEngine.Random.Range(0, list.Count);
						// Example: a remaining cooldown of 4 and a SkillValue of 6 give -2, which
						// the next check clamps to 0. A cooldown never goes negative.
						list[index].SkillCDRemain -= skillMessage.SkillData.SkillBaseData.SkillValue;
						if (list[index].SkillCDRemain < 0f)
						{
							list[index].SkillCDRemain = 0f;
						}
					}
					// Plays whether or not a cooldown was reduced.
					skillMessage.RoleFrom.RoleFxCpt.TriggerEffect(RoleBehaviourFxEnum.Pet_ReduceCD);
					break;
				}
			case RoleSkillEffect.Blink_Reporter:
				// Here SkillValue fills the duration slot and the value slot is 0. BlinkReady is
				// put on the caster for SkillValue seconds.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.BlinkReady, true, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Reborn_Frog:
				// The duration is fixed at 45, whatever the data says. SkillValue is the LastFight
				// buff's value, and the caster is both target and source.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.LastFight, true, 45f, skillMessage.SkillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			// Random.Range(0, 100) with ints gives 0 to 99. num <= 20 is true for 21 of those 100
			// values, so MKBMashStunReady lasting 1.5 is added about 21% of the time.
			case RoleSkillEffect.MKBMash_WuKong:
				{
					int num = 0;
					num = UnityEngine.Random.Range(0, 100);
					if (num <= 20)
					{
						MonoSingleton<RoleBuffManager>.Instance.AddABuff(skillMessage.RoleFrom, skillMessage.RoleFrom, RoleBuffEffect.MKBMashStunReady, true, 1.5f, 0f, 0f, RoleBehaviourFxEnum.None);
					}
					break;
				}
			case RoleSkillEffect.PhysicAOE_Charge:
				// Calls ForceFoward on the caster, passing the caster again as the first argument,
				// with the fixed numbers 0.5 and 1.2. How those numbers are used is up to
				// ForceFoward.
				skillMessage.RoleFrom.ForceFoward(skillMessage.RoleFrom, 0.5f, 1.2f);
				break;
		}
	}

	/// <summary>
	/// Applies a passive skill to owner as a buff that owner both carries and sources. Every case
	/// passes false and a duration of 0, except Monster_LastFight. There is no method in this class
	/// that removes these buffs.
	/// </summary>
	public void GetPassiveSkillEffect(RoleSkillData skillData, RoleCpt owner)
	{
		switch (skillData.SkillBaseData.SkillEffect)
		{
			case RoleSkillEffect.Reborn:
				// RebornReady stores SkillValue as its value.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.RebornReady, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.SpiderBrood:
				// BroodReady gets a fixed value of 10. The skill data is not read in this case.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.BroodReady, false, 0f, 10f, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.StoneGolemSummon:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.GolemReady, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Monster_LastFight:
				// Differs from every other case here: the buff is timed, with a fixed duration of
				// 3600, and SkillLastTime goes into the value slot instead of SkillValue.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.LastFight, true, 3600f, skillData.SkillBaseData.SkillLastTime, 0f, RoleBehaviourFxEnum.None);
				break;
			// The Pet_ cases here put the buff on owner itself. GetPetPassiveEffect maps the same
			// effects onto pet.TargetRoleCpt, with the pet as source.
			case RoleSkillEffect.Pet_ExtraAtkDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraAtkDamage, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_LessAtkHurt:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.LessAtkHurt, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraSkillDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraSkillDamage, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_LessSkillHurt:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.LessSkillHurt, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraMaxHP:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraMaxHP, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraCritDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraCritDamage, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			// Pet_ExtraArmor and Pet_ExtraMagicRes both add ExtraArmourAndMagicRes, so each raises
			// the same combined buff by SkillValue.
			case RoleSkillEffect.Pet_ExtraArmor:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraArmourAndMagicRes, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraMagicRes:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraArmourAndMagicRes, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraCritChance:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraCritChance, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraTenacity:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraTenacity, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraDodge:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraDodgeValue, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraHit:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(owner, owner, RoleBuffEffect.ExtraHit, false, 0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
		}
	}

	/// <summary>
	/// Applies one talent to thisRole. It is either a permanent self-buff (flag false, duration 0,
	/// value GeniusValue) or a team-wide aura added through AddATeamBuff. LoseTalentEffect undoes
	/// these cases and must keep the same team choice and conditions.
	/// </summary>
	public void GetTalentEffect(IGeniusData thisTalent, RoleCpt thisRole)
	{
		// The defaults assume a player-side role: role_teamname is its own team and role_teamname2
		// the opposing one.
		RoleTeamName role_teamname = RoleTeamName.PlayerTeam;
		RoleTeamName role_teamname2 = RoleTeamName.EnemyTeam;
		GeniusType geniusType = thisTalent.GeniusType;
		// A RoleType of 0 keeps the player-side defaults, and any other value swaps them. Example:
		// RoleType 1 gives role_teamname = EnemyTeam and role_teamname2 = PlayerTeam, so its auras
		// buff the enemy side and weaken the players.
		if (thisRole.RoleBehaviorData.RoleType != 0)
		{
			role_teamname = RoleTeamName.EnemyTeam;
			role_teamname2 = RoleTeamName.PlayerTeam;
		}
		switch (geniusType)
		{
			// Applied only when the role's damage type matches. A physical-damage role with
			// MagicAttackStrengthen gets no buff, and the opposite holds for
			// PhysicalAttackStrengthen.
			case GeniusType.MagicAttackStrengthen:
				if (thisRole.RoleData.Mydata.DamageType == DamageType.MagicDamage)
				{
					MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ExtraAttackDamage, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				}
				break;
			case GeniusType.PhysicalAttackStrengthen:
				if (thisRole.RoleData.Mydata.DamageType == DamageType.PhysicalDamage)
				{
					MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ExtraAttackDamage, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				}
				break;
			// From Spine to DespairFight, each talent adds one permanent self-buff on thisRole
			// whose value is GeniusValue.
			case GeniusType.Spine:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.DamageCounter, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.MagicGuardConvert:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.MagicResToAmr, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.PhysicalDefenceConvert:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.AmrToMagicRes, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.CleavingAttack:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.HitAoe, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.Cruelty:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ExtraDamageToLowHP, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.AttackFirst:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ExtraDamageToHighHP, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			// CriticalBeat reuses the ChanceToStun effect that the monster skill Mash_ChanceToStun
			// adds as a timed buff. Here it is permanent.
			case GeniusType.CriticalBeat:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ChanceToStun, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.Fanaticism:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.RageCast, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.Proficient:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.CDReduce, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.GodBlessField:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.HealWhenHitted, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.DespairFight:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(thisRole, thisRole, RoleBuffEffect.ExtraDMGWhenLowHP, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case GeniusType.MasterCollect:
				break;
			case GeniusType.Plunder:
				break;
			// Auras go to a whole team, with thisRole recorded as source. Helpful auras go on
			// role_teamname (the role's own side) and harmful ones on role_teamname2 (the opposing
			// side). The two kinds alternate through the rest of the switch.
			case GeniusType.DevotionAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.ExtraAmrAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.Exp);
				break;
			case GeniusType.FesteringAura:
				// FesteringAura is the harmful partner of DevotionAura: ReduceAmrAura on the
				// opposing team.
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname2, thisRole, RoleBuffEffect.ReduceAmrAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.Box);
				break;
			case GeniusType.CommandAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.ExtraPhysicAttackAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.EatCoin);
				break;
			case GeniusType.ElfAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname2, thisRole, RoleBuffEffect.LowerPhysicAttackAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.EatExp);
				break;
			case GeniusType.MagicForceField:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.ExtraMagicResAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.EatBox);
				break;
			case GeniusType.FailureForceField:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname2, thisRole, RoleBuffEffect.ReduceMagicResAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.Teleport_Go);
				break;
			case GeniusType.ArcaneForceField:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.ExtraMagicAttackAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.Teleport_Reach);
				break;
			case GeniusType.WeakForceField:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname2, thisRole, RoleBuffEffect.LowerMagicAttackAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.LowerMagicAttackAura);
				break;
			case GeniusType.EvilAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.ExtraAttackSpeedAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.ExtraAttackSpeedAura);
				break;
			case GeniusType.DegenAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname2, thisRole, RoleBuffEffect.LowerAttackSpeedAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.LowerAttackSpeedAura);
				break;
			case GeniusType.VampiricAura:
				MonoSingleton<RoleBuffManager>.Instance.AddATeamBuff(role_teamname, thisRole, RoleBuffEffect.LeechAura, false, 0f, thisTalent.GeniusValue, 0f, RoleBehaviourFxEnum.LeechAura);
				break;
		}
	}

	/// <summary>
	/// Undoes every talent in the role's MyGeniusList by calling LoseTalentEffect for each one. An
	/// empty list removes nothing.
	/// </summary>
	public void ClearTalentEffect(RoleCpt role)
	{
		foreach (IGeniusData current in role.RoleData.Mydata.MyGeniusList)
		{
			this.LoseTalentEffect(current, role);
		}
	}

	/// <summary>
	/// Mirrors GetTalentEffect case by case. Each case looks the buff up first and removes it only
	/// if it was found, so a missing buff or a repeated call does nothing. The lookup is given only
	/// the effect and the role or team, not the talent, so it removes whichever matching buff the
	/// buff manager returns.
	/// </summary>
	public void LoseTalentEffect(IGeniusData thisTalent, RoleCpt thisRole)
	{
		GeniusType geniusType = thisTalent.GeniusType;
		// Must give the same team assignment as GetTalentEffect. Otherwise an aura would be looked
		// up on the wrong team and stay in place.
		RoleTeamName role_teamname = RoleTeamName.PlayerTeam;
		RoleTeamName role_teamname2 = RoleTeamName.EnemyTeam;
		if (thisRole.RoleBehaviorData.RoleType != 0)
		{
			role_teamname2 = RoleTeamName.PlayerTeam;
			role_teamname = RoleTeamName.EnemyTeam;
		}
		switch (geniusType)
		{
			// Repeats the damage-type condition from GetTalentEffect. If the role's damage type
			// has changed since the talent was applied, nothing is removed.
			case GeniusType.MagicAttackStrengthen:
				// GetAnExistBuff is called twice: once to check for null, and once more to get the
				// buff that is passed to LoseABuff. The same pattern runs through the rest of the
				// method.
				if (thisRole.RoleData.Mydata.DamageType == DamageType.MagicDamage && MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraAttackDamage, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraAttackDamage, thisRole));
				}
				break;
			case GeniusType.PhysicalAttackStrengthen:
				if (thisRole.RoleData.Mydata.DamageType == DamageType.PhysicalDamage && MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraAttackDamage, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraAttackDamage, thisRole));
				}
				break;
			case GeniusType.Spine:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.DamageCounter, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.DamageCounter, thisRole));
				}
				break;
			case GeniusType.MagicGuardConvert:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.MagicResToAmr, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.MagicResToAmr, thisRole));
				}
				break;
			case GeniusType.PhysicalDefenceConvert:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.AmrToMagicRes, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.AmrToMagicRes, thisRole));
				}
				break;
			case GeniusType.CleavingAttack:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.HitAoe, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.HitAoe, thisRole));
				}
				break;
			case GeniusType.Cruelty:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDamageToLowHP, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDamageToLowHP, thisRole));
				}
				break;
			case GeniusType.AttackFirst:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDamageToHighHP, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDamageToHighHP, thisRole));
				}
				break;
			case GeniusType.CriticalBeat:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ChanceToStun, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ChanceToStun, thisRole));
				}
				break;
			case GeniusType.Fanaticism:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RageCast, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.RageCast, thisRole));
				}
				break;
			case GeniusType.Proficient:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.CDReduce, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.CDReduce, thisRole));
				}
				break;
			case GeniusType.GodBlessField:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.HealWhenHitted, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.HealWhenHitted, thisRole));
				}
				break;
			case GeniusType.DespairFight:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDMGWhenLowHP, thisRole) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.ExtraDMGWhenLowHP, thisRole));
				}
				break;
			case GeniusType.MasterCollect:
				break;
			case GeniusType.Plunder:
				break;
			// Auras are found per team with GetAnExistTeamBuff and removed with LoseATeamBuff.
			// Each uses the same team variable as the add in GetTalentEffect.
			case GeniusType.DevotionAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraAmrAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraAmrAura, role_teamname));
				}
				break;
			// The harmful auras are searched on role_teamname2, matching where GetTalentEffect
			// placed them.
			case GeniusType.FesteringAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ReduceAmrAura, role_teamname2) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ReduceAmrAura, role_teamname2));
				}
				break;
			case GeniusType.CommandAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraPhysicAttackAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraPhysicAttackAura, role_teamname));
				}
				break;
			case GeniusType.ElfAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerPhysicAttackAura, role_teamname2) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerPhysicAttackAura, role_teamname2));
				}
				break;
			case GeniusType.MagicForceField:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraMagicResAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraMagicResAura, role_teamname));
				}
				break;
			case GeniusType.FailureForceField:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ReduceMagicResAura, role_teamname2) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ReduceMagicResAura, role_teamname2));
				}
				break;
			case GeniusType.ArcaneForceField:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraMagicAttackAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraMagicAttackAura, role_teamname));
				}
				break;
			case GeniusType.WeakForceField:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerMagicAttackAura, role_teamname2) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerMagicAttackAura, role_teamname2));
				}
				break;
			case GeniusType.EvilAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraAttackSpeedAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.ExtraAttackSpeedAura, role_teamname));
				}
				break;
			case GeniusType.DegenAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerAttackSpeedAura, role_teamname2) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LowerAttackSpeedAura, role_teamname2));
				}
				break;
			case GeniusType.VampiricAura:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LeechAura, role_teamname) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseATeamBuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistTeamBuff(RoleBuffEffect.LeechAura, role_teamname));
				}
				break;
		}
	}

	/// <summary>
	/// Applies a pet's passive skill to the role the pet is attached to (pet.TargetRoleCpt) and
	/// credits the pet as source. Every buff here is permanent: flag false, duration 0, value
	/// SkillValue.
	/// </summary>
	public void GetPetPassiveEffect(RoleSkillData skillData, PetCpt pet)
	{
		switch (skillData.SkillBaseData.SkillEffect)
		{
			case RoleSkillEffect.Pet_ExtraAtkDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraAtkDamage, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_LessAtkHurt:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.LessAtkHurt, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraSkillDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraSkillDamage, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_LessSkillHurt:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.LessSkillHurt, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraMaxHP:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraMaxHP, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraCritDamage:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraCritDamage, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraArmor:
				// Armor and magic resistance share ExtraArmourAndMagicRes, so both pet passives
				// add the same kind of buff.
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraArmourAndMagicRes, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraMagicRes:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraArmourAndMagicRes, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraCritChance:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraCritChance, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraTenacity:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraTenacity, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraDodge:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraDodgeValue, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
			case RoleSkillEffect.Pet_ExtraHit:
				MonoSingleton<RoleBuffManager>.Instance.AddABuff(pet.TargetRoleCpt, pet, RoleBuffEffect.ExtraHit, false, 0.0f, skillData.SkillBaseData.SkillValue, 0f, RoleBehaviourFxEnum.None);
				break;
		}
	}

	/// <summary>
	/// Undoes GetPetPassiveEffect. GetAnPetBuff is given the effect, the target role and the pet,
	/// and a buff is removed only if one is found. Calling this with no matching buff does nothing.
	/// </summary>
	public void LosePetPassiveEffect(RoleSkillData skillData, PetCpt pet)
	{
		switch (skillData.SkillBaseData.SkillEffect)
		{
			case RoleSkillEffect.Pet_ExtraAtkDamage:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraAtkDamage, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraAtkDamage, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_LessAtkHurt:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.LessAtkHurt, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.LessAtkHurt, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraSkillDamage:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraSkillDamage, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraSkillDamage, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_LessSkillHurt:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.LessSkillHurt, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.LessSkillHurt, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraMaxHP:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraMaxHP, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraMaxHP, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraCritDamage:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraCritDamage, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraCritDamage, pet.TargetRoleCpt, pet));
				}
				break;
			// Pet_ExtraArmor and Pet_ExtraMagicRes both look up ExtraArmourAndMagicRes for the
			// same target and pet. If a pet has both, each call removes one buff that the lookup
			// returns.
			case RoleSkillEffect.Pet_ExtraArmor:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraArmourAndMagicRes, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraArmourAndMagicRes, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraMagicRes:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraArmourAndMagicRes, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraArmourAndMagicRes, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraCritChance:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraCritChance, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraCritChance, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraTenacity:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraTenacity, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraTenacity, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraDodge:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraDodgeValue, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraDodgeValue, pet.TargetRoleCpt, pet));
				}
				break;
			case RoleSkillEffect.Pet_ExtraHit:
				if (MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraHit, pet.TargetRoleCpt, pet) != null)
				{
					MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnPetBuff(RoleBuffEffect.ExtraHit, pet.TargetRoleCpt, pet));
				}
				break;
		}
	}

	/// <summary>
	/// Summons `number` golems around role. Each is a fresh RoleData built from the current boss
	/// data, with skills cleared, model scaled down, HP set from UniData, and physical and magic
	/// attack both set to atkRatio. All of them go to SummonRolesAround in a single call after the
	/// loop.
	/// </summary>
	public void TriggerGolemSummon(int number, RoleCpt role, float atkRatio)
	{
		List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
		for (int i = 0; i < number; i++)
		{
			// In a stage type other than Normal or Secret, this boss data is kept as it is and no
			// GameMode ratios are set below.
			RoleData roleData = new RoleData(MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetBossIRoleData()[0]);
			// In a Normal stage, the m_FightingDungeonBoss flag chooses between dungeon-boss and
			// normal-boss data, and each comes with its own DMG and HP scale from UniData. A
			// Secret stage uses the secret-boss data and scales.
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
				{
					roleData = new RoleData(MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetDungeonBossIRoleData()[0]);
					roleData.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossDMGScale;
					roleData.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossHPScale;
				}
				else
				{
					roleData = new RoleData(MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetBossIRoleData()[0]);
					roleData.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.NormalBossDMGScale;
					roleData.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.NormalBossHPScale;
				}
			}
			else if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
			{
				roleData = new RoleData(MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetSecretBossIRoleData()[0]);
				roleData.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.SecretBossDMGScale;
				roleData.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.SecretBossHPScale;
			}
			// Clearing the skill list means the golem takes over none of the boss's skills. It is
			// also drawn at 0.65 of its model scale.
			roleData.RoleSkillDataList.Clear();
			roleData.CurrentModelScale = 0.65f;
			// The HP ratio is GolemHPRatio, replaced by GolemSeniorHPRatio while the hero's
			// CurMaxStage is 20 or less. Example: CurMaxStage 20 uses the senior ratio, and 21
			// uses the normal one.
			roleData.CurMaxHPRatio = (float)MonoSingleton<UniData>.Instance.GolemHPRatio;
			if (User.Me.CurHero.CurMaxStage <= 20)
			{
				roleData.CurMaxHPRatio = (float)MonoSingleton<UniData>.Instance.GolemSeniorHPRatio;
			}
			// A CurHPRatio of 1 makes each golem spawn at full health.
			roleData.CurHPRatio = 1f;
			// The single atkRatio argument scales both attack types, so a golem hits equally hard
			// with physical and magic damage.
			roleData.PhysicAttackRatio = atkRatio;
			roleData.MagicAttackRatio = atkRatio;
			roleData.IsSummonedRole = true;
			list.Add(roleData);
		}
		// Called once with the whole list. When number is 0 or less, an empty list is passed.
		role.SummonRolesAround(list);
	}

	/// <summary>
	/// Summons `number` brood monsters from monster id 1005. Each copy gets the current boss's
	/// level and attribute base, scaled by UniData brood ratios and by the same stage-based
	/// GameMode scales the golems use. The "NoteBrood" event is sent before the summon.
	/// </summary>
	public void TriggerBroodSummon(int number, RoleCpt role)
	{
		List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
		for (int i = 0; i < number; i++)
		{
			MonsterInfo monsterCopyByID = Singleton<MonsterManager>.Instance.GetMonsterCopyByID(1005);
			// roleData stays null unless the stage type is Normal or Secret, and the lines from
			// 688 on read it without a check. This method therefore needs one of those two stage
			// types.
			IRoleData roleData = null;
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
				{
					roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetDungeonBossIRoleData()[0];
				}
				else
				{
					roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetBossIRoleData()[0];
				}
			}
			else if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
			{
				roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetSecretBossIRoleData()[0];
			}
			// BroodAtkRatio is used for both physical and magic attack. The HP ratio switches to
			// BroodSeniorHPRatio while CurMaxStage is 20 or less, as for golems.
			float curMaxHPRatio = (float)MonoSingleton<UniData>.Instance.BroodHPRatio;
			float pa = (float)MonoSingleton<UniData>.Instance.BroodAtkRatio;
			float ma = (float)MonoSingleton<UniData>.Instance.BroodAtkRatio;
			if (User.Me.CurHero.CurMaxStage <= 20)
			{
				curMaxHPRatio = (float)MonoSingleton<UniData>.Instance.BroodSeniorHPRatio;
			}
			// Level, FLAttribute and HeroType come from the boss. The as-casts need the boss
			// IRoleData to be a MonsterInfo; otherwise they give null and the property access
			// throws.
			monsterCopyByID.SetLevel(roleData.RoleLevel);
			monsterCopyByID.SetAttribute((roleData as MonsterInfo).FLAttribute, curMaxHPRatio, pa, ma, (roleData as MonsterInfo).HeroType);
			RoleData roleData2 = new RoleData(monsterCopyByID);
			roleData2.IsSummonedRole = true;
			roleData2.CurHPRatio = 1f;
			// Full health, no skills, and marked as summoned, as with golems.
			roleData2.RoleSkillDataList.Clear();
			// The GameMode ratios follow the same stage rules as TriggerGolemSummon, but here they
			// are set on the new RoleData built from the monster copy.
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
				{
					roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossDMGScale;
					roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossHPScale;
				}
				else
				{
					roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.NormalBossDMGScale;
					roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.NormalBossHPScale;
				}
			}
			else if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
			{
				roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.SecretBossDMGScale;
				roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.SecretBossHPScale;
			}
			list.Add(roleData2);
		}
		// The event is sent once per call, before the summon, even when number is 0.
		Singleton<MessageManager>.Instance.CastEvent("Stage", "NoteBrood");
		role.SummonRolesAround(list);
	}

	/// <summary>
	/// Works like TriggerBroodSummon but uses monster id 1014 and the Murloc ratios from UniData,
	/// and sends no event. ProcessSkillEffect calls it with 6 for MurlocSummon.
	/// </summary>
	public void TriggerMurlocSummon(int number, RoleCpt role)
	{
		List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
		for (int i = 0; i < number; i++)
		{
			MonsterInfo monsterCopyByID = Singleton<MonsterManager>.Instance.GetMonsterCopyByID(1014);
			// As in the brood summon, the stage type has to be Normal or Secret, because roleData
			// is read at 747 without a check.
			IRoleData roleData = null;
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
				{
					roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetDungeonBossIRoleData()[0];
				}
				else
				{
					roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetBossIRoleData()[0];
				}
			}
			else if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
			{
				roleData = MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetSecretBossIRoleData()[0];
			}
			float curMaxHPRatio = (float)MonoSingleton<UniData>.Instance.MurlocHPRatio;
			float pa = (float)MonoSingleton<UniData>.Instance.MurlocAtkRatio;
			float ma = (float)MonoSingleton<UniData>.Instance.MurlocAtkRatio;
			if (User.Me.CurHero.CurMaxStage <= 20)
			{
				curMaxHPRatio = (float)MonoSingleton<UniData>.Instance.MurlocSeniorHPRatio;
			}
			monsterCopyByID.SetLevel(roleData.RoleLevel);
			monsterCopyByID.SetAttribute((roleData as MonsterInfo).FLAttribute, curMaxHPRatio, pa, ma, (roleData as MonsterInfo).HeroType);
			RoleData roleData2 = new RoleData(monsterCopyByID);
			roleData2.IsSummonedRole = true;
			roleData2.CurHPRatio = 1f;
			roleData2.RoleSkillDataList.Clear();
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				if (Singleton<StageShell>.Instance.m_FightingDungeonBoss)
				{
					roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossDMGScale;
					roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.DungeonBossHPScale;
				}
				else
				{
					roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.NormalBossDMGScale;
					roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.NormalBossHPScale;
				}
			}
			else if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Secret)
			{
				roleData2.GameModeAttackRatio = (float)MonoSingleton<UniData>.Instance.SecretBossDMGScale;
				roleData2.GameModeMaxHPRatio = (float)MonoSingleton<UniData>.Instance.SecretBossHPScale;
			}
			list.Add(roleData2);
		}
		role.SummonRolesAround(list);
	}

	/// <summary>
	/// Summons `number` copies of the monster summonID around role. Their stats come from the
	/// monster lookup unchanged: no ratios, health or skill changes are applied here, apart from
	/// marking them as summoned.
	/// </summary>
	public void TriggerSummon(int summonID, int number, RoleCpt role, RoleBehaviourFxEnum summonfx)
	{
		List<IRoleBehaviorData> list = new List<IRoleBehaviorData>();
		for (int i = 0; i < number; i++)
		{
			RoleData roleData = new RoleData(MonoSingleton<RoleDataManager>.Instance.MonsterDataLogic.GetBossIRoleData()[0]);
			// Only Normal uses GetMonsterCopyByID. Every other stage type, not only Secret, uses
			// GetSecretMonsterCopyByID.
			if (Singleton<StageShell>.Instance.CurrentStageType == StageShell.StageType.Normal)
			{
				roleData = new RoleData(Singleton<MonsterManager>.Instance.GetMonsterCopyByID(summonID));
			}
			else
			{
				roleData = new RoleData(Singleton<MonsterManager>.Instance.GetSecretMonsterCopyByID(summonID));
			}
			roleData.IsSummonedRole = true;
			list.Add(roleData);
		}
		// The fx plays once per call on the summoner, before the summoned roles appear.
		role.RoleFxCpt.TriggerEffect(summonfx);
		role.SummonRolesAround(list);
	}

	/// <summary>
	/// Puts a SlowAttack buff on tar, sourced by source, with value `value` and the Monster_Mabi
	/// fx. The duration is lasttime shortened by the FinalValue of tar's jewel info 3.
	/// </summary>
	public void TriggerSlowAttack(RoleCpt source, RoleCpt tar, float lasttime, float value)
	{
		// Any SlowAttack already on tar is removed first, so slows do not stack. The newest one
		// replaces the old one, however much time the old one had left.
		if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.SlowAttack, tar) != null)
		{
			MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.SlowAttack, tar));
		}
		// Without that jewel info, enhance stays 0 and the full duration is used. Example:
		// lasttime 4 and FinalValue 0.25 give 4 * 0.75 = 3. A FinalValue of 1 or more gives a
		// duration of 0 or less.
		float enhance = 0f;
		if (MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(3, tar) != null)
		{
			enhance = MonoSingleton<RoleBuffManager>.Instance.GetAJewelInfo(3, tar).FinalValue;
		}
		MonoSingleton<RoleBuffManager>.Instance.AddABuff(tar, source, RoleBuffEffect.SlowAttack, true, lasttime * (1f - enhance), value, 0f, RoleBehaviourFxEnum.Monster_Mabi);
	}

	/// <summary>
	/// Lowers tar's armour and magic resistance by reusing the ExtraArmourAndMagicRes buff with the
	/// value negated. Example: value 0.2 adds a buff of -0.2. Unlike TriggerSlowAttack, an existing
	/// buff is not removed first.
	/// </summary>
	public void TriggerLowAmr(RoleCpt source, RoleCpt tar, float lasttime, float value, RoleBehaviourFxEnum fxName)
	{
		MonoSingleton<RoleBuffManager>.Instance.AddABuff(tar, source, RoleBuffEffect.ExtraArmourAndMagicRes, true, lasttime, -value, 0f, fxName);
	}

	/// <summary>
	/// Fills targetList with a new List containing the same items in the same order. For reference
	/// types the items are shared, not cloned. A null sourceList throws in the foreach.
	/// </summary>
	public void CopyList<T>(List<T> sourceList, out List<T> targetList)
	{
		targetList = new List<T>();
		foreach (T current in sourceList)
		{
			targetList.Add(current);
		}
	}

	/// <summary>
	/// Brings the player hero's cooldowns down to at most 0.3 rather than zero. Example: 5 becomes
	/// 0.3, while 0.2 stays 0.2. It then calls RemovePlayerSkillBuff.
	/// </summary>
	public void RefreshHeroSkillCD()
	{
		foreach (RoleSkillData current in Singleton<RoleManager>.Instance.Me.RoleBehaviorData.Skills)
		{
			if (current.SkillCDRemain > 0.3f)
			{
				current.SkillCDRemain = 0.3f;
			}
		}
		// Called after the cooldown cap, so one call both refreshes the hero's skills and removes
		// its timed buffs other than FastFightBuff.
		this.RemovePlayerSkillBuff();
	}

	/// <summary>
	/// Applies the same 0.3 cooldown cap to any role but leaves its buffs alone. A role with no
	/// RoleBehaviorData is skipped.
	/// </summary>
	public void RefreshAllSkillCD(RoleCpt role)
	{
		if (role.RoleBehaviorData != null)
		{
			foreach (RoleSkillData current in role.RoleBehaviorData.Skills)
			{
				if (current.SkillCDRemain > 0.3f)
				{
					current.SkillCDRemain = 0.3f;
				}
			}
		}
	}

	/// <summary>
	/// Adds FastFightBuff to the player role Me, or extends an existing one. When the buff exists,
	/// only its LifeTime grows and the new value is ignored. Example: LifeTime 10 plus lastTime 5
	/// gives 15, with the old value kept.
	/// </summary>
	public void TriggerFastFightBuff(float value, float lastTime)
	{
		RoleCpt me = Singleton<RoleManager>.Instance.Me;
		if (MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.FastFightBuff, me) != null)
		{
			MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.FastFightBuff, me).LifeTime += lastTime;
			return;
		}
		MonoSingleton<RoleBuffManager>.Instance.AddABuff(me, me, RoleBuffEffect.FastFightBuff, true, lastTime, value, 0f, RoleBehaviourFxEnum.None);
	}

	/// <summary>
	/// A plain membership test over a fixed set of effects. MagicAOE_PunishLight is in it and also
	/// counts in IsHealSkill, so both checks are true for that effect.
	/// </summary>
	public bool IsDamageSkill(RoleSkillEffect skillEffect)
	{
		return skillEffect == RoleSkillEffect.MagicAOE_Aerolite || skillEffect == RoleSkillEffect.MagicAOE_PunishLight || skillEffect == RoleSkillEffect.PhysicAOE_ArrowRain || skillEffect == RoleSkillEffect.PhysicAOE_WhirlStrike || skillEffect == RoleSkillEffect.EarthShake_ChannelAOE || skillEffect == RoleSkillEffect.FireStorm_ChannelAOE || skillEffect == RoleSkillEffect.Physic_CorruptArrow || skillEffect == RoleSkillEffect.MagicAOE_Blizzard || skillEffect == RoleSkillEffect.Physic_DoubleEdgeStrike || skillEffect == RoleSkillEffect.PhysicAOE_StormArrow || skillEffect == RoleSkillEffect.Magic_FrostNova || skillEffect == RoleSkillEffect.Magic_HolyFireStrike || skillEffect == RoleSkillEffect.Magic_ThunderRage || skillEffect == RoleSkillEffect.QuickStrike_Wolf || skillEffect == RoleSkillEffect.Roar_Tiger || skillEffect == RoleSkillEffect.Shock_Griffin || skillEffect == RoleSkillEffect.Light_Horse || skillEffect == RoleSkillEffect.FireBreath_Dragon || skillEffect == RoleSkillEffect.FrozenBreath_Dragon || skillEffect == RoleSkillEffect.Gem_LightChain || skillEffect == RoleSkillEffect.Gem_StarFall || skillEffect == RoleSkillEffect.Tresure_Cat || skillEffect == RoleSkillEffect.Madness_RedWolf || skillEffect == RoleSkillEffect.Fireball_Bat || skillEffect == RoleSkillEffect.MindBomb_Deer || skillEffect == RoleSkillEffect.Destruct_Kodor || skillEffect == RoleSkillEffect.ThrowKnife_Ninja || skillEffect == RoleSkillEffect.Ooze_Snail || skillEffect == RoleSkillEffect.Swordance_Chick || skillEffect == RoleSkillEffect.Ultra_Aerolite || skillEffect == RoleSkillEffect.Ultra_ArrowRain || skillEffect == RoleSkillEffect.Ultra_Blizzard || skillEffect == RoleSkillEffect.Ultra_EarthMash || skillEffect == RoleSkillEffect.Ultra_EchoStrike || skillEffect == RoleSkillEffect.Ultra_FrostNova || skillEffect == RoleSkillEffect.Ultra_GodPower || skillEffect == RoleSkillEffect.Ultra_HolyFireStrike || skillEffect == RoleSkillEffect.Ultra_HolyHammer || skillEffect == RoleSkillEffect.Ultra_ParaShoot || skillEffect == RoleSkillEffect.Ultra_StormArrow || skillEffect == RoleSkillEffect.Ultra_WhirlStrike || skillEffect == RoleSkillEffect.MKBMash_WuKong || skillEffect == RoleSkillEffect.Curse_Demon || skillEffect == RoleSkillEffect.Wave_Whale || skillEffect == RoleSkillEffect.PhysicAOE_WhirlStrike_Advanced || skillEffect == RoleSkillEffect.PhysicAOE_StormArrow_Advanced || skillEffect == RoleSkillEffect.Physic_CorruptArrow_Advanced || skillEffect == RoleSkillEffect.PhysicAOE_ArrowRain_Advanced || skillEffect == RoleSkillEffect.MagicAOE_Blizzard_Advanced || skillEffect == RoleSkillEffect.Magic_FrostNova_Advanced || skillEffect == RoleSkillEffect.MagicAOE_Aerolite_Advanced || skillEffect == RoleSkillEffect.MagicAOE_PunishLight_Advanced || skillEffect == RoleSkillEffect.Magic_ThunderRage_Advanced || skillEffect == RoleSkillEffect.Magic_HolyFireStrike_Advanced || skillEffect == RoleSkillEffect.MagicAOE_ResistFire || skillEffect == RoleSkillEffect.Physic_SlowArrow || skillEffect == RoleSkillEffect.MagicAOE_Whirlpool || skillEffect == RoleSkillEffect.PhysicAOE_Charge;
	}

	/// <summary>
	/// True for the four double-strike skills and their _Advanced forms, eight effects in all.
	/// </summary>
	public bool IsDoubleDamageSkill(RoleSkillEffect skillEffect)
	{
		return skillEffect == RoleSkillEffect.PhysicDoubleStrike_EchoStrike || skillEffect == RoleSkillEffect.PhysicDoubleStrike_MultiShoot || skillEffect == RoleSkillEffect.MagicDoubleStrike_ArcaneStrike || skillEffect == RoleSkillEffect.MagicDoubleStrike_Justice || skillEffect == RoleSkillEffect.PhysicDoubleStrike_EchoStrike_Advanced || skillEffect == RoleSkillEffect.PhysicDoubleStrike_MultiShoot_Advanced || skillEffect == RoleSkillEffect.MagicDoubleStrike_ArcaneStrike_Advanced || skillEffect == RoleSkillEffect.MagicDoubleStrike_Justice_Advanced;
	}

	/// <summary>
	/// True for exactly one effect, MagicAOE_PunishLight.
	/// </summary>
	public bool IsHealSkill(RoleSkillEffect skillEffect)
	{
		return skillEffect == RoleSkillEffect.MagicAOE_PunishLight;
	}

	/// <summary>
	/// True for the stun-target skills, EarthStun and the EarthMash effects, including their
	/// _Advanced forms.
	/// </summary>
	public bool IsStunSkill(RoleSkillEffect skillEffect)
	{
		return skillEffect == RoleSkillEffect.StunTarget_ArcaneShock || skillEffect == RoleSkillEffect.StunTarget_HolyHammer || skillEffect == RoleSkillEffect.StunTarget_ParaShoot || skillEffect == RoleSkillEffect.StunTarget_ShieldMash || skillEffect == RoleSkillEffect.EarthStun || skillEffect == RoleSkillEffect.PhysicAOE_EarthMash || skillEffect == RoleSkillEffect.PhysicAOE_EarthMash_Advanced || skillEffect == RoleSkillEffect.PhysicAOE_EarthMash_Advanced || skillEffect == RoleSkillEffect.StunTarget_ShieldMash_Advanced || skillEffect == RoleSkillEffect.StunTarget_ParaShoot_Advanced || skillEffect == RoleSkillEffect.StunTarget_ArcaneShock_Advanced;
	}

	/// <summary>
	/// Advances cooldowns by one frame. Only Active skills with time left are touched: each drops
	/// by Time.deltaTime and is clamped at 0.
	/// </summary>
	public void UpdateSkillCD(List<RoleSkillData> Skills)
	{
		foreach (RoleSkillData current in Skills)
		{
			if (current.SkillBaseData.SkillType == SkillType.Active && current.SkillCDRemain > 0f)
			{
				current.SkillCDRemain -= Time.deltaTime;
				// Example: 0.01 left and a deltaTime of 0.016 give -0.006, which is clamped to 0.
				// The event is raised on that frame only, because a skill at 0 fails the check
				// above on later frames.
				if (current.SkillCDRemain <= 0f)
				{
					current.SkillCDRemain = 0f;
					// "SkillCDClear" is sent on the "Data" channel, with the skill attached, only
					// when the base data is a SkillInfo. Other base data types reset silently.
					if (current.SkillBaseData is SkillInfo)
					{
						Singleton<MessageManager>.Instance.CastEvent("Data", null, current, "SkillCDClear");
					}
				}
			}
		}
	}

	/// <summary>
	/// True for the two channelled AOE effects and EarthStun.
	/// </summary>
	public bool IsSkillTriggerTypeOne(RoleSkillData skillData)
	{
		return skillData.SkillBaseData.SkillEffect == RoleSkillEffect.FireStorm_ChannelAOE || skillData.SkillBaseData.SkillEffect == RoleSkillEffect.EarthShake_ChannelAOE || skillData.SkillBaseData.SkillEffect == RoleSkillEffect.EarthStun;
	}

	/// <summary>
	/// True for the monster effects handled in ProcessSkillEffect, from MurlocSummon through
	/// Monster_Regeneration.
	/// </summary>
	public bool IsSkillTriggerTypeTwo(RoleSkillData skillData)
	{
		RoleSkillEffect skillEffect = skillData.SkillBaseData.SkillEffect;
		return skillEffect == RoleSkillEffect.MurlocSummon || skillEffect == RoleSkillEffect.DamageCounter || skillEffect == RoleSkillEffect.Leech || skillEffect == RoleSkillEffect.Mash_ChanceToStun || skillEffect == RoleSkillEffect.Monster_Enrage || skillEffect == RoleSkillEffect.Monster_WarShout || skillEffect == RoleSkillEffect.Monster_Accurate || skillEffect == RoleSkillEffect.Monster_SlowAttack || skillEffect == RoleSkillEffect.Monster_Regeneration;
	}

	/// <summary>
	/// Sets IsAbleToTrigger to false when the skill is in either trigger group. It never sets it
	/// back to true, and skills outside both groups are not touched.
	/// </summary>
	public void TriggerMonsterAISH(RoleSkillData skillData)
	{
		if (this.IsSkillTriggerTypeOne(skillData) || this.IsSkillTriggerTypeTwo(skillData))
		{
			skillData.IsAbleToTrigger = false;
		}
	}

	/// <summary>
	/// Gives the player's hero a permanent PVPExtraHP buff with value 1, then calls
	/// TriggerRestoreToFull on the hero with 0.3. CancelPVPHPBuff removes the buff again.
	/// </summary>
	public void DealPVPHPBuff()
	{
		RoleCpt roleCpt = Singleton<RoleManager>.Instance.MyHero();
		MonoSingleton<RoleBuffManager>.Instance.AddABuff(roleCpt, roleCpt, RoleBuffEffect.PVPExtraHP, false, 0f, 1f, 0f, RoleBehaviourFxEnum.None);
		MonoSingleton<RoleBuffManager>.Instance.TriggerRestoreToFull(roleCpt, 0.3f);
	}

	/// <summary>
	/// The value grows by 0.1 for each encouragement. Example: 3 gives 0.3, and 0 still adds a buff
	/// with value 0. Each call adds a new GuildExtraDMG buff; what happens when one already exists
	/// is up to AddABuff.
	/// </summary>
	public void DealEncourageBuff(int encourageCount)
	{
		RoleCpt roleCpt = Singleton<RoleManager>.Instance.MyHero();
		MonoSingleton<RoleBuffManager>.Instance.AddABuff(roleCpt, roleCpt, RoleBuffEffect.GuildExtraDMG, false, 0f, 0.1f * (float)encourageCount, 0f, RoleBehaviourFxEnum.None);
	}

	/// <summary>
	/// Pairs with DealPVPHPBuff. The lookup result goes to LoseABuff without the null check that
	/// LoseTalentEffect uses.
	/// </summary>
	public void CancelPVPHPBuff()
	{
		RoleCpt roleCpt = Singleton<RoleManager>.Instance.MyHero();
		MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.PVPExtraHP, roleCpt));
	}

	/// <summary>
	/// Pairs with DealEncourageBuff and removes the GuildExtraDMG buff that the lookup returns for
	/// the hero. As above, the result is passed on without a check.
	/// </summary>
	public void CancelEncourageBuff()
	{
		RoleCpt roleCpt = Singleton<RoleManager>.Instance.MyHero();
		MonoSingleton<RoleBuffManager>.Instance.LoseABuff(MonoSingleton<RoleBuffManager>.Instance.GetAnExistBuff(RoleBuffEffect.GuildExtraDMG, roleCpt));
	}

	/// <summary>
	/// Removes the hero's timed buffs in two passes. The first loop only collects them, and the
	/// second calls LoseABuff on each. This keeps the buff manager's list from changing while it is
	/// being enumerated, which would throw if LoseABuff removes from that same list.
	/// </summary>
	public void RemovePlayerSkillBuff()
	{
		List<RoleBuffData> list = new List<RoleBuffData>();
		foreach (RoleBuffData current in MonoSingleton<RoleBuffManager>.Instance.AllCurrentRoleBuffDataList)
		{
			// Keeps buffs that belong to MyHero(), have isTimeRestricted set and are not
			// FastFightBuff, so a fast-fight bonus survives a cooldown refresh. MyHero() is called
			// again for every buff.
			if (current.BelongedRole == Singleton<RoleManager>.Instance.MyHero() && current.isTimeRestricted && current.BuffEffect != RoleBuffEffect.FastFightBuff)
			{
				list.Add(current);
			}
		}
		foreach (RoleBuffData current2 in list)
		{
			MonoSingleton<RoleBuffManager>.Instance.LoseABuff(current2);
		}
	}
}
