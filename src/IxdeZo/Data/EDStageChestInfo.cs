/*
 * Represents a stage chest as an ID plus a reward list, and converts it to and from a flat save
 * record that holds the rewards as one JSON string. GetSaveData turns each reward into its save
 * form and serializes the list. The save-record constructor parses that string back and rebuilds
 * each reward in order.
 */
using System.Collections.Generic;
using LitJson;

namespace IxdeZo.Data
{
	public class EDStageChestInfoSaveData
	{
		public int ID;

		public string ChestListSaveKey;
	}

	public class EDStageChestInfo
	{
		public int ID;

		public List<CommonRewardData> RewardList { get; private set; }

		public bool IsBoss
		{
			get
			{
				// A chest with four or more rewards counts as a boss chest; for example, three
				// rewards gives false.
				return this.RewardList.Count > 3;
			}
		}

		public EDStageChestInfo(int id, List<CommonRewardData> rewardList)
		{
			this.ID = id;
			this.RewardList = rewardList;
		}

		public EDStageChestInfo(EDStageChestInfoSaveData data)
		{
			this.ID = data.ID;
			List<CommonRewardSaveData> commonRewardSaveDataList = JsonHelper.JsonToClasses<CommonRewardSaveData>(data.ChestListSaveKey);
			// In a constructor RewardList has not been set yet, so a new list is always created
			// here and the Clear below empties nothing.
			if (this.RewardList == null)
			{
				this.RewardList = new List<CommonRewardData>();
			}
			this.RewardList.Clear();
			foreach (CommonRewardSaveData saveData in commonRewardSaveDataList)
			{
				this.RewardList.Add(new CommonRewardData(saveData));
			}
		}

		public EDStageChestInfoSaveData GetSaveData()
		{
			EDStageChestInfoSaveData edstageChestInfoSaveData = new EDStageChestInfoSaveData();
			edstageChestInfoSaveData.ID = this.ID;
			List<CommonRewardSaveData> commonRewardSaveDataList = new List<CommonRewardSaveData>();
			foreach (CommonRewardData reward in this.RewardList)
			{
				commonRewardSaveDataList.Add(reward.GetSaveData());
			}
			edstageChestInfoSaveData.ChestListSaveKey = JsonHelper.Serialize(commonRewardSaveDataList);
			return edstageChestInfoSaveData;
		}
	}
}
