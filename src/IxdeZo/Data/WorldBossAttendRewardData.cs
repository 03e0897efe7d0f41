/*
 * Holds a world-boss participation reward row in two forms. One is a plain serializable form with
 * a threshold and two prize slots, each with a type, amount and ID. The other copies that row
 * field by field in its constructor, storing the numbers as ObscuredInt.
 */
#region Using Directives

using System;
using XLua;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    [Serializable]
    public class WorldBossAttendRewardData
    {
        #region Public Fields

        public int RewardID;

        public int NeedValue;

        public string PrizeType1;

        public int PrizeValue1;

        public int PrizeID1;

        public string PrizeType2;

        public int PrizeValue2;

        public int PrizeID2;

        #endregion
    }
    /// <summary>
    /// Only the numbers are obscured; both prize types stay plain strings.
    /// </summary>
    public class WorldBossAttendRewardDataObscured
    {
        #region Public Fields

        public ObscuredInt RewardID;
        public ObscuredInt NeedValue;

        public string PrizeType1;


        public ObscuredInt PrizeValue1;

        public ObscuredInt PrizeID1;

        public string PrizeType2;
        public ObscuredInt PrizeValue2;
        public ObscuredInt PrizeID2;

        /// <summary>
        /// Each int becomes an ObscuredInt through implicit conversion, and the source row must not
        /// be null.
        /// </summary>
        public WorldBossAttendRewardDataObscured(WorldBossAttendRewardData data)
        {
            RewardID = data.RewardID;
            NeedValue = data.NeedValue;
            PrizeType1 = data.PrizeType1;
            PrizeValue1 = data.PrizeValue1;
            PrizeID1 = data.PrizeID1;
            PrizeType2 = data.PrizeType2;
            PrizeValue2 = data.PrizeValue2;
            PrizeID2 = data.PrizeID2;
        }
        #endregion
    }
}
