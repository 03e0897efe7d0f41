using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// Sprite names of bag items.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public static class ItemUIUtil
    {
        /// <summary>
        /// The item's icon, e.g. "item_22".
        /// </summary>
        public static string GetItemSpriteName(ItemInfo item)
        {
            return "item_" + item.ID;
        }

        /// <summary>
        /// The frame of the item's quality (1..5 like the equipment colours), e.g. "kuang_3".
        /// </summary>
        public static string GetItemFrameSpriteName(ItemInfo item)
        {
            int quality = item.Quality < 1 ? 1 : (item.Quality > 5 ? 5 : item.Quality);
            return "kuang_" + quality;
        }

        /// <summary>
        /// The small icon shown beside a count or price (ItemData.SmallIcon), or the item's icon when
        /// it has none.
        /// </summary>
        public static string GetItemName(ItemInfo item)
        {
            return string.IsNullOrEmpty(item.SmallIcon) ? GetItemSpriteName(item) : item.SmallIcon;
        }
    }
}
