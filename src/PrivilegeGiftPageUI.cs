/*
 * Shows the time-limited gift list in a LoopScrollView and rebuilds it from TimeLimitedGiftManager
 * when RefreshUI runs, or when a "GetActivityReward" message arrives while the page is active.
 * RefreshActivity copies the gifts into a list, sorts them with ActivityComparator, wraps each in
 * a TimeLimitedItemData and hands the list to the scroll view. OnInitFriendslData is the callback
 * that binds each row.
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
public class PrivilegeGiftPageUI : BaseSecondPage {
    private UITexture announcement;
    private LoopScrollView contentPanel;

    public PrivilegeGiftPageUI(){
    }

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
    }

    public void Obsolete(){}

    /// <summary>
    /// Registered under "Data" in Awake. Only the "GetActivityReward" key triggers a rebuild, and
    /// only while this object is active.
    /// </summary>
    public void EventHandler(string key, Hashtable hash)
    {
        if(key=="GetActivityReward")
        {
            if (this.gameObject.activeSelf) {
                this.RefreshUI();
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
        Register ("Data");
        // ActivityTips and label_timecount come from BaseSecondPage.
        ActivityTips = "1.活动期间，特价礼包将限时出售，数量有限。\r\n2.商品购买次数不重置。";
    }

    public void OnDestroy(){
        Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
    }

    public override void RefreshUI()
    {
        RefreshActivity ();
    }

    public void RefreshActivity()
    {
        List<LoopItemData> InData = new List<LoopItemData>();
        List<TimeLimitedGift> sortedActivity = new List<TimeLimitedGift>();
        // The dictionary values are copied into a list because they cannot be sorted in place.
        foreach (TimeLimitedGift activity in Singleton<TimeLimitedGiftManager>.Instance.AllTimeLimitedGiftDic.Values)
        {
            sortedActivity.Add(activity);
        }
        sortedActivity.Sort(new ActivityComparator<TimeLimitedGift>());
        for (int i = 0; i < sortedActivity.Count; i++ )
        {
            PriGiftItemUI.TimeLimitedItemData friendsItem = new PriGiftItemUI.TimeLimitedItemData(sortedActivity[i]);
            InData.Add(friendsItem);
        }
        contentPanel.CommonInitOrReset(InData, new LoopScrollView.ItemInitDelegate(OnInitFriendslData));
    }

    /// <summary>
    /// The as cast relies on RefreshActivity filling the list only with TimeLimitedItemData, and
    /// each row widget must carry a PriGiftItemUI.
    /// </summary>
    void OnInitFriendslData(LoopItemObject activity, LoopItemData itemData)
    {
        PriGiftItemUI.TimeLimitedItemData mData = itemData as PriGiftItemUI.TimeLimitedItemData;
        PriGiftItemUI activityItemUI = activity.widget.GetComponent<PriGiftItemUI>();
        activityItemUI.SetThisActivity(mData.thisActivity);

    }
}
