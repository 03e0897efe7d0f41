/*
 * One row of the power ranking. Awake caches its labels and badge. SetPvpInfo stores a rank record
 * and redraws the rank, the name, an alternating row background and a medal for the top three.
 */
using UnityEngine;
using LitJson;
using FensaVel.UI;
using FensaVel;

public class ActivityRankItemUI : MonoBehaviour
{
	UILabel label_rank;
	UILabel label_name;
	GameObject spri_reward;
	IxdeZo.Data.ActivityPowerInfo ThisPvpInfo;

	
	void Awake()
	{
		LoadContent();
	}

	void LoadContent()
	{
		label_rank = this.gameObject.FindDeepChild<UILabel>("label_rank");
		label_name = this.gameObject.FindDeepChild<UILabel>("label_name");
		spri_reward =  this.gameObject.FindDeepChild("spri_reward").gameObject;
	}


	/// <summary>
	/// Wraps one rank record so it can travel through the looped scroll view.
	/// </summary>
	public class RankLoopData : LoopItemData
	{
		public IxdeZo.Data.ActivityPowerInfo TheRankReward;
		public RankLoopData(IxdeZo.Data.ActivityPowerInfo info)
		{
			TheRankReward = info;
		}
	}

	public void SetPvpInfo(IxdeZo.Data.ActivityPowerInfo info)
	{
		ThisPvpInfo = info;
		RefreshUI();
	}

	public void RefreshUI()
	{
        
		// Odd ranks get the striped background and even ranks get none, so ranks 1 and 3 are
		// striped and rank 2 is plain.
		if (ThisPvpInfo.Rank % 2 == 0)
		{
			GetComponent<UISprite>().spriteName = string.Empty;
		}
		else
		{
			GetComponent<UISprite>().spriteName = "4.6_ban_1_2";
		}
		label_rank.text = ThisPvpInfo.Rank.ToString();
		label_name.text = ThisPvpInfo.Name;
		// Ranks up to 3 show a badge named from the rank, so rank 2 uses "5.5_2_2"; lower ranks
		// hide the badge.
		if(ThisPvpInfo.Rank <= 3)
		{
			spri_reward.SetActive(true);
			spri_reward.GetComponent<UISprite>().spriteName = "5.5_2_" + ThisPvpInfo.Rank.ToString() ;
		}
		else
		{
			spri_reward.SetActive(false);
		}
	}
	
}
