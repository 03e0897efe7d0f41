/*
 * Second page listing cumulative-purchase activities from TimeLimitedGiftManager.AllPurchaseInfo.
 * Awake caches widgets, subscribes EventHandler to the Data message type and sets ActivityTips;
 * OnDestroy calls Obsolete, which removes that subscription. RefreshActivity copies the activities
 * into a new list, sorts it with ActivityComparator, wraps each in
 * SingleActivityItemUI.ActivityItemData and passes the list to the loop scroll view. The row
 * binder tags each activity with a source label.
 */
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class TotalPurchasePageUI :BaseSecondPage
{
    UITexture announcement;
    FensaVel.UI.LoopScrollView contentPanel;

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), type);
    }

    /// <summary>
    /// Undoes Register for the Data type only; a listener registered under any other type stays.
    /// </summary>
    public void Obsolete()
    {
        Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Data");
    }

    public void EventHandler(string key, Hashtable hash)
    {
        // Redraws on the reward-claim key or any of the three purchase keys, and only while this
        // page is active and EDActivityPopup is open.
        if (key == "GetActivityReward" || key == "purchaseDiamond" || key == "purchaseMonthCard" || key == "purchaseUltraCard")
        {
            if (this.gameObject.activeSelf && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))
            {
                RefreshUI();
            }
        }
    }

    void LoadContent()
    {
        this.announcement = MMUIHelper.FindDeepChild<UITexture>(this.gameObject, "announcement");
        this.contentPanel =MMUIHelper.FindDeepChild<FensaVel.UI.LoopScrollView>(this.gameObject, "contentPanel");
        this.label_timecount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_timecount");
    }

    public void Awake()
    {
        LoadContent();
        Register("Data");
        ActivityTips = "1.活动期间，累积充值达到指定要求即可获得对应的奖励。\r\n2.本活动为累积类活动，活动不会重置。";
    }

    public void OnDestroy()
    {
        Obsolete();
    }

    public override void RefreshUI()
    {
        RefreshActivity();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> itemdata = new List<LoopItemData>();

        List<BaseActivityInfo> activityList = new List<BaseActivityInfo>();
        foreach (var item in Singleton<TimeLimitedGiftManager>.Instance.AllPurchaseInfo.Values)
        {
            activityList.Add(item);
        }

        activityList.Sort(new ActivityComparator<BaseActivityInfo>());

        for (int i = 0; i < activityList.Count; i++)
        {
            SingleActivityItemUI.ActivityItemData itemData = new SingleActivityItemUI.ActivityItemData(activityList[i]);
            itemdata.Add(itemData);
        }

        this.contentPanel.CommonInitOrReset(itemdata, OnInitFriendslData);
    }

    void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
    {
        // The cast expects ActivityItemData, the only entry type RefreshActivity builds.
        var activityItemData = itemData as SingleActivityItemUI.ActivityItemData;
        var compenent = activity.widget.GetComponent<SingleActivityItemUI>();
        // The row is tagged with the same cumulative-spend source label that TotalCostPageUI uses.
        compenent.SetThisActivity(activityItemData.thisActivity, "累计消费");
    }
}
