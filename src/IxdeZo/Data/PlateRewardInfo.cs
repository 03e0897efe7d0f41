using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Row of a turn plate table: slot Id (1-based, clockwise), its draw weight and its reward.
    /// GetTime groups the rows of the diamond plate by the draw they belong to (1 = first draw);
    /// the boss plate ignores it.
    /// </summary>
    [Serializable]
    public class PlateRewardData
    {
        public int Id;
        public int GetTime;
        public int DiamondCost;
        public int Weight;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
    }

    /// <summary>
    /// One slot of a turn plate: its reward, its draw weight and the angles (degrees) the wheel may
    /// stop at to land on it.
    /// </summary>
    [LuaCallCSharp]
    public class PlateRewardInfo
    {
        public int Id { get; private set; }

        public int Weight { get; private set; }

        public int DiamondCost { get; private set; }

        public CommonRewardData Reward { get; private set; }

        public float min { get; private set; }

        public float max { get; private set; }

        public PlateRewardInfo(PlateRewardData data, int slotCount)
        {
            Id = data.Id;
            Weight = data.Weight;
            DiamondCost = data.DiamondCost;
            CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
            Reward = RewardHelper.GetCommonReward(type, data.RewardID, data.RewardNum);
            // Each slot covers an equal sector; the stop angle keeps a margin from its edges.
            float sector = 360f / Math.Max(1, slotCount);
            min = (Id - 1) * sector + sector * 0.15f;
            max = Id * sector - sector * 0.15f;
        }

        /// <summary>
        /// Picks one slot by weight; null for an empty list.
        /// </summary>
        public static PlateRewardInfo PickByWeight(List<PlateRewardInfo> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }
            int total = 0;
            foreach (var info in list)
            {
                total += Math.Max(0, info.Weight);
            }
            if (total <= 0)
            {
                return list[UnityEngine.Random.Range(0, list.Count)];
            }
            int roll = UnityEngine.Random.Range(0, total);
            foreach (var info in list)
            {
                roll -= Math.Max(0, info.Weight);
                if (roll < 0)
                {
                    return info;
                }
            }
            return list[list.Count - 1];
        }
    }

    /// <summary>
    /// Saved state of the boss turn plate, sent in "plateData" (PlateData).
    /// </summary>
    public class PlateRewardSaveData
    {
        public int TurnPlateAvailableTimes;
        public int TurnPlateTimes;
        public int BossKillTimes;
        public int PlateVersion;
    }
}
