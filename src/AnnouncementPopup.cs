/*
 * Shows an announcement whose title and text come from AnnouncementManager each time the window
 * opens, and queues follow-up popups when it is dismissed. LoadContent looks up the two labels and
 * the confirm button, OnInitialize binds the button to ClosePage, and OnWindowOpen fills the
 * labels through RefreshUI. LoadContent has to run first, because the other two use the fields it
 * sets.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

public class AnnouncementPopup : MMUIBaseWindow
{
    private GameObject btn_confirm;
    private UILabel label_annnouceTitle;
    private UILabel label_announceContent;
    private string content = @"亲爱的勇士：
    动作类放置游戏《暴走地下城》火热开测了，在这一充满勇气的地下城游戏中打造您的英雄。 踏上征程，一路探索拯救失落的世界。
    在新版本中您还可以选择和志同道合的朋友进入聊天频道聊感兴趣的话题~
				
活动：
    开服期间，七天登陆每天都有好礼相送~
    首充任意金额就能拿到超值大礼包~
				
如果您有任何问题或建议请加官方玩家QQ群：";

    public override void LoadContent()
    {
        this.btn_confirm = this.gameObject.FindDeepChild("btn_confirm").gameObject;
        this.label_annnouceTitle = this.gameObject.FindDeepChild<UILabel>("label_annnouceTitle");
        this.label_announceContent = this.gameObject.FindDeepChild<UILabel>("label_announceContent");
    }
    public override void OnInitialize()
    {
        base.OnInitialize();
        UIEventListener.Get(this.btn_confirm).onClick = this.ClosePage;
    }

    public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
    {
        base.OnWindowOpen(hash, windowInfoData);
        this.RefreshUI();
    }

    /// <summary>
    /// Always queues "EDActivityPopup". It lets UpgradeManager add its queue entry only while
    /// OnReborn is set. It queues the offline bonus popup only for a cached bonus of at least one
    /// minute. All of this happens before this window closes.
    /// </summary>
    public void ClosePage(GameObject btn)
    {
        MMUIManager.Instance.EnqueueNewPopup("EDActivityPopup", null);
        if (IxdeZo.Data.UpgradeManager.Instance.OnReborn)
        {
            IxdeZo.Data.UpgradeManager.Instance.AddQueue();
        }
        // This if has no braces, so it covers only the single EnqueueNewPopup call. CloseWindow
        // below runs in every case. A cached bonus with totalMin 0 is skipped.
        if (IxdeZo.Data.OfflineBonusManager.Instance.CachedOfflineBonus != null
            && IxdeZo.Data.OfflineBonusManager.Instance.CachedOfflineBonus.totalMin>=1)

            MMUIManager.Instance.EnqueueNewPopup("OfflineBonusPopup",
            MMUIHelper.Hash(
                            "BonusData", IxdeZo.Data.OfflineBonusManager.Instance.CachedOfflineBonus,
            "Title", Localization.Get("offlineBonus")));

        MMUIManager.Instance.CloseWindow("AnnouncementPopup");
    }

    public void RefreshUI()
    {
        this.label_annnouceTitle.text = IxdeZo.Data.AnnouncementManager.Instance.AnnouncementTitle;
        this.label_announceContent.text = IxdeZo.Data.AnnouncementManager.Instance.AnnouncementContent;
    }

}
