/*
 * Serializable offline-reward row: an ID, the reward type as text, the reward ID and the amount.
 */
namespace IxdeZo.Data
{
	[System.Serializable]
	public class OfflineRewarData
	{
		public int Id;

		public string RewardType;

		public int RewardID;

		public int RewardNum;
	}
}
