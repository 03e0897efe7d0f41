using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// Plain row of the guild's total boss damage milestones: reaching DamageValue grants the
    /// prizes. ID is 1-based and indexes GuildDataManager.BossTotalDamagePrizeRecordList.
    /// </summary>
    [Serializable]
    public class GuildBossTotalDamageRewardData
    {
        public int ID;

        public int DamageValue;

        public string PrizeType1;
        public int PrizeValue1;
        public int PrizeID1;

        public string PrizeType2;
        public int PrizeValue2;
        public int PrizeID2;

        public string PrizeType3;
        public int PrizeValue3;
        public int PrizeID3;
    }

    /// <summary>
    /// Same values as GuildBossTotalDamageRewardData with the numbers obscured in memory; the
    /// prize type strings stay plain.
    /// </summary>
    public class GuildBossTotalDamageRewardDataObscured
    {
        public ObscuredInt ID;
        public ObscuredInt DamageValue;

        public string PrizeType1;
        public ObscuredInt PrizeValue1;
        public ObscuredInt PrizeID1;

        public string PrizeType2;
        public ObscuredInt PrizeValue2;
        public ObscuredInt PrizeID2;

        public string PrizeType3;
        public ObscuredInt PrizeValue3;
        public ObscuredInt PrizeID3;

        public GuildBossTotalDamageRewardDataObscured(GuildBossTotalDamageRewardData data)
        {
            ID = data.ID;
            DamageValue = data.DamageValue;
            PrizeType1 = data.PrizeType1;
            PrizeValue1 = data.PrizeValue1;
            PrizeID1 = data.PrizeID1;
            PrizeType2 = data.PrizeType2;
            PrizeValue2 = data.PrizeValue2;
            PrizeID2 = data.PrizeID2;
            PrizeType3 = data.PrizeType3;
            PrizeValue3 = data.PrizeValue3;
            PrizeID3 = data.PrizeID3;
        }
    }
}
