/*
 * One row of a rank-reward list. SetRankReward stores a reward record and redraws it. The redraw
 * sets the alternating background by ID, the rank text and the "x" count. It also passes the
 * reward to the icon background and makes clicking the icon show reward tips.
 */
using UnityEngine;
using LitJson;
using FensaVel.UI;
using FensaVel;

public class ActivityRankRewardItemUI : MonoBehaviour
{
	UILabel label_describe;
	UILabel label_num;
	GameObject rewardBg;
	IxdeZo.Data.RankRewardInfo RankReward;

	void Awake()
	{
		LoadContent();
	}

	void LoadContent()
	{
		label_describe = this.gameObject.FindDeepChild<UILabel>("label_describe");
		label_num = this.gameObject.FindDeepChild<UILabel>("label_num");
		rewardBg =  this.gameObject.FindDeepChild("rewardBg").gameObject;
	}

	/// <summary>
	/// Carries one reward record through the looped scroll view.
	/// </summary>
	public class RankLoopData : LoopItemData
	{
		public IxdeZo.Data.RankRewardInfo TheRankReward;
		public RankLoopData(IxdeZo.Data.RankRewardInfo info)
		{
			TheRankReward = info;
		}
	}

	public void SetRankReward(IxdeZo.Data.RankRewardInfo info)
	{
		RankReward = info;
		RefreshUI();
	}

	public void RefreshUI()
	{
		// Odd IDs get the striped background and even IDs none.
		if (RankReward.ID % 2 == 0)
		{
			GetComponent<UISprite>().spriteName = string.Empty;
		}
		else
		{
			GetComponent<UISprite>().spriteName = "4.6_ban_1_2";
		}
		label_describe.text = RankReward.Rank;
		label_num.text = "x" + RankReward.theReward.Value;

		var rewardbg = rewardBg.GetComponent<ActivityRewardBg>();
		rewardbg.SetReward(RankReward.theReward);
		// The handler is replaced on each redraw, and the closure reads the RankReward field at
		// click time, so it shows the latest reward set.
		UIEventListener.Get(rewardBg).onClick = (go)=>{IxdeZo.Data.RewardHelper.ShowCommonRewardTips(RankReward.theReward);};
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
