/*
 * Sells gold for diamonds, either one purchase or five at once. Each purchase is priced by
 * CommonData from today's purchase count in DailyDataManager. The gold for each purchase comes
 * from the offline bonus table, looked up with a value that grows with the lifetime purchase count
 * in GameStatisticsData. Each successful purchase raises the daily count, so the next price is
 * read after that increment.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class PurchaseGoldManager : Singleton<PurchaseGoldManager>
	{
		#region 属性

		/// <summary>
		/// 购买一次银币的元宝价格
		/// </summary>
		/// <value>The the once price gold.</value>
		public ObscuredInt BuyOncePrice
		{
			get
			{
				return Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.PurchaseGold,
					(int)Singleton<DailyDataManager>.Instance.PurchaseGoldTime_Num);
			}
		}

		/// <summary>
		/// 买银币获得银币数
		/// </summary>
		/// <value>The reward gold.</value>
		public float RewardGoldOnce
		{
			get
			{
				double baseCount;
				// Example: with 10 lifetime purchases baseCount is 190 and the lookup value is 180
				// + 190 = 370; from 120 purchases on, baseCount stays 120 and the lookup value is
				// 300.
				if ((int)Singleton<GameStatisticsData>.Instance.PurchaseGoldNum >= 120)
					baseCount = 120;
				else
					baseCount = BaseMin + (int)Singleton<GameStatisticsData>.Instance.PurchaseGoldNum;
				OfflineBonusInfo info = Singleton<OfflineBonusManager>.Instance.GetOfflineBonus(BaseMin + baseCount);
				return info.Gold;
			}
		}

		public ObscuredInt Buy5Price
		{
			get
			{
				int result=0;
				int purchaseNumCount = (int)Singleton<DailyDataManager>.Instance.PurchaseGoldTime_Num;
				// Sums five successive tier prices starting at today's count, e.g. count 2 adds
				// the prices for counts 2, 3, 4, 5 and 6, matching the five increments BuyFive
				// makes.
				for (int i = 0; i < 5; i++)
				{
					result += (int)Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.PurchaseGold, purchaseNumCount);
					purchaseNumCount++;
				}
				return result;
			}
		}


		public double BaseMin
		{
			get
			{
				return 180;
			}
		}

		#endregion

		#region 方法

		public void BuyOnce()
		{
			if ((int)Singleton<DailyDataManager>.Instance.LeftPurchaseGoldTime <= 0)
			{
				MessageHelper.ShowTimesUsedUpMessage(PurchaseTimesType.PurchaseGold);
				return;
			}
			if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, BuyOncePrice, "购买一次银币",
				IxviVexDataLog.ConsumeChangeType.PurchaseGoldOnce))
			{
				int addNum = (int)RewardGoldOnce;
				User.Me.CurHero.Gold += addNum;
				// The daily count is raised only after a successful charge, so the next
				// BuyOncePrice reads the next tier.
				Singleton<DailyDataManager>.Instance.PurchaseGoldTime_Num++;
				Singleton<MessageManager>.Instance.CastEvent("Data", null, null, "buyGoldOnce");
				CommonRewardData dataOne = new CommonRewardData(CommonRewardType.Gold, addNum); ;
				RewardHelper.ShowCommonRewardPopup(
					new CommonRewardData[]
					{
						dataOne
					});
			}
		}

		public void BuyFive()
		{
			// BuyFive needs all five daily purchases left; with four or fewer it shows the used-up
			// message and buys nothing.
			if ((int)Singleton<DailyDataManager>.Instance.LeftPurchaseGoldTime < 5)
			{
				MessageHelper.ShowTimesUsedUpMessage(PurchaseTimesType.PurchaseGold);
				return;
			}
			if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, Buy5Price, "购买五次银币",
				IxviVexDataLog.ConsumeChangeType.PurchaseGoldFifth))
			{
				int addGold = 0;
				for (int i = 0; i < 5; i++)
				{
					float addNum = RewardGoldOnce;
					addGold +=(int) addNum;
					User.Me.CurHero.Gold += addNum;
					Singleton<DailyDataManager>.Instance.PurchaseGoldTime_Num++;
				}
				Singleton<MessageManager>.Instance.CastEvent("Data", null, null, "buyGoldFive");
				CommonRewardData dataOne = new CommonRewardData(CommonRewardType.Gold, addGold); ;
				RewardHelper.ShowCommonRewardPopup(
					new CommonRewardData[]
					{
						dataOne
					});
				
			}
		}

		#endregion
	}
}
