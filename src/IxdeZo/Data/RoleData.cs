/*
 * Serializable save records for a hero: shared currencies, progress and shop counters, six base
 * attributes, slot-to-ID pairs for skills and talents, and talent fragment counts. Each type holds
 * only plain fields, and those with constructors also keep an empty one that leaves every field at
 * its default.
 */
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    #region 英雄通用存档数据
    [Serializable]
    public class HeroCommonSaveData
    {
        //玩家等级经验
        public int BagCapacity;
        /// <summary>
        /// CurMaxStage through FriendCoin store progress and currency totals; gold and experience
        /// are floats, and the other amounts are ints.
        /// </summary>
        public int CurMaxStage;
        public int LeftAttribute;
        public int CurLevel;
        public float CurExp;
        public float Gold;
        public int Diamond;
        public int MeltValue;
        public int CurrentHonour;
        public int FriendCoin;

        /// <summary>
        /// 公会战本周累计获得荣誉
        /// </summary>
        public int TotalHonour;

        /// <summary>
        /// 问鼎记录奖杯数
        /// </summary>
        public int BonusScore;

        /// <summary>
        /// 今日问鼎获胜次数
        /// </summary>
        public int WinCount;

        /// <summary>
        /// 今日问鼎失败或平局次数
        /// </summary>
        public int LoseCount;

        /// <summary>
        /// 扫荡宝箱领取记录
        /// </summary>
        public List<int> StageChestGetData;

        /// <summary>
        /// 可购货币商店当天购买次数
        /// </summary>
        public int DiscountCount;

        /// <summary>
        /// 可购货币商店刷新版本号
        /// </summary>
        public int DiscountVersion;

        /// <summary>
        /// 可购货币商店（宠物）当天购买次数
        /// </summary>
        public int PetDiscountCount;

        /// <summary>
        /// 可购货币商店刷新版本号（宠物）
        /// </summary>
        public int PetDiscountVersion;
    }

    #endregion

    #region 经验玩家属性
    /// <summary>
    /// Stores six attribute values as floats, matching the six growth rates kept per hero.
    /// </summary>
    [Serializable]
    public class UserAttriSaveData
    {
        public float Strength;
        public float Agility;
        public float Intelligence;
        public float Spirit;
        public float Stamina;
        public float Luck;
    }
    #endregion

    #region 技能存档数据

    [Serializable]
    public class SkillSlotSaveData
    {
        public int SlotID;
        public int SkillID;

        /// <summary>
        /// Pairs a slot position with the skill placed in it.
        /// </summary>
        public SkillSlotSaveData(int sId, int skillId)
        {
            SlotID = sId;
            SkillID = skillId;
        }

        public SkillSlotSaveData()
        {
        }
    }
    #endregion

    #region 天赋存档信息
    // 天赋存档信息
    [Serializable]
    public class GeniusSlotSaveData
    {
        public int SlotID;
        public int GeniusID;
        /// <summary>
        /// Pairs a talent slot with the talent ID equipped in it.
        /// </summary>
        public GeniusSlotSaveData(int sId, int gId)
        {
            SlotID = sId;
            GeniusID = gId;
        }

        public GeniusSlotSaveData()
        {
        }
    }

    /// <summary>
    /// 天赋碎片信息
    /// </summary>
    [Serializable]
    public class GeniusFragSaveData
    {
        public int GeniusID;
        /// <summary>
        /// Holds the fragment count for the talent in GeniusID; GeniusManager.GetGeniusUpgradeNum
        /// gives the count needed for each level.
        /// </summary>
        public int CurNum;

        public GeniusFragSaveData(int geId,int num)
        {
            GeniusID = geId;
            CurNum = num;
        }

        /// <summary>
        /// The empty constructor leaves GeniusID and CurNum at 0.
        /// </summary>
        public GeniusFragSaveData()
        {
        }
    }
    #endregion
}
