using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The skill of a Super jewel in battle: its id (which effect RoleBuffManager applies), how long
    /// it lasts, and its value, which the jewel that carries it sets.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class JewelSkillInfo
    {
        private readonly JewelSkillData data;

        public JewelSkillInfo(JewelSkillData jewelSkillData)
        {
            data = jewelSkillData;
        }

        public int Id { get { return data.Id; } }

        public float SkillLastTime { get { return data.LastTime; } }

        public float FinalValue { get; private set; }

        public JewelSkillInfo GetCopy()
        {
            return GetCopy(FinalValue);
        }

        internal JewelSkillInfo GetCopy(float finalValue)
        {
            JewelSkillInfo copy = new JewelSkillInfo(data);
            copy.FinalValue = finalValue;
            return copy;
        }
    }
}
