/*
 * Plain data classes for pet refinement and upgrade values; they hold only public fields and no
 * logic, so any rule on their values lives in the code that fills or reads them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IxdeZo.Data
{
    /// <summary>
    /// 单个属性的洗练结果
    /// </summary>
    public class PetAttributeResult
    {
        /// <summary>这一次属性的位置</summary>
        public int SlotID;  //0~2
        /// <summary>是否新升级</summary>
        public bool IsLevelUp;
        /// <summary>洗练次数</summary>
        public int RefineNum;
    }


    /// <summary>
    /// Unlike PetAttributeResult, this and the two classes below are marked System.Serializable, so
    /// Unity can serialize their public fields.
    /// </summary>
    [System.Serializable]
    public class PetUpData
    {
        public int Id;
        public int CurLevel;
        public int NeedNum;
    }

    [System.Serializable]
    public class PetSkillPowerData
    {
        public string Quality;  //品质

        public int Value;       //技能 物理攻击 法术攻击 攻速 之类的

        public int RefineMaxLevel;  //所能洗练的最大的值
    }

    [System.Serializable]
    public class PetAttriPowerData
    {
        public string AttriQualityType;
        public int Value;
    }
}
