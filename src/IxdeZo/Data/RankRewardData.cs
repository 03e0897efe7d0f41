/*
 * Plain data holders for rank lists and rank rewards. Only RankRewardInfo has logic: it turns a
 * serialized reward row into a reward object.
 */
using System;
using UnityEngine;

namespace IxdeZo.Data
{
    [Serializable]
    public class RankRewardData
    {
        public int ID;
        /// <summary>
        /// Kept as text, the same as RewardType, which RankRewardInfo parses later.
        /// </summary>
        public string Rank;
        public string RewardType;
        public int RewardId;
        public int RewardNum;
    }

    public class PvpDamageAccountInfo
    {

        public string HeroUUID;

        public int Rank;

        public string Name;

        public int PvpDamageAccount;

        public PvpDamageAccountInfo(string uuid,string name,int rank,int damage)
        {
            HeroUUID = uuid;
            Name = name;
            Rank = rank;
            PvpDamageAccount = damage;
        }
    }

    public class ActivityPowerInfo
    {

        public string HeroUUID;

        public int Rank;

        public string Name;

        public ActivityPowerInfo(string uuid, string name, int rank )
        {
            HeroUUID = uuid;
            Name = name;
            Rank = rank;
        }
    }

    public class RankRewardInfo
    {
        public int ID;
        public string Rank;
        public CommonRewardData theReward;

        /// <summary>
        /// Leaves every field at its default, so theReward is null.
        /// </summary>
        public RankRewardInfo()
        {
        }

        public RankRewardInfo(RankRewardData data)
        {
            ID = data.ID;
            Rank = data.Rank;
            // RewardType must spell a CommonRewardType member or its number, or Enum.Parse throws.
            // The parsed type, RewardId and RewardNum then go to RewardHelper.GetCommonReward.
            theReward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType),data.RewardType),data.RewardId,data.RewardNum);
        }
    }

   public class GuildTotalPowerInfo
    {
        public int Rank;
        public int GuildId;
        public int GuildIcon;
        public string GuildName;
        public int GuildLevel;

        public int Power;

        public string GuildMember;
    }

}
