using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// Sprite names of jewels.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public static class JewelUIUtil
    {
        /// <summary>
        /// The jewel's icon, e.g. "jewel_101".
        /// </summary>
        public static string GetJewelSpriteName(JewelBaseInfo jewel)
        {
            return "jewel_" + (int)jewel.Id;
        }

        /// <summary>
        /// Super jewels get the gold frame; common ones the frame of their level (1..5), e.g. "kuang_2".
        /// </summary>
        public static string GetJewelFrameName(JewelBaseInfo jewel)
        {
            if (jewel.ThisJewelType == JewelType.Super)
            {
                return "kuang_" + (int)EquipColor.Gold;
            }
            int level = jewel.Level;
            return "kuang_" + (level < 1 ? 1 : (level > 5 ? 5 : level));
        }
    }
}
