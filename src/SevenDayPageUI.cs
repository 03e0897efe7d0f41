/*
 * Shows the seven-day login activities in a LoopScrollView, rebuilt from
 * EDActivityManager.SevenDayLogInActivityDic on each RefreshUI. It is also rebuilt when a
 * "GetActivityReward" message arrives while the page is active. Entries are copied into a list,
 * sorted with ActivityComparator, wrapped as SingleActivityItemUI.ActivityItemData and passed to
 * the scroll view, whose callback binds each row. Awake registers for "Data" messages and
 * OnDestroy removes that listener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using IxdeZo.Data;
using FensaVel.UI;
using FensaVel;
using XLua;

[LuaCallCSharp]
public class SevenDayPageUI : BaseSecondPage {
    private UITexture announcement;
    private LoopScrollView contentPanel;

    public SevenDayPageUI(){
    }

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
    }

    public void Obsolete(){}

    public void EventHandler(string key, Hashtable hash)
    {
        if(key=="GetActivityReward")
        {
            if (this.gameObject.activeSelf)
            {
                RefreshUI();
            }
        }
    }

    private void LoadContent(){
        this.announcement = MMUIHelper.FindDeepChild<UITexture>(this.gameObject, "announcement");
        this.contentPanel = MMUIHelper.FindDeepChild<LoopScrollView>(this.gameObject, "contentPanel");
        this.label_timecount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_timecount");
    }

    public void Awake(){
        LoadContent();
        Register("Data");
        // ActivityTips and label_timecount come from BaseSecondPage.
        ActivityTips = "1.活动期间，累积登陆即可获得对应的奖励。\r\n2.本活动为累积类活动，活动不会重置。";
    }

    private void OnDestroy(){
        // Removes a new delegate over the same instance method under the same "Data" key that
        // Awake registered.
        Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
    }

    public override void RefreshUI()
    {
        RefreshActivity();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> InData = new List<LoopItemData>();
        // Copied into a list so the dictionary's values can be sorted.
        List<EDActivityInfo> sortedActivity = new List<EDActivityInfo>();
        foreach (EDActivityInfo activity in Singleton<EDActivityManager>.Instance.SevenDayLogInActivityDic.Values)
        {
            sortedActivity.Add(activity);
        }
        sortedActivity.Sort(new ActivityComparator<EDActivityInfo>());
        for (int i = 0; i < sortedActivity.Count; i++)
        {
            IxdeZo.UI.SingleActivityItemUI.ActivityItemData friendsItem = new IxdeZo.UI.SingleActivityItemUI.ActivityItemData(sortedActivity[i]);
            InData.Add(friendsItem);
        }
        contentPanel.CommonInitOrReset(InData, new LoopScrollView.ItemInitDelegate(OnInitFriendslData));
    }

    /// <summary>
    /// Relies on every item being an ActivityItemData, as RefreshActivity builds them. Each row is
    /// given its activity together with a fixed title string.
    /// </summary>
    void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
    {
        IxdeZo.UI.SingleActivityItemUI.ActivityItemData mData = itemData as IxdeZo.UI.SingleActivityItemUI.ActivityItemData;
        IxdeZo.UI.SingleActivityItemUI activityItemUI = activity.widget.GetComponent<IxdeZo.UI.SingleActivityItemUI>();
        activityItemUI.SetThisActivity(mData.thisActivity, "七日登陆");
    }
}
