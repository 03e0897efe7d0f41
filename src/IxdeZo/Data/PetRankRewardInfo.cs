/*
 * Rank reward entry built from a table row. It adds ActivityType so that RankRewardList can filter
 * by the current activity.
 */
using System;
using IxdeZo.UI;
using UnityEngine;
using DG.Tweening;

namespace IxdeZo.Data
{
    public class PetRankRewardInfo : RankRewardInfo
    {
        public int ActivityType;
        public PetRankRewardInfo(PetRankRewardData data)
        {
            ID = data.ID;
            Rank = data.Rank;
            ActivityType = data.ActivityType;
            // Enum.Parse throws if RewardType is not a CommonRewardType name; theReward is
            // inherited from RankRewardInfo.
            theReward =RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType), data.RewardId, data.RewardNum);
        }
    }
}
