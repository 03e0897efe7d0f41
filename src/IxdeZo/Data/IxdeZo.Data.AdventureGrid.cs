/*
 * One adventure board cell: its ID and a grid type parsed from the type name, with helpers for
 * emptiness and its sprite.
 */
namespace IxdeZo.Data
{
    using System;
    using XLua;

    [Hotfix(HotfixFlag.Stateless)]
    public class AdventureGrid
    {
        public AdvGridType GridType;
        public int GridId;

        public AdventureGrid(int gridId, string gridType)
        {
            this.GridId = gridId;
            // Enum.Parse throws for a string that is not an AdvGridType name.
            this.GridType = (AdvGridType) Enum.Parse(typeof(AdvGridType), gridType);
        }

        public bool IsEmpty =>
            (this.GridType == AdvGridType.Empty);

        /// <summary>
        /// Fixed prefix plus the enum's numeric value, e.g. a value of 3 gives "5.9_11_3".
        /// </summary>
        public string SpriteName =>
            ("5.9_11_" + ((int) this.GridType));
    }
}
