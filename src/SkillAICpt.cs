/*
 * Lets a role cast its skills automatically each frame while its AI is on, it has skills and it is
 * not silenced. RefreshSkillAIState first arms or disarms monster skills by health thresholds,
 * using IsAbleToTrigger and the RefreshFlag fields. DealSkillAI then chooses a skill, but only
 * while the owner is attacking and not casting. Heroes cast their lowest-slot ready selected
 * skill, other roles walk their skill list in order, and a shared triggerCD of one second
 * separates casts.
 */
using UnityEngine;
using IxdeZo.Role;
using IxdeZo.Data;
using IxdeZo.Skill;
using IxdeZo.Utils;
using IxdeZo.Stage;

public class SkillAICpt : MonoBehaviour {
    /// <summary>
    /// Role this AI drives; Initialize sets it, and it is checked for null every frame.
    /// </summary>
    public RoleCpt Owner;
    /// <summary>暂停攻击间隔</summary>
    private float triggerCD = 0;
    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
        if (Owner == null)
        {
            return;
        }
        if (!Owner.IsAIOn)
        {
            return;
        }
        //没有技能，返回
        if (Owner.RoleData.Skills.Count == 0)
        {
            return;
        }

        //中了沉默，返回
        if (RoleBuffManager.Instance.GetAnExistBuff(RoleBuffEffect.Silent, Owner) != null)
        {
            return;
        }

        // Runs before the attack check, so health thresholds are tracked even while the role is
        // casting or not attacking.
        RefreshSkillAIState();

