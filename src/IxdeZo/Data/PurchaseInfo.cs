/*
 * Wraps a configured diamond tier from PurchaseData in obscured values so it can be sold through
 * the SDK payment flow. It keeps its purchase count in step with the server, so TotalValue can
 * switch from the first-purchase bonus to the repeat bonus.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
	/// <summary>
	/// 钻石档次的实例类
	/// </summary>
	public class PurchaseInfo : PurchaseBaseInfo
	{
	    #region 属性

		/// <summary>
		/// 档位奖励钻石
		/// </summary>
		public override ObscuredInt RewardDiamond { get; set; }

		/// <summary>
		/// 档位首次充值奖励钻石
		/// </summary>
		public ObscuredInt FirstDiamond;

		/// <summary>
		/// 档位额外赠送钻石
		/// </summary>
		public ObscuredInt BonusDiamond;

		/// <summary>
		/// 购买总价值 = 奖励钻石 + 首次充值奖励钻石（已购买过则为额外赠送钻石）
		/// </summary>
		/// <value>The total value.</value>
		public ObscuredInt TotalValue
		{
			get
			{
				// Example: RewardDiamond 60, FirstDiamond 60 and BonusDiamond 6 give 120 before
				// any purchase and 66 after one.
				return (ObscuredInt)((int)RewardDiamond + (int)(PurchaseTimes > 0 ? BonusDiamond : FirstDiamond));
			}
		}


		public PurchaseManager.PurchaseCallBackHandler PurchaseFailCallBack;

		#endregion

		#region 构造

		/// <summary>
		/// PurchaseInfo的构造
		/// </summary>
		/// <param name="data">Data.</param>
		public PurchaseInfo(PurchaseData data)
		{
			PurchaseID = data.PurchaseID;
			Price = (ObscuredInt)data.Price;
			RewardDiamond = (ObscuredInt)data.RewardDiamond;
			BonusDiamond = (ObscuredInt)data.BonusDiamond;
			FirstDiamond = (ObscuredInt)data.FirstDiamond;
			ProductID = data.ProductID;
			this.PurchaseType = "Diamond";
			// Name and description show the amounts multiplied by 10, e.g. Price 6 gives "60元宝补偿";
			// SDKPayMentManager matches this name against purchase mail values.
			ProductName =(int)Price * 10+"元宝补偿";
			ProductDescribe = string.Format("内含{0}元宝及赠品", ((int)RewardDiamond * 10).ToString());

			PurchaseSuccessCallBack = () => { Singleton<MessageManager>.Instance.CastEvent("Data", null, this, "purchaseDiamond"); };
		}

		#endregion

		public void RefreshPurchaseData(LitJson.JsonData psData)
		{
			PurchaseTimes =Int32.Parse(psData["PurchaseTimes"].ToString());
		}


	}

}
