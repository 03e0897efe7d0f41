using System.Collections.Generic;
using IxdeZo.Data;
using LitJson;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// 技能管理器
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class SkillManager : Singleton<SkillManager>
    {
        /// <summary>
        /// 所有技能
        /// </summary>
        public List<SkillInfo> AllSkillList;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SkillManager()
        {
            AllSkillList = new List<SkillInfo>();
        }

        /// <summary>
        /// 获取所有技能战力
        /// </summary>
        /// <returns>The all skill fight power.</returns>
        public int GetAllSkillFightPower()
        {
            // Sum of 175 per level over every filled skill slot; a slot holding 3 and one holding
            // 5 give 175 * 8 = 1400. Empty slots count nothing.
            var power = 0;
            foreach (var slotInfo in User.Me.CurHero.SkillSlotInfo)
            {
                if (slotInfo.Value != null)
                {
                    power += 175 * slotInfo.Value.CurrentLevel;
                }
            }
            return power;
        }

        /// <summary>
        /// 初始化本地数据
        /// </summary>
        [SingletonDataAttribute("Init")]
        public override void InitLocalData()
        {
            // Appends without clearing, so a second call would duplicate every skill.
            foreach (var data in LocalData.Instance.SkillDataList)
            {
                var tempInfo = new SkillInfo(data);
                AllSkillList.Add(tempInfo);
            }
        }

        /// <summary>
        /// 获取玩家所有技能
        /// </summary>
        /// <returns>The hero all skill list.</returns>
        /// <param name="theHeroType">The hero type.</param>
        public List<SkillInfo> GetHeroAllSkillList(HeroType theHeroType)
        {
            return AllSkillList.FindAll(
                skill => skill.SkillHeroType == theHeroType);
        }

        /// <summary>
        /// 根据等级获取技能数量
        /// </summary>
        /// <returns>The skill number by level.</returns>
        /// <param name="level">Level.</param>
        public int GetSkillNumByLevel(int level)
        {
            // FindAll never returns null, so the null branch is never taken; no hero skill at or
            // above the level gives 0.
            var data = User.Me.CurHero.SkillList.FindAll(t => t.CurrentLevel >= level);
            if (data == null)
            {
                return 0;
            }
            return data.Count;
        }
    }
}
