/*
 * Stores a pet egg as an id plus a list of rewards. It converts to and from PetEggSaveData by
 * serializing the rewards' save forms into one JSON string.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// 宠物蛋
    /// </summary>
    public class PetEggInfo
    {
        public int ID;

        public List<CommonRewardData> RewardList = new List<CommonRewardData>();

        public PetEggInfo(List<CommonRewardData> theList, int i)
        {
            RewardList.Clear();
            // The caller's list is kept by reference, so later changes to it show up in the egg.
            RewardList = theList;
            ID = i;
        }

        public PetEggInfo(PetEggSaveData data)
        {
            ID = data.ID;
            // The reverse of GetSaveData: the JSON in RewardSaveKey is parsed back into save
            // records, and each one is rebuilt as a CommonRewardData.
            List<CommonRewardSaveData> list = JsonHelper.JsonToClasses<CommonRewardSaveData>(data.RewardSaveKey);
            if (RewardList == null)
            {
                RewardList = new List<CommonRewardData>();
            }
            RewardList.Clear();
            foreach (CommonRewardSaveData data2 in list)
            {
                RewardList.Add(new CommonRewardData(data2));
            }
        }

        /// <summary>
        /// 序列化存储
        /// </summary>
        public PetEggSaveData GetSaveData()
        {
            PetEggSaveData result = new PetEggSaveData();
            result.ID = ID;
            List<CommonRewardSaveData> list = new List<CommonRewardSaveData>();
            foreach (CommonRewardData rewardList in RewardList)
            {
                list.Add(rewardList.GetSaveData());
            }
            result.RewardSaveKey = JsonHelper.Serialize(list);
            return result;
        }
    }

    public class PetEggSaveData
    {
        public int ID;

        public string RewardSaveKey;
    }
}
