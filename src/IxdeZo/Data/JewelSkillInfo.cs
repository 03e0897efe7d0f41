using System;
using IxdeZo.DataInterface;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The skill of a Super jewel in battle (a passive skill): its id (which effect RoleBuffManager
    /// applies), cool-down, how long it lasts, and its value, which the jewel that carries it sets.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class JewelSkillInfo : ISkillData
    {
        private readonly JewelSkillData data;

        public JewelSkillInfo(JewelSkillData jewelSkillData)
        {
            data = jewelSkillData;
            if (!string.IsNullOrEmpty(data.SkillEffect))
            {
                SkillEffect = (RoleSkillEffect)Enum.Parse(typeof(RoleSkillEffect), data.SkillEffect);
            }
        }

        public int Id { get { return data.Id; } }

        public float FinalValue { get; private set; }

        public string SkillName { get { return data.SkillName; } }

        public SkillType SkillType { get { return SkillType.Passive; } }

        public RoleSkillEffect SkillEffect { get; private set; }

        public int SkillID { get { return data.Id; } }

        public float SkillCD { get { return data.CD; } }

        public float SkillLastTime { get { return data.LastTime; } }

        public float SkillValue { get { return FinalValue; } }

        /// <summary>
        /// Jewel skills deal no fixed damage.
        /// </summary>
        public float SkillFixDamage { get { return 0f; } }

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
