/*
 * Shows one guild store offer with its price, reward icon, name, quantity and sold-out state, and
 * buys the offer when the purchase button is clicked. Awake finds the child widgets and binds the
 * purchase click. SetStoreItem stores the offer and RefreshUI redraws from it, so SetStoreItem
 * must run before the first refresh. The reward type picks which icon object is shown, and each
 * shown icon gets a tooltip click bound to reward data built from the offer.
 */
using UnityEngine;

using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;

/// <summary>
/// 帮会商店的每一个物品ui界面
/// </summary>
public class GuildStoreItemUI : MonoBehaviour 
{
	UILabel label_name;

	UILabel label_num;
    
	UILabel label_price;

	GameObject item;

	GameObject pet;

	GameObject common;

	GameObject genius;

	GameObject btn_purchase;

	GameObject SoldOut;

	/// <summary>
	/// Offer last passed to SetStoreItem; the purchase click and every RefreshUI read it.
	/// </summary>
	GuildStoreItemInfo thisStoreItemInfo;

	public void LoadContent()
	{
		label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
		label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");
		item = MMUIHelper.FindDeepChild(gameObject, "item").gameObject;
		pet = MMUIHelper.FindDeepChild(gameObject, "pet").gameObject;
		common = MMUIHelper.FindDeepChild(gameObject,"common").gameObject;
		genius = MMUIHelper.FindDeepChild(gameObject,"genius").gameObject;
		label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject,"label_price");
		btn_purchase = MMUIHelper.FindDeepChild(gameObject,"btn_purchase").gameObject;
		SoldOut = MMUIHelper.FindDeepChild(gameObject,"soldOut").gameObject;
	}


	public void Awake()
	{
		LoadContent ();
        UIEventListener.Get(btn_purchase).onClick = (go) =>
        {
            // The field is read at click time, so the click buys whichever offer was set most
            // recently.
            Singleton<GuildStoreManager>.Instance.PurchaseItem(thisStoreItemInfo);     
        };
    }

    public void SetStoreItem(GuildStoreItemInfo item)
    {
        thisStoreItemInfo = item;
        RefreshUI();
    }

	public void RefreshUI()
	{
		// All icon groups are hidden first so that a reused widget showing a different reward type
		// keeps no stale icon.
		item.SetActive (false);
		common.SetActive (false);
		pet.SetActive (false);
		genius.SetActive (false);

		label_price.text = thisStoreItemInfo.Price.ToString();


		switch(thisStoreItemInfo.RewardType)
		{
		// Equip shows no icon and does not update the name or quantity labels.
		case CommonRewardType.Equip:

			break;
		// GeniusFrag has no statements, so it falls through and is drawn like Genius, with its own
		// RewardType kept in the reward data.
		case CommonRewardType.GeniusFrag:

		case CommonRewardType.Genius:
			genius.gameObject.SetActive(true);
			label_name.text = thisStoreItemInfo.Genius.Name;
			label_num.text = "x" + thisStoreItemInfo.Value.ToString();
			genius.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(thisStoreItemInfo.Genius);
			// Value is cast to int for the reward data, while the label above shows the uncast
			// value.
			CommonRewardData geniusFrag = new CommonRewardData(thisStoreItemInfo.RewardType,thisStoreItemInfo.Genius,(int)thisStoreItemInfo.Value);
			genius.GetComponent<IRewardSet>().SetThisRewardInfo(geniusFrag);
			// Assigning onClick replaces the handler from any earlier refresh, so the tooltip
			// shows the latest offer.
			UIEventListener.Get(genius).onClick = (go) =>
			{
				RewardHelper.ShowCommonRewardTips(geniusFrag);        
			};
			break;

		case CommonRewardType.Item:
			item.gameObject.SetActive(true);
			label_name.text = thisStoreItemInfo.Item.Name;
			label_num.text = "x" + thisStoreItemInfo.Value.ToString();
			item.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(thisStoreItemInfo.Item);
			item.GetComponent<UIButton>().normalSprite = ItemUIUtil.GetItemSpriteName(thisStoreItemInfo.Item);
			MMUIHelper.FindDeepChild<UISprite>(item, "frame").spriteName = ItemUIUtil.GetItemFrameSpriteName(thisStoreItemInfo.Item);
			// Unlike the other branches, the type is fixed to Item here, and the data is used only
			// for the tooltip and is not passed to an IRewardSet.
			CommonRewardData itemInfo = new CommonRewardData(CommonRewardType.Item,thisStoreItemInfo.Item,(int)thisStoreItemInfo.Value);
			UIEventListener.Get(item).onClick = (go) =>
			{
                RewardHelper.ShowCommonRewardTips(itemInfo);        
			};
			break;


		// PetFrag shares the Pet branch, just as GeniusFrag shares the Genius branch.
		case CommonRewardType.PetFrag:
		case CommonRewardType.Pet:
			pet.gameObject.SetActive(true);
			label_name.text = thisStoreItemInfo.Pet.PetName;
			label_num.text = "x" + thisStoreItemInfo.Value.ToString();
			pet.GetComponent<UIButton>().normalSprite = PetUIUtil.GetPetIconName(thisStoreItemInfo.Pet);
			CommonRewardData petfrag = new CommonRewardData(thisStoreItemInfo.RewardType,thisStoreItemInfo.Pet,(int)thisStoreItemInfo.Value);
			pet.GetComponent<IRewardSet>().SetThisRewardInfo(petfrag);
			UIEventListener.Get(pet).onClick = (go) =>
			{
                RewardHelper.ShowCommonRewardTips(petfrag);        
			};
			break;


		}

		if (thisStoreItemInfo.IsSoldOut)
		{
			SoldOut.gameObject.SetActive(true);
		}
		else
		{
			SoldOut.gameObject.SetActive(false);
		}

	}
}
