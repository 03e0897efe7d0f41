using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// One guild setting, found by its ValueDescribe key ("CreateGuildCost", "Donate1",
    /// "Donate2", "Donate3"). CostValue is what it costs; GetValue1 and GetValue2 what it gives
    /// (for a donation: guild gold and guild exp).
    /// </summary>
    [Serializable]
    public class GuildCommonSetting
    {
        public string ValueDescribe;
        public float CostValue;
        public float GetValue1;
        public float GetValue2;
    }

    /// <summary>
    /// Same values as GuildCommonSetting with the numbers obscured in memory.
    /// </summary>
    public class GuildCommonSettingObscured
    {
        public string ValueDescribe;
        public ObscuredFloat CostValue;
        public ObscuredFloat GetValue1;
        public ObscuredFloat GetValue2;

        public GuildCommonSettingObscured(GuildCommonSetting data)
        {
            ValueDescribe = data.ValueDescribe;
            CostValue = data.CostValue;
            GetValue1 = data.GetValue1;
            GetValue2 = data.GetValue2;
        }
    }
}
