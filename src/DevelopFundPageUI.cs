/*
 * Shows DevelopFundManager's purchase state, price and sorted list of fund activities. Awake finds
 * the widgets, subscribes to the "Data" channel and wires the purchase button to PurchaseFund.
 * Reward, purchase and level-up events later redraw the page, but only while it is active and the
 * EDActivityPopup window is open. RefreshUI sets the two buttons and the price first, then
 * rebuilds the LoopScrollView rows from the manager's AllDevelopFundInfo values.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using FensaVel.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class DevelopFundPageUI : BaseSecondPage
{
    UITexture announcement;
    LoopScrollView contentPanel;

    GameObject btn_purchase;
    GameObject btn_finishPurchase;
    UILabel label_price;
    static UIEventListener.VoidDelegate cba;


    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }
    public void Obsolete()
    {
    }
    public void EventHandler(string key, Hashtable hash)
    {
        if (key == "GetActivityReward" || key == "PurchaseDevelopFund" || key == "LevelUp")
        {
            // Both conditions are required, so an active page inside a closed popup is not
            // redrawn.
            if (gameObject.activeSelf && MMUIManager.Instance.IsWindowOpen("EDActivityPopup"))
            {
                RefreshUI();
            }
        }
    }

    void LoadContent()
    {
        announcement = MMUIHelper.FindDeepChild<UITexture>(gameObject, "announcement");
        contentPanel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
        label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");

        btn_purchase = MMUIHelper.FindDeepChild(gameObject, "btn_purchase").gameObject;
        label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
        btn_finishPurchase = MMUIHelper.FindDeepChild(gameObject, "btn_finishPurchase").gameObject;

    }

    public void Awake()
    {
        LoadContent();
        Register("Data");
        // The click only calls PurchaseFund. The page itself redraws when a PurchaseDevelopFund
        // event reaches EventHandler under the conditions checked there.
        UIEventListener.Get(btn_purchase).onClick = delegate(GameObject go)
        {
            DevelopFundManager.Instance.PurchaseFund();
        };
        ActivityTips = "1.VIP2以上的玩家可购买成长基金。\r\n2.等级达到指定要求即可获得对应奖励。";
    }
    
    public void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    public override void RefreshUI()
    {

        // Exactly one of the two buttons is active, chosen by IsFundPurchase. For example, after a
        // purchase only btn_finishPurchase shows.
        btn_purchase.SetActive(!DevelopFundManager.Instance.IsFundPurchase);
        btn_finishPurchase.SetActive(DevelopFundManager.Instance.IsFundPurchase);
        // The price label is refreshed on every redraw, whether or not the fund has been bought.
        label_price.text = DevelopFundManager.Instance.FundPrice.ToString();
        RefreshActivity();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> itemLists = new List<LoopItemData>();
        List<BaseActivityInfo> sortlist = new List<BaseActivityInfo>();
        // The foreach casts each value to DevelopFundInfo, so a value of any other type throws
        // InvalidCastException.
        foreach (DevelopFundInfo item in DevelopFundManager.Instance.AllDevelopFundInfo.Values)
        {
            sortlist.Add(item);
        }
        sortlist.Sort(new ActivityComparator<BaseActivityInfo>());
        for (int i = 0; i < sortlist.Count; i++)
        {
            SingleActivityItemUI.ActivityItemData item = new SingleActivityItemUI.ActivityItemData(sortlist[i]);
            itemLists.Add(item);
        }
        contentPanel.CommonInitOrReset(itemLists, OnInitFriendslData);
    }

    void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
    {
        SingleActivityItemUI.ActivityItemData data = itemData as SingleActivityItemUI.ActivityItemData;
        SingleActivityItemUI singleActivityItemUI = activity.widget.GetComponent<SingleActivityItemUI>();
        // Every row gets the same fixed caption string along with its own activity.
        singleActivityItemUI.SetThisActivity(data.thisActivity, "成长基金");

    }
}
