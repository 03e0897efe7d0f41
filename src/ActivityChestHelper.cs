/*
 * Drives one chest widget in an activity row. Awake caches its label, chest sprite and highlight
 * sprite. SetChestInfo stores a chest record, wires the click and redraws. Clicking an incomplete
 * chest opens a reward hint popup. Clicking a completed but unreceived chest requests the reward
 * through the rank manager and then redraws.
 */
using UnityEngine;
using LitJson;
using FensaVel.UI;
using FensaVel;

public class ActivityChestHelper : MonoBehaviour
{
	public int Id;
	UILabel label_fight;
	UISprite Chest;
	IxdeZo.Data.RankChestInfo theChest;
	UISprite activeSpine;
	
	void Awake()
	{
		LoadContent();
	}

	void LoadContent()
	{
		label_fight =  this.gameObject.FindDeepChild<UILabel>("label_fight");
		Chest =  this.gameObject.FindDeepChild<UISprite>("Chest");
		activeSpine = this.gameObject.FindDeepChild<UISprite>("activeSpine");
	}

	public void SetChestInfo(IxdeZo.Data.RankChestInfo chest)
	{
		theChest = chest;
        // Adds the drag-scroll component only once, so dragging on the chest still scrolls the
        // parent view and repeated SetChestInfo calls add no duplicates.
        if (this.GetComponent<UIDragScrollView>() == null)
        {
            this.gameObject.AddComponent<UIDragScrollView>();
        }
		// Assignment, not +=, so repeated calls leave exactly one click handler.
		UIEventListener.Get(gameObject).onClick = ShowTips;
		RefreshUI();
	}
	
	void ShowTips(GameObject btn)
	{
		if (!theChest.IsCompleted)
		{
			Singleton<MMUIManager>.Instance.OpenWindow("ChestHintPopup",
				                                           MMUIHelper.Hash(new object[]{
				"RewardList",
				theChest.RewardList
			}));
			return;
		}
		else if (theChest.IsCompleted && !theChest.IsReceived)
		{
			Singleton<IxdeZo.Data.EDTotalRankManager>.Instance.GetChestReward(theChest);
		}
		
		RefreshUI();
	}
	
	/// <summary>
	/// Three states: received shows the "_2" sprite variant with the highlight hidden (Id 3 gives
	/// "4.6_xiang_3_2"), completed but unreceived shows the plain sprite with the highlight on, and
	/// anything else shows the plain sprite with the highlight off.
	/// </summary>
	public void RefreshUI()
	{
		if (theChest.IsReceived)
		{
			Chest.spriteName = "4.6_xiang_" + Id.ToString() + "_2";
			activeSpine.gameObject.SetActive(false);
		}
		else if (!theChest.IsReceived && theChest.IsCompleted)
		{
			Chest.spriteName = "4.6_xiang_" + Id.ToString();
			activeSpine.gameObject.SetActive(true);
			
		}
		else
		{
			Chest.spriteName = "4.6_xiang_" + Id.ToString();
            activeSpine.gameObject.SetActive(false);

		}
		label_fight.text = theChest.TargetValue.ToString();
	}
	
}
