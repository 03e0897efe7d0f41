/*
 * Second page listing cumulative-login activities from TimeLimitedGiftManager.AllLoginInfo. Awake
 * caches widgets, subscribes EventHandler to the Data message type and sets ActivityTips;
 * OnDestroy removes the subscription. RefreshActivity copies the activities into a new list, sorts
 * it with ActivityComparator, wraps each in SingleActivityItemUI.ActivityItemData and passes the
 * list to the loop scroll view. The row binder tags each activity with the cumulative-login source
 * label.
 */
using System;
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;
using IxdeZo.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class TotalLoginPageUI :BaseSecondPage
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

    public void EventHandler(string key, Hashtable hash)
    {
        // Only reward-claim messages redraw this page, and only while it is active and
        // EDActivityPopup is open.
        if (key == "GetActivityReward")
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
        ActivityTips = "1.活动期间，累积登陆即可获得对应的奖励。\r\n2.本活动为累积类活动，活动不会重置。";
    }

    /// <summary>
    /// Pairs with the Register call in Awake, using the same handler and message type.
    /// </summary>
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
        foreach (var item in Singleton<TimeLimitedGiftManager>.Instance.AllLoginInfo.Values)
        {
            activityList.Add(item);
        }

        // Row order comes from ActivityComparator; the manager's enumeration order is not kept.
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
        var activityItemData = itemData as SingleActivityItemUI.ActivityItemData;
        // Each row widget must carry a SingleActivityItemUI component.
        var compenent = activity.widget.GetComponent<SingleActivityItemUI>();
        compenent.SetThisActivity(activityItemData.thisActivity, "累计登陆");
    }
}
