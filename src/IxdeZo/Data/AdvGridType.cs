namespace IxdeZo.Data
{
    /// <summary>
    /// Kind of a grid of the adventure board; AdventureMapData.GridType holds the name.
    /// Businessman, Fight and Question are event grids, Totem_* are totem grids, the rest pay a
    /// fixed reward (or none) through AdvRewardManager.GetNormalGridReward.
    /// </summary>
    public enum AdvGridType
    {
        Empty,
        Chest,
        Diamond,
        Double_Diamond,
        Businessman,
        Fight,
        Question,
        Totem_HP,
        Totem_Attack,
        Totem_Hit,
        Totem_Dodge,
        Totem_Critical,
        Totem_Tenacity,
        TotemMat_HP,
        TotemMat_Attack,
        TotemMat_Hit,
        TotemMat_Dodge,
        TotemMat_Critical,
        TotemMat_Tenacity,
        TotemMat_Common
    }
}
