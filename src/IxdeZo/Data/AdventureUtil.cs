/*
 * Static lookups that turn totem data into display text: a sprite name for each totem material
 * item and a label for each bonus attribute type. Both methods return an empty string for any
 * input outside their tables.
 */
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp(GenFlag.No)]
    public class AdventureUtil
    {
        /// <summary>
        ///     图腾材料物品的图标名称
        /// </summary>
        public static string GetTotemMatSpriteName(ItemInfo item)
        {
            // Only item ids 46 through 52 have a sprite name; any other id falls through to the
            // empty string.
            switch (item.ID)
            {
                case 46:
                    return "5.9_11_9";
                case 47:
                    return "5.9_11_10";
                case 48:
                    return "5.9_11_11";
                case 49:
                    return "5.9_11_12";
                case 50:
                    return "5.9_11_13";
                case 51:
                    return "5.9_11_14";
                case 52:
                    return "5.9_11_15";
            }
            return string.Empty;
        }

        public static string GetAttriBonusDes(TotemInfo totemInfo)
        {
            // Seven SLAttri values have a label; any other value gets an empty string.
            switch (totemInfo.BonusAttriType)
            {
                case SLAttri.HP:
                    return "血量加成";
                case SLAttri.PhyAttack:
                    return "物攻加成";
                case SLAttri.MagAttack:
                    return "魔攻加成";
                case SLAttri.Hit:
                    return "命中加成";
                case SLAttri.Dodge:
                    return "闪避加成";
                case SLAttri.Critical :
                    return "暴击加成";
                case SLAttri.Tenacity :
                    return "韧性加成";
            }
            return string.Empty;
        }
    }
}
