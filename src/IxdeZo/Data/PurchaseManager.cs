/*
 * Builds one PurchaseInfo per configured diamond tier, keyed by ProductID, and registers each with
 * SDKPayMentManager's shared list. It refreshes their purchase counts whenever the account reports
 * server data.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace IxdeZo.Data
{
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class PurchaseManager : Singleton<PurchaseManager>
	{
		/// <summary>
		/// [ID, data]
		/// </summary>
		public Dictionary<string, PurchaseInfo> ProductDic = new Dictionary<string, PurchaseInfo>();

		public delegate void PurchaseCallBackHandler();


		#region 继承

		// 初始化档次数据
		[SingletonDataAttribute("Init")]
		public override void InitLocalData()
		{
			MonoSingleton<LocalData>.Instance.PurchaseDiamondList.ForEach((item) =>
			{
				// Dictionary.Add throws on a repeated ProductID, so the configured tiers must have
				// distinct ids.
				ProductDic.Add(item.ProductID, new PurchaseInfo(item));
			});

			foreach(var data in ProductDic.Values) {
				Singleton<SDKPayMentManager>.Instance.AllPurchaseList.Add(data.ProductID, data);
			}
		}

		[SingletonDataAttribute("InitEventListener")]
		public override void InitEventListener()
		{
			Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefreshEvent;
		}

		#endregion


		//登陆和刷新时的处理
		public void HandleLoginOrRefreshEvent(LitJson.JsonData data)
		{
			LoadPurchaseServerData(data);
		}

		//载入服务器端数据
		public void LoadPurchaseServerData(LitJson.JsonData data)
		{
			// Data without a purchaseData key is ignored. The value is a JSON string that is
			// parsed again into an array of per-product records, and records with unknown
			// ProductIDs are skipped.
			if (((IDictionary)data).Contains("purchaseData"))
			{
				JsonData psData =
					LitJson.JsonMapper.ToObject(data["purchaseData"].ToString());
				for (int i = 0; i < psData.Count; i++)
				{
					if (ProductDic.ContainsKey(psData[i]["ProductID"].ToString()))
					{ 
						ProductDic[psData[i]["ProductID"].ToString()].RefreshPurchaseData(psData[i]);
					}
				}

			}
		}

	}
}
