using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One smithy or store offer: the piece, its forge point cost and its diamond price.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class MakeEquipInfo
    {
        public MakeEquipInfo(EquipInfo equip, int meltValueCost, int diamondPrice)
        {
            EquipToMake = equip;
            MeltValueCost = meltValueCost;
            DiamondPrice = diamondPrice;
        }

        public EquipInfo EquipToMake { get; private set; }

        public int MeltValueCost { get; private set; }

        public int DiamondPrice { get; private set; }
    }
}
