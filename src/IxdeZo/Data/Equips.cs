/*
 * Holds jewels fitted to equipment slots, keeping ids as obscured ints, plus a string-only record
 * for saving them.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

namespace IxdeZo.Data
{
    public class EquipedJewelClass
    {
        public EquipPos Pos;
        public ObscuredInt PosId;
        public ObscuredInt JewelId;
        /// <summary>
        /// Plain int arguments convert implicitly to ObscuredInt when assigned.
        /// </summary>
        public EquipedJewelClass(EquipPos pos, int posId, int jewelId)
        {
            Pos = pos;
            PosId = posId;
            JewelId = jewelId;
        }
    }
    public class EquipJewelSaveData
    {
        public string EquipPos;
        public string JewelIDs;
    }
}
