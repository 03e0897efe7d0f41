/*
 * Holds one character's runtime state for a skill: its base data, remaining cooldown, a cooldown
 * multiplier and trigger flags.
 */
using IxdeZo.AB;
using IxdeZo.DataInterface;

namespace IxdeZo.Skill
{
    public class RoleSkillData
    {
        /// <summary>
        /// 技能基础数据，预加载Class
        /// </summary>
        public ISkillData SkillBaseData;
        /// <summary>
        /// 专属技能CD实时剩余时间
        /// </summary>
        public float SkillCDRemain = 1.5f;

        /// <summary>
        /// 是否允许释放技能，js中的RefreshFlag
        /// </summary>
        public bool IsAbleToTrigger = true;

        /// <summary>
        /// 技能的CD，游戏内实际数值=SkillBaseData.CD * CDRatio
        /// </summary>
        public float CDRatio = 1f;

        /// <summary>
        /// 使用该技能后血量低于75%后第一次尝试释放技能(角色移动等原因导致未释放技能)
        /// </summary>
        public bool RefreshFlag75;
        public bool RefreshFlag50;
        public bool RefreshFlag25;
        /// <summary>
        /// 因为V2.22龙卷风技能修改而增加的2处
        /// </summary>
        public bool RefreshFlag80;
        public bool RefreshFlag40;
        /// <summary>
        /// For example, SkillCD 10 with CDRatio 0.8 gives 8. This needs Init to have set
        /// SkillBaseData first.
        /// </summary>
        public float SkillCDInGame
        {
            get { return SkillBaseData.SkillCD * CDRatio; }
        }

        //每个角色使用某个APK技能时，都会新创建一个RoleSkillData类，以保证各个技能单独的CD
        public void Init(ISkillData baseData)
        {
            SkillBaseData = baseData;
            // IDs 49 through 60 start with the full base SkillCD, with CDRatio not applied. All
            // other IDs keep the 1.5 default.
            if (SkillBaseData.SkillID >=49 && SkillBaseData.SkillID < 61)
            {
                SkillCDRemain = SkillBaseData.SkillCD;
            }
        }

    }
}
