using System;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// The chest of the big map that opens after stage Id * 10, built from a StageChestData row.
    /// It is an EDStageChestInfo (an id with its reward list) read from the config table; Id is
    /// that ID.
    /// </summary>
    public class StageChestInfo : EDStageChestInfo
    {
        public int Id
        {
            get { return ID; }
        }

        public StageChestInfo(StageChestData data) : base(data.Id, ReadRewards(data))
        {
        }

        /// <summary>
        /// The four type/id/number slots of the row, skipping an empty type or a zero number.
        /// </summary>
        private static List<CommonRewardData> ReadRewards(StageChestData data)
        {
            List<CommonRewardData> list = new List<CommonRewardData>();
            AddReward(list, data.RewardType1, data.RewardID1, data.RewardNum1);
            AddReward(list, data.RewardType2, data.RewardID2, data.RewardNum2);
            AddReward(list, data.RewardType3, data.RewardID3, data.RewardNum3);
            AddReward(list, data.RewardType4, data.RewardID4, data.RewardNum4);
            return list;
        }

        private static void AddReward(List<CommonRewardData> list, string type, int id, int num)
        {
            if (string.IsNullOrEmpty(type) || num == 0)
            {
                return;
            }
            CommonRewardData reward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), type), id, num);
            if (reward != null)
            {
                list.Add(reward);
            }
        }
    }
}
