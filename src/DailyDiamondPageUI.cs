/*
 * Activity page listing PurchaseActivityManager's DailyDiamondList. Awake finds the widgets, sets
 * the tips text and subscribes to the "Data" message channel, and the listed data events later
 * redraw the page if it is active. RefreshActivity copies the list's values, sorts them with
 * ActivityComparator and hands them to the LoopScrollView. The view's callback then binds each
 * row's SingleActivityItemUI to its activity.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using FensaVel.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class DailyDiamondPageUI : BaseSecondPage
{
    UITexture  announcement;
    LoopScrollView contentPanel;


    public void Register(string type)
    {
        // OnDestroy removes the listener; the manager keeps one copy of a handler, so calling
        // Register twice still adds it once.
        Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }
    public void Obsolete()
    {
    }

    public void EventHandler(string key, Hashtable hash)
    {
        // Only these four event keys redraw the list, and only while the page is active. An
        // inactive page shows fresh data only on its next RefreshUI call.
        if (key == "GetActivityReward" || key == "purchaseDiamond" || key == "purchaseMonthCard" || key == "purchaseUltraCard")
        {
            if (gameObject.activeSelf)
            {
                RefreshUI();
            }
        }
    }

    void LoadContent()
    {
        announcement = MMUIHelper.FindDeepChild<UITexture>(gameObject, "announcement");
        contentPanel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");
        // label_timecount and ActivityTips are not declared in this class, so they come from
        // BaseSecondPage.
        label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");
    }

    public void Awake()
    {
        LoadContent();
        Register("Data");
        ActivityTips = "1.活动期间每天充值达到6元即可获得丰厚奖励。\r\n2.本活动每天重置。";
    }

    public void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    public override void RefreshUI()
    {
        RefreshActivity();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> itemLists = new List<LoopItemData>();
        List<BaseActivityInfo> sortlist = new List<BaseActivityInfo>();
        // The foreach casts each value to DailyDiamondActivityInfo, so a value of any other type
        // throws InvalidCastException.
        foreach (DailyDiamondActivityInfo item in PurchaseActivityManager.Instance.DailyDiamondList.Values)
        {
            sortlist.Add(item);
        }
        sortlist.Sort(new ActivityComparator<BaseActivityInfo>());
        for (int i = 0; i < sortlist.Count; i++)
        {
            SingleActivityItemUI.ActivityItemData item = new SingleActivityItemUI.ActivityItemData(sortlist[i]);
            itemLists.Add(item);
        }
        // CommonInitOrReset receives the sorted rows and OnInitFriendslData, which it calls to
        // fill each row widget.
        contentPanel.CommonInitOrReset(itemLists, OnInitFriendslData);
    }

    void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
    {
        SingleActivityItemUI.ActivityItemData data = itemData as SingleActivityItemUI.ActivityItemData;
        SingleActivityItemUI singleActivityItemUI = activity.widget.GetComponent<SingleActivityItemUI>();
        // Every row gets the same fixed caption string along with its own activity.
        singleActivityItemUI.SetThisActivity(data.thisActivity, "每日消费");

    }
}
