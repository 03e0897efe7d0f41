/*
 * Page for a PvP damage-rank activity, laid out like the power-rank page but without chests. Awake
 * caches widgets, listens for "Data" messages and wires the grow button. RefreshUI hides the rank
 * list, requests damage-rank data and fills the reward list at once. The rank list appears only
 * when a "getPvpDamageRank" message arrives while this page is active and the activity popup is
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
public class ActivityPvpDamageRankPageUI : BaseSecondPage 
{
	UISprite rewardBg;
	UISprite rankBg;
	
	LoopScrollView rewardScrollView;
	LoopScrollView rankScrollView;
	
	GameObject myRankBg;
	GameObject btn_grow;
	UILabel label_rank;


	public void Register(string type)
	{
		Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(EventHandler, type);
	}
	
	public void Obsolete()
	{
	}
	
	public void EventHandler(string key, System.Collections.Hashtable hash)
	{
		// Rank data comes back as a message after the request in RefreshUI; the guards keep a
		// hidden page or closed popup from redrawing.
		if (gameObject.activeSelf && key == "getPvpDamageRank" && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
		{
			rankScrollView.gameObject.SetActive(true);
			RefreshRank();
		}
	}
	
	public override void RefreshUI()
	{
		//无排行榜
		rankScrollView.gameObject.SetActive(false);
		// Only sends the request; the rank list fills later through EventHandler.
		Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.GetPvpDamageRank();
		RefreshRankReward();
		
	}
	
	void Awake()
	{
		LoadContent();
		Register("Data");
		UIEventListener.Get(btn_grow).onClick = (GameObject go)=>{Singleton<MMUIManager>.Instance.OpenWindow("StrengthenPopup");};
		ActivityTips = "1.活动期间，每天在比武场战斗中造成伤害上榜的玩家可获得奖励。\r\n2.奖励通过邮件发放。\r\n3.排行榜截止时间与奖励发放时间都为活动截止日后一天早上5:00";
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
        label_timecount = this.gameObject.FindDeepChild<UILabel>("label_timecount");
    }
	
	public void RefreshRankReward()
	{
		List<LoopItemData> s_LoopItems = new List<LoopItemData>();
		List<IxdeZo.Data.RankRewardInfo> RewardList = new List<IxdeZo.Data.RankRewardInfo>();
		RewardList = Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.PvpDamageRewardInfo;
		// Height is 37 plus 47 per row, capped at 578. For example 4 rows give 225, and 12 rows
		// give 601, capped to 578.
		rewardBg.height = 37 + RewardList.Count * 47 >= 578 ? 578 : 37 + RewardList.Count * 47; 
		for(int i = 0; i < RewardList.Count; i++)
		{
			s_LoopItems.Add(new ActivityRankRewardItemUI.RankLoopData(RewardList[i]));
		}
		rewardScrollView.CommonInitOrReset(s_LoopItems, OnInitRankRewardData);
	}
	
	void OnInitRankRewardData(LoopItemObject heroData, LoopItemData itemData)
	{
		var rdData = itemData as ActivityRankRewardItemUI.RankLoopData;
		var rankelement = heroData.widget.GetComponent<ActivityRankRewardItemUI>();
		rankelement.SetRankReward(rdData.TheRankReward);
	}
	
	public void RefreshRank()
	{
		List<LoopItemData> s_LoopItems = new List<LoopItemData>();
		List<IxdeZo.Data.PvpDamageAccountInfo> RankList = new List<IxdeZo.Data.PvpDamageAccountInfo>();
		RankList = Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.PvpDamageRank;
		// Shows the player's own damage rank, with the number wrapped in NGUI colour tags.
		label_rank.text = string.Format("第[6DF144FF]{0}[-]名",IxdeZo.User.Me.CurHero.PvpDamageRank.ToString());
		// Fixed at the same 578 cap as the reward background.
		rankBg.height = 578; 
		for(int i = 0; i < RankList.Count; i++)
		{
			s_LoopItems.Add(new PvpDamageRankItemUI.RankLoopData(RankList[i]));
		}
		rankScrollView.CommonInitOrReset(s_LoopItems, OnInitRankData);
	}
	
	void OnInitRankData(LoopItemObject heroData, LoopItemData itemData)
	{
		// Binder for items built by RefreshRank; any other item type casts to null.
		var rdData = itemData as PvpDamageRankItemUI.RankLoopData;
		var rankelement = heroData.widget.GetComponent<PvpDamageRankItemUI>();
		rankelement.SetPvpInfo(rdData.TheRankReward);
	}
}
