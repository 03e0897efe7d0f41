using System;

namespace IxdeZo.Data
{
	/// <summary>
	/// 游戏内采集的数据
	/// </summary>
	[Serializable]
	public class PurchaseData
	{
		/// <summary>
		/// 购买钻石时的档次ID
		/// </summary>
		public int PurchaseID;

		/// <summary>
		/// 档位价格
		/// </summary>
		public int Price;

		/// <summary>
		/// 档位奖励钻石
		/// </summary>
		public int RewardDiamond;

		/// <summary>
		/// 档位首次充值奖励钻石
		/// </summary>
		public int FirstDiamond;

		/// <summary>
		/// 档位额外赠送钻石
		/// </summary>
		public int BonusDiamond;

		/// <summary>
		/// 档位P2个商品ID
		/// </summary>
		public string ProductID;

		/// <summary>
		/// 档位名称
		/// </summary>
		public string ProductName;
	}

	/// <summary>
	/// Maps a compensation mail id to the product it grants; looked up when a compensation mail is
	/// received.
	/// </summary>
	[Serializable]
	public class CompensateData
	{
		public string CompensateId;

		/// <summary>
		/// Must match a key in AllPurchaseList, or the compensation mail is ignored.
		/// </summary>
		public string ProductId;
	}
}