        if (Owner.InAttacking() && !Owner.IsCastingSkill())
        {
            DealSkillAI();
        }
    }

    public void Initialize(RoleCpt owner)
    {
        Owner = owner;
    }

    /// <summary> 技能AI： 怪物可以释放技能AI指定的主动技能（AI_Active），也可以随机释放非AI指定主动技能</summary>
    private void DealSkillAI()
    {
        // triggerCD counts down by frame time while it is non-negative. A cast needs it below 0,
        // and each cast sets it to 1, giving about a one-second gap.
        if (triggerCD >= 0)
        {
            triggerCD -= Time.deltaTime;
        }
        //玩家英雄
        if (Owner.RoleData.Mydata.RoleType == RoleTypeEnum.Hero)
        {
            //检查玩家的技能CD
            RoleSkillData mainActiveSkill = null;
            // Among ready, selected active skills, keeps the lowest SkillSlotId. With slots 3 and
            // 1 ready, slot 1 wins; on equal slots the earlier skill stays.
            foreach (RoleSkillData skill in Owner.RoleData.Skills)
            {
                //非触发技能，技能CD可用，可以触发
                //是已选择的技能
                if (triggerCD < 0 && 
                    skill.SkillBaseData.SkillType == SkillType.Active &&
                    skill.SkillCDRemain == 0 &&
                    skill.IsAbleToTrigger &&
                    !Owner.IsCastingSkill() &&
                    skill.SkillBaseData.IsSelect
                    )
                {
                    if (mainActiveSkill == null)
                    {
                        mainActiveSkill = skill;
                    }
                    else
                    {
                        if (mainActiveSkill.SkillBaseData.SkillSlotId > skill.SkillBaseData.SkillSlotId)
                        {
                            mainActiveSkill = skill;
                        }
                    }

                }
            }
            //执行技能
            if (mainActiveSkill != null)
            {
                Owner.TriggerSkill(mainActiveSkill);
                triggerCD = 1;
            }

        }
        else //怪和其他
        {
            // The loop stops at the first special skill or at the health gate, so later skills are
            // not considered that frame. After one cast triggerCD is 1, so no other skill fires in
            // the same pass.
            foreach (RoleSkillData skill in Owner.RoleData.Skills)
            {
                //特殊怪技能
                if (isSpecialAISkill(skill))
                {
                    DealSpecialAISkill(skill);
                    return;
                }
                else //普通AI技能
                {
                    //血量多于95%不触发技能AI（公会Boss和世界Boss除外）
                    if (Owner.RoleData.CurHPRatio > 0.95f && !Singleton<StageShell>.Instance.m_FightingGuildBoss && !Singleton<StageShell>.Instance.m_FightingWorldBoss)
                    {
                        // Monsters above 95% health cast nothing unless a guild or world boss
                        // fight is on.
                        return;
                    }

                    if (triggerCD < 0 &&
                    skill.SkillBaseData.SkillType == SkillType.Active &&
                    skill.SkillCDRemain == 0 &&
                    skill.IsAbleToTrigger &&
                    !Owner.IsCastingSkill()
                    )
                    {
                        // Effects listed in isMonsterCommonSkill go through TriggerDirectSkill;
                        // all others go through TriggerSkill.
                        if (isMonsterCommonSkill(skill.SkillBaseData.SkillEffect))
                        {
                            Owner.TriggerDirectSkill(skill);
                        }
                        else
                        {
                            Owner.TriggerSkill(skill);

                            if(isMonsterMainSkill(skill.SkillBaseData.SkillEffect))
                            {
                                // Main skills disarm themselves after casting, so they wait for
                                // RefreshSkillAIState to re-arm them at the next health step.
                                skill.IsAbleToTrigger = false;
                            }
                        }
                       
                        triggerCD = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ignores triggerCD; FireStorm_Prepare fires only when the owner's enemy is at or below 20%
    /// health.
    /// </summary>
    private void DealSpecialAISkill(RoleSkillData skill)
    {
        if (skill.SkillBaseData.SkillType == SkillType.Active &&
            skill.SkillCDRemain == 0 &&
            skill.IsAbleToTrigger &&
            !Owner.IsCastingSkill()
        )
        {
            switch (skill.SkillBaseData.SkillEffect)
            {
                case RoleSkillEffect.FireStorm_Prepare:
                    {
                        if (Owner.EnemyRoleCpt.RoleData.CurHPRatio <= 0.2f)
                        {
                            Owner.TriggerSkill(skill);
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Heroes are skipped. For trigger type one, health above 75% disarms the skill and clears its
    /// flags; the first drop to 75% re-arms it once, and the 50 and 25 flags are only recorded. For
    /// type two, health above 80% disarms; dropping into (40%, 80%] re-arms once and dropping to
    /// 40% re-arms again, so 0.9 gives off, 0.7 on, 0.35 on.
    /// </summary>
    private void RefreshSkillAIState()
    {
        if (Owner.RoleData.Mydata.RoleType == RoleTypeEnum.Hero)
        {
            return;
        }
        float hp = Owner.RoleData.CurHPRatio;
        foreach (RoleSkillData skill in Owner.RoleData.Skills)
        {
            if (Singleton<RoleSkillAndTalentManager>.Instance.IsSkillTriggerTypeOne(skill))
            {
                if (hp > 0.75f)
                {
                    skill.IsAbleToTrigger = false;
                    skill.RefreshFlag25 = false;
                    skill.RefreshFlag50 = false;
                    skill.RefreshFlag75 = false;
                }
                if(hp <= 0.75f && (!skill.RefreshFlag75))
                {
                    skill.IsAbleToTrigger = true;
                    skill.RefreshFlag75 = true;
                }
                if (hp <= 0.5f && hp > 0.25f && (!skill.RefreshFlag50))
                {
                    skill.RefreshFlag50 = true;
                }
                if (hp <= 0.25f && (!skill.RefreshFlag25))
                {
                    skill.RefreshFlag25 = true;
                }
            }
            else if (Singleton<RoleSkillAndTalentManager>.Instance.IsSkillTriggerTypeTwo(skill))
            {
                if (hp > 0.8f)
                {
                    skill.IsAbleToTrigger = false;
                    skill.RefreshFlag40 = false;
                    skill.RefreshFlag80 = false;
                }
                if (hp <= 0.8f && hp > 0.4f && (!skill.RefreshFlag80))
                {
                    skill.IsAbleToTrigger = true;
                    skill.RefreshFlag80 = true;
                }
                if (hp <= 0.4f && (!skill.RefreshFlag40))
                {
                    skill.IsAbleToTrigger = true;
                    skill.RefreshFlag40 = true;
                }
            }
        }
    }

    /// <summary>
    /// Effects that disarm themselves after a cast in DealSkillAI.
    /// </summary>
    private bool isMonsterMainSkill(RoleSkillEffect SE)
    {
        return SE== RoleSkillEffect.Reborn
             || SE== RoleSkillEffect.SpiderBrood
             || SE== RoleSkillEffect.FireStorm_ChannelAOE
             || SE== RoleSkillEffect.EarthShake_ChannelAOE
             || SE== RoleSkillEffect.EarthStun
             || SE == RoleSkillEffect.StoneGolemSummon
             || SE == RoleSkillEffect.MurlocSummon;
    }

    private bool isMonsterCommonSkill(RoleSkillEffect SE)
    {
        return SE == RoleSkillEffect.DamageCounter
             || SE == RoleSkillEffect.Leech
             || SE == RoleSkillEffect.Mash_ChanceToStun
             || SE == RoleSkillEffect.Monster_Enrage
             || SE == RoleSkillEffect.Monster_WarShout
             || SE == RoleSkillEffect.Monster_Accurate
             || SE == RoleSkillEffect.Monster_SlowAttack
             || SE == RoleSkillEffect.Monster_Regeneration;
    }

    /// <summary>
    /// Only FireStorm_Prepare takes the special path.
    /// </summary>
    private bool isSpecialAISkill(RoleSkillData skilldata)
    {
        if(skilldata.SkillBaseData.SkillEffect == RoleSkillEffect.FireStorm_Prepare)
        {
            return true;
        }
        return false;
    }
}
