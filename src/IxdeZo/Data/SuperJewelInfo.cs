using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// A weapon-only jewel with a skill (JewelData.JewelSkillId); the skill's value is the jewel's
    /// FinalValue.
    /// </summary>
    [LuaCallCSharp]
    public class SuperJewelInfo : JewelBaseInfo
    {
        public SuperJewelInfo(JewelData jewelData) : base(jewelData)
        {
            JewelSkillInfo skill;
            if (Singleton<JewelManager>.Instance.AllJewelSkillDic.TryGetValue(jewelData.JewelSkillId, out skill))
            {
                ThisSkill = skill.GetCopy(jewelData.FinalValue);
            }
        }

        public JewelSkillInfo ThisSkill { get; private set; }

        public SuperJewelInfo GetCopy()
        {
            return new SuperJewelInfo(data);
        }
    }
}
