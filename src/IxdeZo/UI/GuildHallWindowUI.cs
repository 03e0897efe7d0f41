/*
 * Guild hall window with two tabs: an info part holding guild stats, entry condition, description
 * and an activity log, and a member part holding a recycling member list. RefreshHallWindow fills
 * the header and info tab from GuildDataManager's current guild status and rebuilds the log each
 * time, while the member list is rebuilt only through RefreshMemberScroll and only while the
 * member tab is active. "Data" channel messages route updates: "RefreshGuildData" refreshes both,
 * "RefreshGuildMemberData" the members, "RefreshGuildLogData" the log and "GuildGold" the gold
 * label. The exit button asks for confirmation and then dissolves the guild for the leader or
 * leaves it for anyone else.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class GuildHallWindowUI : MMUIBaseWindow
    {
        /// <summary>
        /// Cloned once per log entry on every log rebuild.
        /// </summary>
        public GameObject LogLinePrefeb;
        public GameObject MemberInfoLinePrefeb;

        //Click
        private GameObject btn_guildInfo;
        private GameObject btn_guildMember;
        private GameObject btn_setting;
        private GameObject btn_back;
        private GameObject btn_exitGuild;
        private GameObject btn_curGuildGold;
        /// <summary>
        /// Gold label under the gold button, set directly by the "GuildGold" message.
        /// </summary>
        private UILabel curGold;

        //View
        private UISprite guildBadgeIcon;
        private UILabel guildMemberCountLabel;
        private UILabel guildNameLabel;
        private UILabel guildEXPLabel;
        private UISprite guildEXPBar;
        private UILabel guildLevelLabel;
        private UILabel guildLeaderLabel;
        private UILabel guildRankLabel;
        private UILabel guildPowerLabel;

        /// <summary>
        /// Member count shown on the member tab, filled with the same values as the header count.
        /// </summary>
        private UILabel guildMemberPartCountLabel;

        //Member part

        private UIScrollView memberScroll;

        private GameObject memberItemParent;

        //Info Part

        private UIScrollView logScroll;

        /// <summary>
        /// The same child object that RefreshLogScroll looks up again by name.
        /// </summary>
        private GameObject logItemParent;

        private UILabel entryLabel;
        private UILabel guildDes;

        //Part
        private GameObject infoPart;
        private GameObject memberPart;

        /// <summary>
        /// Holds the log lines from the latest rebuild; it is cleared each time after their objects
        /// are destroyed.
        /// </summary>
        private List<GameObject> logScrollList = new List<GameObject>();

        private List<GameObject> memberScrollList = new List<GameObject>();


        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Data");
            // The button fields are filled by LoadContent, so it has to have run before this for
            // the handlers to attach.
            UIEventListener.Get(btn_back).onClick = OnBackButtonClick;
            UIEventListener.Get(btn_curGuildGold).onClick = OnGuildGoldButtonClick;
            UIEventListener.Get(btn_exitGuild).onClick = OnExitGuildButtonClick;
            UIEventListener.Get(btn_guildInfo).onClick = ChangeToInfoPart;
            UIEventListener.Get(btn_guildMember).onClick = ChangeToMemberPart;
            UIEventListener.Get(btn_setting).onClick = OnSettingButtonClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshHallWindow();

            // This tests the member scroll view's own object; RefreshMemberScroll then also
            // requires the member tab to be active before anything is rebuilt.
            if (memberScroll.gameObject.activeSelf == true)
            {
                RefreshMemberScroll();
            }
        }

        public override void LoadContent()
        {
            btn_guildInfo = MMUIHelper.FindDeepChild(gameObject, "btn_guildInfo").gameObject;
            btn_guildMember = MMUIHelper.FindDeepChild(gameObject, "btn_guildMember").gameObject;
            btn_setting = MMUIHelper.FindDeepChild(gameObject, "btn_setting").gameObject;
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_exitGuild = MMUIHelper.FindDeepChild(gameObject, "btn_exitGuild").gameObject;
            btn_curGuildGold = MMUIHelper.FindDeepChild(gameObject, "btn_curGuildGold").gameObject;
            curGold = btn_curGuildGold.transform.FindChild("goldLabel").gameObject.GetComponent<UILabel>();
            guildBadgeIcon = MMUIHelper.FindDeepChild(gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
            guildMemberCountLabel = MMUIHelper.FindDeepChild(gameObject, "membercount").gameObject.GetComponent<UILabel>();
            guildNameLabel = MMUIHelper.FindDeepChild(gameObject, "guildName").gameObject.GetComponent<UILabel>();
            guildEXPLabel = MMUIHelper.FindDeepChild(gameObject, "explabel").gameObject.GetComponent<UILabel>();
            guildEXPBar = MMUIHelper.FindDeepChild(gameObject, "fillbar").gameObject.GetComponent<UISprite>();
            guildLevelLabel = MMUIHelper.FindDeepChild(gameObject, "guildLevel").gameObject.GetComponent<UILabel>();
            guildLeaderLabel = MMUIHelper.FindDeepChild(gameObject, "leaderName").gameObject.GetComponent<UILabel>();
            guildRankLabel = MMUIHelper.FindDeepChild(gameObject, "guildRank").gameObject.GetComponent<UILabel>();
            guildPowerLabel = MMUIHelper.FindDeepChild(gameObject, "guildPower").gameObject.GetComponent<UILabel>();
            guildMemberPartCountLabel = MMUIHelper.FindDeepChild(gameObject, "memberCountlabel").gameObject.GetComponent<UILabel>();

            memberScroll = MMUIHelper.FindDeepChild(gameObject, "memberScroll").gameObject.GetComponent<UIScrollView>();
            // Each scroll view's item parent is looked up only among that scroll view's children.
            memberItemParent = memberScroll.transform.FindChild("itemParent").gameObject;

            logScroll = MMUIHelper.FindDeepChild(gameObject, "logScroll").gameObject.GetComponent<UIScrollView>();
            logItemParent = logScroll.transform.FindChild("itemParent").gameObject;

            entryLabel = MMUIHelper.FindDeepChild(gameObject, "entryTypeLabel").gameObject.GetComponent<UILabel>();
            guildDes = MMUIHelper.FindDeepChild(gameObject, "guildDesLabel").gameObject.GetComponent<UILabel>();

            infoPart = MMUIHelper.FindDeepChild(gameObject, "GuildInfo").gameObject;
            memberPart = MMUIHelper.FindDeepChild(gameObject, "GuildMember").gameObject;
        }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        public override void OnDestroy()
        {
            // Only the "Data" subscription made in OnInitialize is removed.
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages arriving while the window is hidden are dropped; OnWindowOpen refreshes on
            // the next open.
            if (!this.gameObject.activeSelf)
            {
                return;
            }

            if (key == "RefreshGuildData")
            {
                RefreshHallWindow();
                // The member list rebuilds here only if the member tab is active.
                RefreshMemberScroll();

                // The early returns stop the later key checks once a refresh key has matched.
                return;
            }

            if (key == "RefreshGuildMemberData")
            {
                RefreshMemberScroll();

                return;
            }

            if (key == "RefreshGuildLogData")
            {
                // Only the log is rebuilt; header labels keep their values.
                RefreshLogScroll();
            }

            if (key == "GuildGold")
            {
                curGold.text = hash["newValue"].ToString();
            }
        }

        private void OnBackButtonClick(GameObject btn)
        {
            // Leaving closes this window first and then opens the guild main window.
            Singleton<MMUIManager>.Instance.CloseWindow("GuildHallWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
        }

        private void OnGuildGoldButtonClick(GameObject btn)
        {

        }

        private void OnExitGuildButtonClick(GameObject btn)
        {

            // The leader's button dissolves the guild; every other rank leaves it, matching the
            // label set in RefreshHallWindow.
            if (GuildDataManager.Instance.MyCurrentGuildStatus.MyAuthor == GuildAuthor.Leader)
            {
                // The manager call is wrapped in a delegate so it runs only if the player confirms
                // in the popup.
                Action mf = () => {
                    GuildDataManager.Instance.DissolveGuild();
                };
                string message = "确认要解散帮会吗？解散后将不可恢复且第二日5:00前无法加入或创建帮会";
                // The popup receives its text under "content" and the confirm callback under
                // "action_yes".
                Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", message, "action_yes", mf));
            }

            else
            {
                Action mg = () => {
                    GuildDataManager.Instance.ExitGuild();
                };
                // The warning text tells the player they cannot join or create a guild before 5:00
                // the next day.
                string message = "确认要离开帮会吗？离开后第二日5:00前无法加入或创建帮会";
                Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", message, "action_yes", mg));
            }



        }

        /// <summary>
        /// Switching to the info tab does not refresh it, since RefreshHallWindow keeps it current.
        /// </summary>
        private void ChangeToInfoPart(GameObject btn)
        {

            infoPart.SetActive(true);
            memberPart.SetActive(false);
            SetButtonState(btn_guildInfo, true);
            SetButtonState(btn_guildMember, false);
        }

        private void ChangeToMemberPart(GameObject btn)
        {

            infoPart.SetActive(false);
            memberPart.SetActive(true);
            SetButtonState(btn_guildInfo, false);
            SetButtonState(btn_guildMember, true);
            // This has to follow activating the member part, because RefreshMemberScroll returns
            // without rebuilding while that part is inactive.
            RefreshMemberScroll();
        }

        private void OnSettingButtonClick(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("GuildSettingPopup");
        }

        /// <summary>
        /// Styles a tab button as selected or not; both tabs are always set together so exactly one
        /// looks selected.
        /// </summary>
        private void SetButtonState(GameObject obj, bool isActive)
        {

            if (isActive)
            {
                obj.GetComponent<UISprite>().spriteName = "5.7_button_1";
                // normalSprite is set as well so that the UIButton, which restores its normal
                // sprite after hover or press, keeps the new image.
                obj.GetComponent<UIButton>().normalSprite = "5.7_button_1";
                obj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                obj.GetComponent<UISprite>().spriteName = "5.7_button_2";
                obj.GetComponent<UIButton>().normalSprite = "5.7_button_2";
                // Unselected tabs get a blue-grey label, RGB 126, 143, 177 scaled to the 0 to 1
                // range.
                obj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().color = new Color(126f / 255f, 143f / 255f, 177f / 255f, 1);
            }
        }





        private void RefreshHallWindow()
        {
            // Outside a guild nothing on the hall or log is updated.
            if (!GuildDataManager.Instance.MyCurrentGuildStatus.IsInGuild)
            {
                return;
            }
            GuildStatusInfo currentInfo = GuildDataManager.Instance.MyCurrentGuildStatus;
            guildBadgeIcon.spriteName = "5.8_tb_" + GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID.ToString();
            guildMemberCountLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.CurMemberCount.ToString() + "/" + GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.CurMaxMember.ToString();
            guildNameLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildName;
            guildEXPLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.CurrentGuildEXP.ToString() + "/" + GuildDataManager.Instance.MyCurrentGuildStatus.EXPNeeded.ToString();
            // Both values are truncated to int before float division; 450 of 1000 gives a fill of
            // 0.45, and a needed value of 0 gives a non-finite float instead of an exception.
            guildEXPBar.fillAmount = (float)(int)GuildDataManager.Instance.MyCurrentGuildStatus.CurrentGuildEXP / (float)(int)GuildDataManager.Instance.MyCurrentGuildStatus.EXPNeeded;
            // At max level the ratio above is discarded and the label and bar show full.
            if (GuildDataManager.Instance.MyCurrentGuildStatus.IsMaxLevel)
            {
                guildEXPLabel.text = "MAX";
                guildEXPBar.fillAmount = 1;
            }
            guildLevelLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildLevel.ToString();
            guildLeaderLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.GuildLeaderName;
            guildRankLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildRank.ToString();
            guildPowerLabel.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildTotalPower.ToString();
            // An entry term that matches none of these cases leaves the label with its previous
            // text.
            switch (currentInfo.BasicGuildData.EntryTerm)
            {
                case TermsOfEntry.ReceiveAll:
                    entryLabel.text = "任何人都可加入";
                    break;
                case TermsOfEntry.ReceiveNone:
                    entryLabel.text = "任何人都不可加入";
                    break;
                case TermsOfEntry.NeedPower:
                    // The stored power value is shown as is, followed by the ten-thousands unit.
                    entryLabel.text = "战力达到" + currentInfo.BasicGuildData.EntryPowerNeeded.ToString() + "万可加入";
                    break;
            }
            guildDes.text = currentInfo.GuildDes;

            // Hidden first, then shown only for leader and vice leader, so a demotion hides the
            // button on the next refresh.
            btn_setting.SetActive(false);
            if (currentInfo.MyAuthor == GuildAuthor.ViceLeader || currentInfo.MyAuthor == GuildAuthor.Leader)
            {
                btn_setting.SetActive(true);
            }


            // The gold label is looked up again by name here rather than through the curGold
            // field.
            btn_curGuildGold.transform.FindChild("goldLabel").gameObject.GetComponent<UILabel>().text = GuildDataManager.Instance.MyGuildGoldNumber.ToString();

            // Set to the leave text first, then overwritten for the leader, so a rank change
            // updates the label either way.
            btn_exitGuild.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "离开帮会";
            if (currentInfo.MyAuthor == GuildAuthor.Leader)
            {
                btn_exitGuild.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "解散帮会";
            }

            guildMemberPartCountLabel.text = currentInfo.BasicGuildData.CurMemberCount.ToString() + "/" + currentInfo.BasicGuildData.CurMaxMember.ToString();

            // Every hall refresh also rebuilds the log from scratch.
            RefreshLogScroll();
        }

        private void RefreshMemberScroll()
        {
            // While the member tab is hidden the list is not rebuilt; ChangeToMemberPart rebuilds
            // it on switching.
            if (!this.memberPart.activeSelf)
            {
                return;
            }

            RefreshMember();
        }

        private void RefreshLogScroll()
        {
            // All old log objects under the item parent are destroyed before the tracking list is
            // cleared, so no stale line survives a rebuild.
            MMUIHelper.DestroyAllChildren(logScroll.transform.FindChild("itemParent"));
            logScrollList.Clear();
            for (int i = 0; i < GuildDataManager.Instance.MyCurrentGuildStatus.GuildLogList.Count; i++)
            {
                GameObject log = GameObject.Instantiate(LogLinePrefeb) as GameObject;
                log.transform.parent = logScroll.transform.FindChild("itemParent");
                log.transform.localScale = new Vector3(1, 1, 1);
                // Lines stack downward 28 units apart from y = 70.6, so the third entry (i = 2)
                // sits at 70.6 - 56 = 14.6.
                log.transform.localPosition = new Vector3(-64, 70.6f - 28 * i, 0);

                GuildCommonAction action = GuildDataManager.Instance.MyCurrentGuildStatus.GuildLogList[i].Action;
                string playerName = GuildDataManager.Instance.MyCurrentGuildStatus.GuildLogList[i].Name;


                // An action not listed here keeps the prefab's default label text.
                switch (action)
                {
                    case GuildCommonAction.Create:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "创建了帮会.";
                        break;
                    case GuildCommonAction.Demoted:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "被降职了.";
                        break;
                    case GuildCommonAction.Exit:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "退出了帮会.";
                        break;
                    case GuildCommonAction.Promoted:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "被提升了.";
                        break;
                    case GuildCommonAction.Kicked:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "被踢出了帮会.";
                        break;
                    case GuildCommonAction.Join:
                        log.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = playerName + "加入了帮会.";
                        break;
                }
                logScrollList.Add(log);
            }
        }

        public void RefreshMember()
        {
            List<LoopItemData> objList = new List<LoopItemData>();

            // The manager's list is read directly; each entry is wrapped in a new GuildMemberData
            // below.
            List<GuildMemberInfo> infoList = GuildDataManager.Instance.MyCurrentGuildStatus.GuildMemberList;

            for (int i = 0; i < infoList.Count; i++)
            {
                GuildMemberData data = new GuildMemberData(infoList[i]);
                objList.Add(data);
            }

            // The loop scroll view gets the full wrapped list and calls OnInitMemberData to fill
            // each member line it binds.
            memberScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(objList, OnInitMemberData);
        }

        private void OnInitMemberData(LoopItemObject member, LoopItemData itemData)
        {
            // The "as" cast yields null for any other item data type, and reading thisMemberInfo
            // would then throw.
            GuildMemberData data = itemData as GuildMemberData;

            GuildMemberInfoLineUI widget = member.widget.GetComponent<GuildMemberInfoLineUI>();
            widget.InitMemberLine(data.thisMemberInfo);
        }


    }
}
