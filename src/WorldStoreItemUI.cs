/*
 * Shows one world store entry. Awake looks up the child widgets and wires the purchase button, and
 * SetStoreItem stores a WorldStoreItemInfo and repaints from it. RefreshUI picks the item, pet or
 * genius icon by reward type, fills the name, count and price, and builds the reward data shown as
 * a tip on icon click. It also toggles the sold-out mark. The purchase button and every tip read
 * from the stored entry, so the entry set most recently is the one acted on.
 */
using UnityEngine;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.UI;
using FensaVel.UI;

public class WorldStoreItemUI : MonoBehaviour {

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
    /// Null until SetStoreItem assigns it, and RefreshUI dereferences it, so SetStoreItem must come
    /// first.
    /// </summary>
    WorldStoreItemInfo thisStoreItemInfo;

    public void LoadContent()
    {
        label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");

        item = MMUIHelper.FindDeepChild(gameObject, "item").gameObject;
        pet = MMUIHelper.FindDeepChild(gameObject, "pet").gameObject;
        common = MMUIHelper.FindDeepChild(gameObject, "common").gameObject;
        genius = MMUIHelper.FindDeepChild(gameObject, "genius").gameObject;

        label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");

        btn_purchase = MMUIHelper.FindDeepChild(gameObject, "btn_purchase").gameObject;
        SoldOut = MMUIHelper.FindDeepChild(gameObject, "soldOut").gameObject;
    }

    public void Awake()
    {
        LoadContent();

        // The handler reads thisStoreItemInfo at click time, so it buys whatever entry
        // SetStoreItem stored last without being rewired.
        UIEventListener.Get(btn_purchase).onClick = (GameObject go) =>
        {
            Singleton<WorldStoreManager>.Instance.PurchaseItem(thisStoreItemInfo);
        };
    }

    public void SetStoreItem(WorldStoreItemInfo item)
    {
        thisStoreItemInfo = item;

        RefreshUI();
    }

    public void RefreshUI()
    {
        // All four icon objects are hidden first, so moving a row to another reward type leaves
        // only the new icon visible.
        item.SetActive(false);
        common.SetActive(false);
        pet.SetActive(false);
        genius.SetActive(false);

        label_price.text = thisStoreItemInfo.Price.ToString();

        switch (thisStoreItemInfo.RewardType)
        {
            // Equip shows no icon and leaves the name and count labels with whatever the previous
            // entry wrote.
            case CommonRewardType.Equip:

                break;

            // Fragments and whole geniuses share one branch; the entry's own RewardType goes into
            // the reward data, so the two stay distinct there.
            case CommonRewardType.GeniusFrag:
            case CommonRewardType.Genius:

                genius.gameObject.SetActive(true);

                label_name.text = thisStoreItemInfo.Genius.Name;
                label_num.text = "x" + thisStoreItemInfo.Value.ToString();

                genius.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(thisStoreItemInfo.Genius);

                CommonRewardData geniusFrag = new CommonRewardData(thisStoreItemInfo.RewardType, thisStoreItemInfo.Genius, (int)thisStoreItemInfo.Value);

                genius.GetComponent<IRewardSet>().SetThisRewardInfo(geniusFrag);

                // onClick is assigned, not added, so each repaint replaces the earlier tip handler
                // instead of stacking another.
                UIEventListener.Get(genius).onClick = (GameObject go) =>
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


                // Unlike the genius and pet branches, the reward type is fixed to Item here, and
                // no reward data is handed to an IRewardSet on the icon.
                CommonRewardData itemInfo = new CommonRewardData(CommonRewardType.Item, thisStoreItemInfo.Item, (int)thisStoreItemInfo.Value);

                UIEventListener.Get(item).onClick = (GameObject go) =>
               {
                   RewardHelper.ShowCommonRewardTips(itemInfo);
               };

                break;

            case CommonRewardType.PetFrag:
            case CommonRewardType.Pet:
                pet.gameObject.SetActive(true);
                label_name.text = thisStoreItemInfo.Pet.PetName;
                label_num.text = "x" + thisStoreItemInfo.Value.ToString();

                pet.GetComponent<UIButton>().normalSprite = PetUIUtil.GetPetIconName(thisStoreItemInfo.Pet);


                CommonRewardData petfrag = new CommonRewardData(thisStoreItemInfo.RewardType, thisStoreItemInfo.Pet, (int)thisStoreItemInfo.Value);

                pet.GetComponent<IRewardSet>().SetThisRewardInfo(petfrag);

                UIEventListener.Get(pet).onClick = (GameObject go) =>
                {
                    RewardHelper.ShowCommonRewardTips(petfrag);
                };

                break;
        }

        // Set on both paths so a reused row does not keep the sold-out mark of its previous entry.
        if (thisStoreItemInfo.IsSoldOut == true)
        {
            SoldOut.gameObject.SetActive(true);
        }else
        {
            SoldOut.gameObject.SetActive(false);
        }
    }
}
