/*
 * Second page listing cumulative top-up activities from PurchaseActivityManager.SumUpAcitvityList.
 * Awake caches widgets, subscribes EventHandler to the Data message type and sets ActivityTips;
 * OnDestroy removes the subscription. RefreshActivity copies the activities into a list, sorts
 * them with ActivityComparator, wraps each in SingleActivityItemUI.ActivityItemData and hands them
 * to the loop scroll view. The scroll view binds rows through OnInitFriendslData with the
 * cumulative top-up source label.
 */
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SumDiamondPageUI :BaseSecondPage
{
    UITexture announcement;
    FensaVel.UI.LoopScrollView contentPanel;

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), type);
    }

    public void Obsolete()
    {
    }

    /// <summary>
    /// The reward-claim key or any of the three purchase keys triggers a redraw, but only while
    /// this page is active and EDActivityPopup is open.
    /// </summary>
    public void EventHandler(string key, Hashtable hash)
    {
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
        // label_timecount and ActivityTips are inherited, not declared in this class.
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
        Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Data");
    }

    public override void RefreshUI()
    {
        RefreshActivity();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> itemdata = new List<LoopItemData>();

        List<BaseActivityInfo> activityList = new List<BaseActivityInfo>();
        // A fresh list is built on each refresh, so sorting never reorders the manager's
        // collection.
        foreach (var item in Singleton<PurchaseActivityManager>.Instance.SumUpAcitvityList.Values)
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
        // The cast relies on RefreshActivity having built only ActivityItemData entries.
        var activityItemData = itemData as SingleActivityItemUI.ActivityItemData;
        var compenent = activity.widget.GetComponent<SingleActivityItemUI>();
        compenent.SetThisActivity(activityItemData.thisActivity, "累计充值");
    }
}
