using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// One level of one guild tech tree: its cost in guild gold, its bonus (a fraction, 0.05 is
    /// +5%) and whether this hero has learned it.
    /// </summary>
    public class GuildTechItemData
    {
        public int techLevel;
        public GuildTechBonusType bonusType;
        public ObscuredInt costGold;
        public ObscuredFloat value;
        public bool isPurchased;

        public GuildTechItemData(GuildTechSetting setting, bool purchased, GuildTechBonusType type)
        {
            techLevel = setting.TechLevel;
            bonusType = type;
            costGold = setting.CostGold;
            value = type == GuildTechBonusType.HP ? setting.HPValue : setting.DamageValue;
            isPurchased = purchased;
        }
    }
}
