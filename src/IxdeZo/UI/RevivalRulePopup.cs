/*
 * Explains the rebirth rules. It lists the reward labels from UpgradeManager and formats the
 * silver exchange thresholds into a fixed rule text. The thresholds come from LocalData rows whose
 * Id equals the current rebirth level plus one, taken in their stored order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	public class RevivalRulePopup : MMUIBaseWindow
	{
		private UILabel label_rule;

		private UILabel label_reward;

		private GameObject btn_close;

		/// <summary>
		/// Bracketed colour codes and [-] are label markup. The placeholders {0} to {3} receive the
		/// threshold numbers.
		/// </summary>
		private string ruleContent = "[70B4E7FF]1.拥有的银币将被兑换元宝,规则如下:\r\n"
									+ "    0~{0}银币→50元宝\r\n"
									+ "    {1}~{2}银币→100元宝\r\n"
									+ "    {3}银币以上→200元宝\r\n"
		                            + "2.关卡进度,角色等级,装备精炼等级,圣器，技能等级将被重置\r\n"
		                            + "3.侍宠等级将重置并返还60%侍宠口粮。每只侍宠单独计算，若所需返回的经验少于一个六喜丸子则不返还。\r\n"
                                    + "4.[-][FF964BFF]全部装备[-][70B4E7FF](包括已装备的)将被自动转化为锻造点\r\n"
		                            + "5.除九色补天石外所有的精炼进阶材料将被回收\r\n"
		                            + "6.符文，技能解锁进度，荣誉值等将[-][FF964BFF]完全保留[-][70B4E7FF]\r\n"
                                    + "7.部分系统需重新解锁\r\n"
                                    + "8.当前战斗会[-][FF964BFF]直接结束[-]";
		#region 初始化开始


		public override void LoadContent()
		{
			label_rule = gameObject.FindDeepChild<UILabel>("label_rule");
			label_reward = gameObject.FindDeepChild<UILabel>("label_reward");
			btn_close = gameObject.FindDeepChild("btn_close").gameObject;
			
		}
		
		#endregion

		public void ClosePage(GameObject btn)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("RevivalRulePopup");
		}

		public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash,windowInfoData);

			RefreshUI();
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener.Get(btn_close).onClick = ClosePage;
		}
		
		public void RefreshUI()
		{			
			string reward = string.Empty;
			
			foreach (string label in Singleton<UpgradeManager>.Instance.RewardLabelList)
			{
				
				reward += label;
				reward += "\r\n";
			}

			List<RebornExchangeRate> rebornNum = new List<RebornExchangeRate>();
		    rebornNum.Clear();
		    foreach (RebornExchangeRate rebornExchangeRate in MonoSingleton<LocalData>.Instance.RebornExchangeRateData)
			{
				// At rebirth level 2, only rows with Id 3 are kept.
				if (rebornExchangeRate.Id == (int)(Singleton<UpgradeManager>.Instance.ReBornLevel) + 1)
				{
					rebornNum.Add(rebornExchangeRate);
				}
			}
			
			// At least three matching rows are needed. Row 0 fills both {0} and {1}, so one
			// GoldNum both ends the first tier and starts the second. Rows 1 and 2 fill {2} and
			// {3}.
			label_rule.text = string.Format(ruleContent, rebornNum[0].GoldNum.ToString(), rebornNum[0].GoldNum.ToString(), rebornNum[1].GoldNum.ToString(), rebornNum[2].GoldNum.ToString());
			label_reward.text = reward;
		}
	}
}
