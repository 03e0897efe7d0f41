/*
 * Serializable records for totems: the per-player save snapshot, one growth step per level tier,
 * and the static per-totem configuration that TotemInfo is built from.
 */
namespace IxdeZo.Data
{
    [System.Serializable]
    public class TotemSaveData
    {
        public int TotemId;
        public string BonusAttriType;
        public int CurLevel;
        public int CurRank;
        public int PetId1;
        public int PetId2;
        public int PetId3;
    }

    [System.Serializable]
    public class TotemAttriGrowth : System.IComparable<TotemAttriGrowth>
    {
        public int TotemId;
        public int CorresLevel;
        public float DeltaValue;

        /// <summary>
        /// Orders by CorresLevel ascending, so sorting a list of growths puts the lowest tier
        /// first.
        /// </summary>
        public int CompareTo(TotemAttriGrowth taGrowth)
        {
            return CorresLevel.CompareTo(taGrowth.CorresLevel);
        }
    }

    [System.Serializable]
    public class TotemData
    {
        public int TotemId;
        public string TotemName;
        public string GridType;
        public string BonusAttriType;
        public int LevelUpItemId;
        public int RankUpItemId;
    }
}
