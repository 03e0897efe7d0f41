using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// Obscured copy of one guild boss encouragement cost row. The guild table has the same
    /// layout as the world boss one, so its rows are WorldBossEncourageCostData.
    /// </summary>
    public class EncourageCostDataObscured
    {
        public ObscuredInt CurEncourageTime;

        public ObscuredInt CurCost;

        public EncourageCostDataObscured(WorldBossEncourageCostData data)
        {
            CurEncourageTime = data.CurEncourageTime;
            CurCost = data.CurCost;
        }
    }
}
