/*
 * Activity page that shows the account's total recharge, a diamond figure derived from it, the
 * activity period and a rules popup, and it sends the player to the purchase window. Awake
 * resolves the widgets and sets the rules text before SetActivityInfo and RefreshUI use them.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class diamondPageUI : BaseSecondPage
{
	private UILabel label_rmb;
	private UILabel label_diamond;
	private GameObject btn_go;

	public diamondPageUI()
	{
	}

	private void Awake()
	{
		this.LoadContent();
		UIEventListener.Get(this.btn_go).onClick = new UIEventListener.VoidDelegate(this.GoPurchase);
		this.ActivityTips = "1.此次测试期间充值的元宝将在公测的时候返还130%";
	}

	private void LoadContent()
	{
		this.label_rmb = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_rmb");
		this.label_diamond = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_diamond");
		this.label_timecount = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_time");
		this.btn_go = MMUIHelper.FindDeepChild(base.gameObject, "btn_go").gameObject;
	}

	public override void SetActivityInfo(ActivityInfo activity)
	{
		if (activity == null)
		{
			return;
		}
		// The help button is looked up on each call and its handler is replaced rather than added,
		// so repeated calls do not stack handlers.
		this.btn_help = MMUIHelper.FindDeepChild(base.gameObject, "btn_help").gameObject;
		UIEventListener.Get(this.btn_help).onClick = delegate(GameObject go)
		{
			MessageHelper.ShowNormalText(this.ActivityTips, "活动规则");
		};
		// A begin date at or before year 1000, such as the default DateTime, gets the open-ended
		// label instead of a date range.
		if (activity.BeginDate <= new DateTime(1000, 1, 1))
		{
			this.label_timecount.text = "游戏运营期间";
			return;
		}
		// The end of the range is shown one day before EndDate.
		this.label_timecount.text = string.Concat(new string[]
		{
			activity.BeginDate.ToString("MM月dd日"),
			"到",
			activity.EndDate.AddDays(-1.0).ToString("MM月dd日")
		});
	}

	public override void RefreshUI()
	{
		this.label_rmb.text = "¥" + Singleton<SDKPayMentManager>.Instance.AccountTotalMoney.ToString();
		// The diamond figure is the total times 13, so a total of 10 shows 130.
		this.label_diamond.text = (Singleton<SDKPayMentManager>.Instance.AccountTotalMoney * 13).ToString();
	}

	private void GoPurchase(GameObject btn)
	{
		Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup", null);
		Singleton<MMUIManager>.Instance.CloseWindow("EDActivityPopup", null);
	}
}
