/*
 * Runs a six-slot fashion store whose slots are keyed 1 to 6, each holding a random fashion for
 * the matching FashionPos, with prices set on creation. The slots refresh when seven days have
 * passed since LastRefreshTime or when diamonds are paid. After each change the slot list is saved
 * both locally and to the server. Both load paths first fill every slot with random items, then
 * replace them wholesale with a saved list if one is non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;
using UnityEngine;

namespace IxdeZo.Data
{
	[Hotfix]
	[LuaCallCSharp]
	public class DressStoreManager : Singleton<DressStoreManager>
	{
		public Dictionary<int, StoreItemInfo> AllDressItemDic;

		public DressStoreManager()
		{
			this.AllDressItemDic = new Dictionary<int, StoreItemInfo>();
		}

		public DateTime LastRefreshTime
		{
			get;
			private set;
		}

		public TimeSpan RefreshTimeSpan
		{
			get
			{
				// Goes negative once the seven days have passed, so it is not clamped at zero.
				return this.NextFreshTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
			}
		}

		public DateTime NextFreshTime
		{
			get
			{
				// For example, a refresh stamped on day 1 at 10:00 is due on day 8 at 10:00.
				return this.LastRefreshTime.AddDays(7.0);
			}
		}

		public ObscuredInt RefreshDressStorePrice
		{
			get
			{
				// The price depends on the count of today's refreshes that DailyDataManager holds.
				return Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.DressStore, (int)Singleton<DailyDataManager>.Instance.DressStoreRefreshTime);
			}
		}

		[SingletonData("NewHeroData", new string[0])]
		public override void InitNewHeroData()
		{
			// RefreshDressItem stamps the time again and saves, so the slots and time are
			// persisted together.
			this.LastRefreshTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
			this.RefreshDressItem();
		}

		public void ReSetHeroData()
		{
			// Does not reset LastRefreshTime or save, so the weekly clock keeps running from the
			// last refresh.
			this.GoRefreshDressItem();
		}

		[SingletonData("InitEventListener", new string[0])]
		public override void InitEventListener()
		{
			Singleton<AccountManager>.Instance.ServerDataEvent += new AccountManager.ServerDataEventHandler(this.HandleTimeRelateEvent);
		}

		private void HandleTimeRelateEvent(JsonData data)
		{
			string text = data["DressLastRefreshTime"].ToString();
			// An empty string keeps the previous time.
			if (!string.IsNullOrEmpty(text))
			{
				this.LastRefreshTime = DateTime.Parse(text);
			}
			// If no time was ever set, the default DateTime plus seven days is already past, so a
			// refresh happens here.
			if (this.NextFreshTime <= MonoSingleton<ServerManager>.Instance.CurrentServerTime)
			{
				this.RefreshDressItem();
			}
		}

		public void RefreshDressStoreByDiamond()
		{
			if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, this.RefreshDressStorePrice, "刷新时装商店", IxviVexDataLog.ConsumeChangeType.RefreshDressStore))
			{
				this.GoRefreshDressItem();
				this.Save();
			}
		}

		public void BuyFashion(StoreItemInfo item)
		{
			// The event and save below run whether or not the cost check passed.
			if (RewardHelper.IsCostAvailable(UsedItemType.Fashion, item.Price, "purchase", IxviVexDataLog.ConsumeChangeType.Other))
			{
				item.SoldThisItem();
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "BuyFashion");
			this.Save();
		}

		private void GoRefreshDressItem()
		{
			for (int i = 1; i < 7; i++)
			{
				this.AllDressItemDic[i] = new StoreItemInfo();
			}
			// Each slot's key, its ID and the FashionPos value it draws from are the same number.
			for (int j = 1; j < 7; j++)
			{
				FashionInfo randomFashionInfo;
				randomFashionInfo = Singleton<FashionManager>.Instance.GetRandomFashionInfo((FashionPos)j);
				this.AllDressItemDic[j] = new StoreItemInfo(CommonRewardType.Fashion, randomFashionInfo.GetCopy());
				this.AllDressItemDic[j].ID = j;
				this.AllDressItemDic[j].GetItemPrice();
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshFashion");
		}

		public void RefreshDressItem()
		{
			this.LastRefreshTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
			this.GoRefreshDressItem();
			this.Save();
		}

		public void Save()
		{
			List<NormalStoreItemSaveData> list;
			list = new List<NormalStoreItemSaveData>();
			foreach (StoreItemInfo storeItemInfo in this.AllDressItemDic.Values)
			{
				list.Add(storeItemInfo.GetStoreItemData());
			}
			// The time is written as a string, which the server load path reads back with
			// DateTime.Parse.
			LocalSaveDataManager.Instance.SaveHeroData("_FashionStoreList", list);
			Singleton<ServerDataManager>.Instance.SaveDressStoreData(list, this.LastRefreshTime.ToString());
		}

		[SingletonData("LoadData", new string[0])]
		public void LoadDressStoreData()
		{
			// Random defaults keep all six slots filled when nothing is saved.
			for (int i = 1; i < 7; i++)
			{
				FashionInfo randomFashionInfo;
				randomFashionInfo = Singleton<FashionManager>.Instance.GetRandomFashionInfo((FashionPos)i);
				this.AllDressItemDic[i] = new StoreItemInfo(CommonRewardType.Fashion, randomFashionInfo.GetCopy());
				this.AllDressItemDic[i].ID = i;
				this.AllDressItemDic[i].GetItemPrice();
			}
			List<NormalStoreItemSaveData> list = LocalSaveDataManager.Instance.LoadHeroDataList<NormalStoreItemSaveData>("_FashionStoreList");
			if (list != null && list.Count > 0)
			{
				// Clearing first means the keys come only from the saved IDs, and Add throws if
				// two saved items share an ID.
				this.AllDressItemDic.Clear();
				foreach (NormalStoreItemSaveData storeItemSaveData in list)
				{
					StoreItemInfo storeItemInfo = new StoreItemInfo(storeItemSaveData);
					this.AllDressItemDic.Add(storeItemInfo.ID, storeItemInfo);
				}
			}
		}

		public void LoadDressStoreDataFromServer(JsonData data)
		{
			for (int i = 1; i < 7; i++)
			{
				FashionInfo randomFashionInfo;
				randomFashionInfo = Singleton<FashionManager>.Instance.GetRandomFashionInfo((FashionPos)i);
				this.AllDressItemDic[i] = new StoreItemInfo(CommonRewardType.Fashion, randomFashionInfo.GetCopy());
				this.AllDressItemDic[i].ID = i;
				this.AllDressItemDic[i].GetItemPrice();
			}
			JsonData jsonData = data["dressStoreData"];
			List<NormalStoreItemSaveData> list;
			// The slot list sits under dressStoreData.DressStoreData as JSON text, which is parsed
			// again here.
			list = JsonHelper.JsonToClasses<NormalStoreItemSaveData>(jsonData["DressStoreData"].ToString());
			if (list != null && list.Count > 0)
			{
				this.AllDressItemDic.Clear();
				foreach (NormalStoreItemSaveData current in list)
				{
					StoreItemInfo storeItemInfo = new StoreItemInfo(current);
					this.AllDressItemDic.Add(storeItemInfo.ID, storeItemInfo);
				}
			}
			// LastRefreshTime changes only when the key is present and non-empty.
			if (((IDictionary)jsonData).Contains("LastRefreshTime"))
			{
				string text = jsonData["LastRefreshTime"].ToString();
				if (!string.IsNullOrEmpty(text))
				{
					this.LastRefreshTime = DateTime.Parse(text);
				}
			}
		}
	}
}
