/*
 * Page for a power-rank activity. Awake caches child widgets, listens for "Data" messages and
 * makes the grow button open the strengthen popup. RefreshUI hides the rank list, asks the rank
 * manager for rank data, and fills the chest row and reward list at once. The rank list is shown
 * and filled only when a "getActivityPowerRank" message arrives. A "FinalAttriChange" message
 * redraws the chests. Both messages count only while this page is active and the activity popup is
 * open. OnDestroy removes the listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using FensaVel.UI;
using FensaVel;
using XLua;

[LuaCallCSharp(LuaCallCSharpFlag = GenFlag.No)]
public class ActivityPowerRankPageUI : BaseSecondPage 
{
	UISprite rewardBg;
	UISprite rankBg;

	LoopScrollView rewardScrollView;
	LoopScrollView rankScrollView;

	GameObject myRankBg;
	GameObject btn_grow;
	UILabel label_rank;
	List<GameObject> RankRewardList = new List<GameObject>();
	UISprite fullFillSprite;

	/// <summary>
	/// Each chest's Id is used as a key into AllRankChestInfo, so every assigned chest needs a
	/// matching entry there.
	/// </summary>
	[SerializeField]
	private ActivityChestHelper[] chests;
	
	public void Register(string type)
	{
		Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(EventHandler, type);
	}
	
	public void Obsolete()
	{
	}

	public void EventHandler(string key, System.Collections.Hashtable hash)
	{
		// Rank data arrives asynchronously after RefreshUI's request; the checks stop a hidden
		// page or closed popup from redrawing.
		if (gameObject.activeSelf && key == "getActivityPowerRank" && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
		{
			rankScrollView.gameObject.SetActive(true);
			RefreshRank();
		}
		if (gameObject.activeSelf && key == "FinalAttriChange" && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
		{
			//宝箱进度改变
			RefreshChest();
		}

	}
		
	public override void RefreshUI()
	{
		//无排行榜
		rankScrollView.gameObject.SetActive(false);
		Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.GetActivityPowerRank();
		RefreshChest();
		RefreshRankReward();
		
	}
	
	void Awake()
	{
		LoadContent();
		// Registers under "Data", the same key OnDestroy removes, so the handler is not left
		// behind after the page is destroyed.
		Register("Data");
		UIEventListener.Get(btn_grow).onClick = (GameObject go)=>{Singleton<MMUIManager>.Instance.OpenWindow("StrengthenPopup");};
		ActivityTips = "1.活动期间，战斗力达到指定要求即可获得活动宝箱奖励。\r\n2.活动截止时，战斗力达到排行榜要求的玩家可获得活动排行榜奖励，奖励通过邮件发放。\r\n3.排行榜截止时间与奖励发放时间都为活动截止日后一天早上5:00";
	}

	void OnDestroy()
	{
		Singleton<IxdeZo.Data.MessageManager>.Instance.RemoveListener(EventHandler, "Data");
	}

	public void LoadContent()
	{
		rewardBg =  this.gameObject.FindDeepChild<UISprite>("rewardBg");
		rankBg =  this.gameObject.FindDeepChild<UISprite>("rankBg");

		rewardScrollView =  this.gameObject.FindDeepChild<LoopScrollView>("rewardScrollView");
		rankScrollView =  this.gameObject.FindDeepChild<LoopScrollView>("rankScrollView");

		myRankBg =  this.gameObject.FindDeepChild("myRankBg").gameObject;
		label_rank = myRankBg.FindDeepChild<UILabel>("label_rank");
		btn_grow =  myRankBg.FindDeepChild("btn_grow").gameObject;
		fullFillSprite =  this.gameObject.FindDeepChild<UISprite>("fullFillSprite");
        label_timecount = this.gameObject.FindDeepChild<UILabel>("label_timecount");
	}
	
	public void RefreshChest()
	{
		foreach(var chest in chests)
		{
			chest.SetChestInfo(Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.AllRankChestInfo[chest.Id]);
		}
		// The progress bar uses the ID of the last completed chest met while iterating, at 0.2 per
		// step, clamped to 1. ID 3 gives 0.6 and ID 6 gives 1.2, clamped to 1. With no completed
		// chest the value stays 0 and a 0.05 sliver is shown instead.
		int IsRecDataNum = 0;
		foreach(var chestinfo in Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.AllRankChestInfo)
		{
			if (chestinfo.Value.IsCompleted)
			{
				IsRecDataNum = chestinfo.Value.ID;
			}
		}
		float IsRecDataFloat = 0.2f * IsRecDataNum;
      
		fullFillSprite.fillAmount = IsRecDataFloat > 1 ? 1 : IsRecDataFloat;
		if (IsRecDataNum < 1)
		{
			fullFillSprite.fillAmount = 0.05f;
		}
	}
	
	public void RefreshRankReward()
	{
		List<LoopItemData> s_LoopItems = new List<LoopItemData>();
		List<IxdeZo.Data.RankRewardInfo> RewardList = new List<IxdeZo.Data.RankRewardInfo>();
		RewardList = Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.PowerRankRewardInfo;
		// Background is 37 plus 47 per reward row, capped at 419. For example 5 rows give 272, and
		// 9 rows give 460, capped to 419.
		rewardBg.height = 37 + RewardList.Count * 47 >= 419 ? 419 : 37 + RewardList.Count * 47; 
		for(int i = 0; i < RewardList.Count; i++)
		{
			s_LoopItems.Add(new ActivityRankRewardItemUI.RankLoopData(RewardList[i]));
		}
		// OnInitRankRewardData is passed as the per-item binder for the looped list.
		rewardScrollView.CommonInitOrReset(s_LoopItems, OnInitRankRewardData);
	}
	
	/// <summary>
	/// The cast gives null unless the item is ActivityRankRewardItemUI.RankLoopData, so only lists
	/// built by RefreshRankReward fit this binder.
	/// </summary>
	void OnInitRankRewardData(LoopItemObject heroData, LoopItemData itemData)
	{
		var rdData = itemData as ActivityRankRewardItemUI.RankLoopData;
		var rankelement = heroData.widget.GetComponent<ActivityRankRewardItemUI>();
		rankelement.SetRankReward(rdData.TheRankReward);
	}
	
	public void RefreshRank()
	{
		List<LoopItemData> s_LoopItems = new List<LoopItemData>();
		List<IxdeZo.Data.ActivityPowerInfo> RankList = new List<IxdeZo.Data.ActivityPowerInfo>();
		RankList = Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.ActivityPowerRank;
		// Shows the player's own power rank, with the number wrapped in NGUI colour tags.
		label_rank.text = string.Format("第[6DF144FF]{0}[-]名",IxdeZo.User.Me.CurHero.PowerRank.ToString());
		// Fixed at the same 419 cap used for the reward background.
		rankBg.height = 419; 
		for(int i = 0; i < RankList.Count; i++)
		{
			s_LoopItems.Add(new ActivityRankItemUI.RankLoopData(RankList[i]));
		}
		rankScrollView.CommonInitOrReset(s_LoopItems, OnInitRankData);
	}
	
	void OnInitRankData(LoopItemObject heroData, LoopItemData itemData)
	{
		var rdData = itemData as ActivityRankItemUI.RankLoopData;
		var rankelement = heroData.widget.GetComponent<ActivityRankItemUI>();
		rankelement.SetPvpInfo(rdData.TheRankReward);
	}
}
