/*
 * Keeps the player's held stage chests in one list and persists every change both to local hero
 * data and to the server. GetStageChest appends a chest and saves it. UseStageChest grants and
 * logs the chest's rewards, drops the chest, saves and broadcasts an event. The two load methods
 * replace the list from local save data or from a server JSON payload, and InitNewHeroData empties
 * it for a new hero.
 */
using System;
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
	[Hotfix(HotfixFlag.Stateless)]
	[LuaCallCSharp(GenFlag.No)]
	public class EDStageChestManager : Singleton<EDStageChestManager>
	{
		public List<EDStageChestInfo> CurrentStageChestInfo;

		public EDStageChestManager()
		{
			this.CurrentStageChestInfo = new List<EDStageChestInfo>();
		}

		[SingletonData("NewHeroData", new string[]
		{
		})]
		public override void InitNewHeroData()
		{
			this.CurrentStageChestInfo.Clear();
		}

		public void UseStageChest(EDStageChestInfo chest)
		{
			// Rewards are granted and logged before the list is checked, so they are paid even
			// when the chest is not in CurrentStageChestInfo.
			RewardHelper.GetReward(chest.RewardList, RewardSourceType.NormalStage);
			RewardHelper.RewardFigureOut("关卡宝箱", chest.RewardList, IxviVexDataLog.ChangeType.StagChest);
			if (this.CurrentStageChestInfo.Contains(chest))
			{
				this.CurrentStageChestInfo.Remove(chest);
			}
			// Saving after the removal means the used chest is left out of both the local and the
			// server copies.
			this.SaveStageChestData();
			Singleton<MessageManager>.Instance.CastEvent("Data", "UseStageChest");
		}

		public void GetStageChest(List<CommonRewardData> rewardList)
		{
			// The ID comes from the list position: holding two chests gives the new one ID 3.
			EDStageChestInfo item = new EDStageChestInfo(this.CurrentStageChestInfo.Count + 1, rewardList);
			this.CurrentStageChestInfo.Add(item);
			this.SaveStageChestData();
			Singleton<MessageManager>.Instance.CastEvent("Data", "GetNewStageChest");
		}

		public void SaveStageChestData()
		{
			List<EDStageChestInfoSaveData> list = new List<EDStageChestInfoSaveData>();
			foreach (EDStageChestInfo edstageChestInfo in this.CurrentStageChestInfo)
			{
				list.Add(edstageChestInfo.GetSaveData());
			}
			// The same record list goes to local storage under this key and to the server, so the
			// two copies stay in step.
			LocalSaveDataManager.Instance.SaveHeroData("_EDStageChestData", list);
			Singleton<ServerDataManager>.Instance.SaveStageChestData(list);
		}

		[SingletonData("LoadData", new string[]
		{
		})]
		public void LoadStageChestData()
		{
			// Clearing first makes a load replace the list rather than append to it, and a null
			// result (nothing saved) leaves it empty.
			this.CurrentStageChestInfo.Clear();
			List<EDStageChestInfoSaveData> list = LocalSaveDataManager.Instance.LoadHeroDataList<EDStageChestInfoSaveData>("_EDStageChestData");
			if (list != null)
			{
				foreach (EDStageChestInfoSaveData saveData in list)
				{
					this.CurrentStageChestInfo.Add(new EDStageChestInfo(saveData));
				}
			}
		}

		public void LoadStageChestDataFromServer(JsonData data)
		{
			this.CurrentStageChestInfo.Clear();
			// The payload must contain an "edStageChestData" object whose "EDStageChestData" field
			// holds the record array as JSON text. Unlike SaveStageChestData, nothing is written
			// back here.
			JsonData jsonData = data["edStageChestData"];
			List<EDStageChestInfoSaveData> list = JsonHelper.JsonToClasses<EDStageChestInfoSaveData>(jsonData["EDStageChestData"].ToString());
			if (list != null)
			{
				foreach (EDStageChestInfoSaveData saveData in list)
				{
					this.CurrentStageChestInfo.Add(new EDStageChestInfo(saveData));
				}
			}
		}
	}
}
