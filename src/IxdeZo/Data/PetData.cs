using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// One pet of the pet table (LocalData.AllPetData), read into a PetInfo. Quality is a
    /// PetQualityType name and PetMoveType a move type name; ComeFrom is a '#'-separated list of
    /// PetSourceType names and SkillIds a '#'-separated list of pet skill ids. Hp and attack grow
    /// by HpGrowth and AttackGrowth per level above 1. ChangeFragNum is what a copy of an owned
    /// pet turns into.
    /// </summary>
    [Serializable]
    public class PetData
    {
        public int PetID;
        public string PetName;
        public string PetDescribe;
        public string Quality;
        public int ColorType;
        public string PetMoveType;
        public string ModelName;
        public string ComeFrom;
        public float BaseHp;
        public float BaseAttack;
        public float HpGrowth;
        public float AttackGrowth;
        public string SkillIds;
        public int ChangeFragNum;
    }
}
