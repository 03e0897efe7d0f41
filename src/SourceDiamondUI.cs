/*
 * A buy-with-diamonds button for one item. SetDiamond stores the item, shows its diamond price and
 * wires the button. AddItem charges the price through RewardHelper and adds one of the item to the
 * current hero.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

public class SourceDiamondUI : MonoBehaviour
{
    private GameObject btn_diamondTip;
    private UILabel label_diamondTip;

    private ItemInfo thisItem;

    void Awake()
    {
        btn_diamondTip = MMUIHelper.FindDeepChild(gameObject, "btn_diamondTip").gameObject;
        label_diamondTip = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_diamondTip");
    }

    public void SetDiamond(ItemInfo item)
    {
        thisItem = item;
        label_diamondTip.text = item.DiamondPrice+ "购买一个";
        // Assigning onClick replaces any earlier handler, so calling SetDiamond again only changes
        // which item is bought.
        UIEventListener.Get(btn_diamondTip).onClick = AddItem;
    }

    private void AddItem(GameObject btn)
    {
        int curDiamond = (int) thisItem.DiamondPrice;
        // The item is added only when IsCostAvailable returns true; otherwise the click does
        // nothing.
        if (RewardHelper.IsCostAvailable(IxdeZo.Data.UsedItemType.Diamond, thisItem.DiamondPrice, "purchase", IxviVexDataLog.ConsumeChangeType.Other))
        {
            IxdeZo.User.Me.CurHero.AddNewItem(thisItem, 1);
            // A "BuyFeed" event on the "Data" channel lets listeners on that channel refresh after
            // the purchase.
            Singleton<MessageManager>.Instance.CastEvent("Data", "BuyFeed");
            MessageHelper.ShowShortMessage(new[] { "购买成功！" });
        }
    }
}
