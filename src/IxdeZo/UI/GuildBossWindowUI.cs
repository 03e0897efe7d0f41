/*
 * Drives the guild boss window: a header with the guild's icon, guild gold, remaining challenges
 * and encourage state, plus a looping list with one bar per boss of the player's guild.
 * OnInitialize hooks the buttons, a listener on the "Data" message type and the NewLogicEvent, and
 * OnDestroy removes the last two. Opening the window or a RefreshGuildBossData message rebuilds
 * both header and list. RefreshEncourageData rebuilds only the header, and GuildGold updates only
 * the gold label. An encourage request is checked locally against a cap of 10 and the player's
 * diamonds before it goes to GuildDataManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// 用于显示帮会首领信息的数据类型，挂在帮会首领界面的滚动列表上
    /// </summary>
    public class GuildBossScrollData : LoopItemData
    {
        /// <summary>
        /// OnInitMemberData reads this back after casting the LoopItemData it receives.
        /// </summary>
        public IxdeZo.Data.GuildBossSimpleData bossData;
        public GuildBossScrollData(IxdeZo.Data.GuildBossSimpleData sourceData)
        {
            this.bossData = sourceData;
        }
    }

    public class GuildBossWindowUI : MMUIBaseWindow
    {
        public GameObject BossInfoBarPrefeb;

        private UILabel curGuildGold;
        private GameObject guildRankBtn;
        private GameObject lootBtn;
        private GameObject encourageBtn;
        private GameObject backBtn;
        private GameObject helpBtn;
        private GameObject haveNewTag;

        private UILabel remainChanceLabel;
        private UIScrollView GuildBossScroll;
        private UILabel encourageCostLabel;
        private UISprite guildIcon;

        private UILabel encourageCountLabel;
        private UILabel encourageInsLabel;

        /// <summary>
        /// The button fields hooked here come from LoadContent, so LoadContent must already have
        /// filled them.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            this.Register("Data");

            UIEventListener.Get(this.guildRankBtn).onClick = this.OnGuildRankBtnClick;
            UIEventListener.Get(this.lootBtn).onClick = this.OnLootBtnClick;
            UIEventListener.Get(this.encourageBtn).onClick = this.OnEncourageBtnClick;
            UIEventListener.Get(this.backBtn).onClick = this.OnBackBtnClick;
            UIEventListener.Get(this.helpBtn).onClick = this.OnHelpBtnClick;

            // The subscription is removed in OnDestroy.
            Singleton<IxdeZo.Data.NewLogicManager>.Instance.NewLogicEvent += this.HandleNewLogicChange;
        }

        /// <summary>
        /// Both parts are rebuilt on every open, because messages that arrive while the window is
        /// inactive are dropped by EventHandler.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            this.RefreshUI();
            this.RefreshBossScroll();
        }

        public override void LoadContent()
        {
            this.curGuildGold = MMUIHelper.FindDeepChild(base.gameObject, "goldLabel").gameObject.GetComponent<UILabel>();
            this.guildRankBtn = MMUIHelper.FindDeepChild(base.gameObject, "btn_rank").gameObject;
            this.lootBtn = MMUIHelper.FindDeepChild(base.gameObject, "btn_loot").gameObject;
            this.encourageBtn = MMUIHelper.FindDeepChild(base.gameObject, "btn_encourage").gameObject;
            this.backBtn = MMUIHelper.FindDeepChild(base.gameObject, "btn_back").gameObject;
            this.helpBtn = MMUIHelper.FindDeepChild(base.gameObject, "btn_help").gameObject;
            this.haveNewTag = MMUIHelper.FindDeepChild(base.gameObject, "haveNew").gameObject;

            this.remainChanceLabel = MMUIHelper.FindDeepChild(base.gameObject, "requestTime").gameObject.GetComponent<UILabel>();
            this.GuildBossScroll = MMUIHelper.FindDeepChild(base.gameObject, "BossScroll").gameObject.GetComponent<UIScrollView>();
            this.encourageCostLabel = MMUIHelper.FindDeepChild(base.gameObject, "diamondLabel").gameObject.GetComponent<UILabel>();
            this.guildIcon = MMUIHelper.FindDeepChild(base.gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
            this.encourageCountLabel = MMUIHelper.FindDeepChild(base.gameObject, "encourageCountLabel").gameObject.GetComponent<UILabel>();
            this.encourageInsLabel = MMUIHelper.FindDeepChild(base.gameObject, "encourageInsLabel").gameObject.GetComponent<UILabel>();
        }

        /// <summary>
        /// OnDestroy removes only the "Data" listener, so any other type registered here would need
        /// its own removal.
        /// </summary>
        public void Register(string type)
        {
            Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(new IxdeZo.Data.MessageDelegate(this.EventHandler), type);
        }

        /// <summary>
        /// Removes the same handler OnDestroy removes. Removing a C# event handler that is not
        /// subscribed does nothing, so running both does no harm.
        /// </summary>
        public void Obsolete()
        {
            Singleton<IxdeZo.Data.NewLogicManager>.Instance.NewLogicEvent -= this.HandleNewLogicChange;
        }

        public override void OnDestroy()
        {
            // In C#, delegates built from the same instance and method compare equal, so this new
            // delegate matches the one built in Register.
            Singleton<IxdeZo.Data.MessageManager>.Instance.RemoveListener(new IxdeZo.Data.MessageDelegate(this.EventHandler), "Data");
            Singleton<IxdeZo.Data.NewLogicManager>.Instance.NewLogicEvent -= this.HandleNewLogicChange;
            base.OnDestroy();
        }
        /// <summary>
        /// Only the "NewGuild" key matters. The tag then simply mirrors IsNewGuildBossLoot.
        /// </summary>
        public void HandleNewLogicChange(string key)
        {
            if (key == "NewGuild")
            {
                if (Singleton<IxdeZo.Data.NewLogicManager>.Instance.IsNewGuildBossLoot)
                {
                    this.haveNewTag.SetActive(true);
                }
                else
                {
                    this.haveNewTag.SetActive(false);
                }
            }
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // activeSelf checks only this object's own flag, not its parents'.
            if (!this.gameObject.activeSelf)
                return;

            if (key == "GuildGold")
            {
                // The sender must put the new amount under "newValue" in the table.
                this.curGuildGold.text = hash["newValue"].ToString();
            }

            if (key == "RefreshGuildBossData")
            {
                this.RefreshUI();
                this.RefreshBossScroll();
            }

            if (key == "RefreshEncourageData")
            {
                this.RefreshUI();
            }
        }

        private void OnGuildRankBtnClick(GameObject btn)
        {
            Singleton<IxdeZo.Data.GuildDataManager>.Instance.AskForGuildBossRankData();
        }

        private void OnLootBtnClick(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("GuildBossLootPopup");
        }

        private void OnEncourageBtnClick(GameObject btn)
        {
            // The same cap of 10 appears in RefreshUI. Returning here also keeps the cost list
            // from being indexed at 10.
            if (((int)Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount) == 10)
            {
                MessageHelper.ShowShortMessage(new string[] { "已达今天激励上限！" });
                return;
            }

            // The cost list is indexed by the current count. For example, a count of 3 reads entry
            // 3, the price of the fourth encourage. For counts below the cap, the list needs
            // entries 0 through 9.
            int cost = MonoSingleton<LocalData>.Instance.GuildBossEncourageCostDataList[(int)Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount].CurCost;
            // This is only a local check. The actual request is sent by EncourageGuildBossFight.
            if ((int)User.Me.CurHero.Diamond < cost)
            {
                MessageHelper.ShowShortMessage(new string[] { "元宝不足！" });
                return;
            }

            Singleton<IxdeZo.Data.GuildDataManager>.Instance.EncourageGuildBossFight();
        }

        private void OnBackBtnClick(GameObject btn)
        {
            // The boss window is closed before the guild main window is opened.
            Singleton<MMUIManager>.Instance.CloseWindow("GuildBossWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
        }

        private void OnHelpBtnClick(GameObject btn)
        {
            MessageHelper.ShowNormalText("1.开启时间:每周一5:00-周日21:00.\n2.每周一5:00重置所有首领进度.\n3.每人每天有3次挑战机会,所有帮会首领共用,次数在5:00刷新.\n4.每次挑战都可以获得首领奖励.\n5.如果当周所有首领都被击败,则重置所有首领进度.\n6.可以耗费元宝进行鼓舞来提高自己在帮会首领战中10%攻击力,每日5:00重置.\n7.单个首领被击败后,全帮会成员可在战利品弹框中领取消灭奖励.\n8.排名奖励会在每周日21:00通过邮箱发放给帮会成员.\n", "帮会首领");
        }

        private void RefreshUI()
        {
            // The sprite name is the prefix plus the guild's icon ID, so icon ID 7 gives
            // "5.8_tb_7".
            this.guildIcon.spriteName = "5.8_tb_" + Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID.ToString();
            // The maximum shown is always 3, whatever the data says.
            this.remainChanceLabel.text = "今日剩余挑战次数: " + Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.ChallengeChanceRemain.ToString() + "/3";
            this.curGuildGold.text = Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyGuildGoldNumber.ToString();
            // This text stays only when the count is at the cap. Otherwise it is replaced by the
            // next cost.
            this.encourageCostLabel.text = "已满";
            if (((int)Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount) != 10)
            {
                // The list entry is wrapped in EncourageCostDataObscured before CurCost is read.
                // OnEncourageBtnClick reads CurCost from the entry directly.
                IxdeZo.Data.EncourageCostDataObscured data = new IxdeZo.Data.EncourageCostDataObscured(MonoSingleton<LocalData>.Instance.GuildBossEncourageCostDataList[(int)Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount]);
                this.encourageCostLabel.text = data.CurCost.ToString();   
            }

            this.encourageCountLabel.text = "鼓舞(" + Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount.ToString() + ")";
            // The bonus is 10 points per encourage. For example, a count of 4 shows "40%".
            this.encourageInsLabel.text = "当前攻击加成: " + (10 * ((int)Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.EncourageCount)).ToString() + "%";
            // If this broadcast reaches this window's own EventHandler, no branch matches the key,
            // so it cannot start another refresh.
            Singleton<IxdeZo.Data.MessageManager>.Instance.CastEvent("Data", "RefreshGuildBossUI");
        }

        /// <summary>
        /// A new list is built on every call and handed to CommonInitOrReset, with OnInitMemberData
        /// filling each visible bar.
        /// </summary>
        private void RefreshBossScroll()
        {
            List<LoopItemData> _OriginalData = new List<LoopItemData>();
            

            List<IxdeZo.Data.GuildBossSimpleData> memberList = Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.GuildBossDataList;

            for (int i = 0; i < memberList.Count; i++)
            {
                GuildBossScrollData mem = new GuildBossScrollData(memberList[i]);
                _OriginalData.Add(mem);
            }

            this.GuildBossScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(_OriginalData, OnInitMemberData);
        }

        private void OnInitMemberData(LoopItemObject member, LoopItemData itemData)
        {
            // Only GuildBossScrollData is added in RefreshBossScroll, so this cast matches for
            // every item that list produced.
            GuildBossScrollData newData = itemData as GuildBossScrollData;
            GuildBossBarUI newMember = member.widget.GetComponent<GuildBossBarUI>();

            newMember.InitBar(newData.bossData);
        }
    }
}
