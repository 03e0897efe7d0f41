/*
 * Shows one of three leaderboards at a time. ChooseTab hides the lists, shows the loading label
 * and asks EDTotalRankManager for the tab's ranking. The manager's Data message then reaches
 * EventHandler, which redraws only when the reply belongs to the current tab. RefreshUI wraps the
 * manager's list into LoopItemData and hands it to a LoopScrollView with a row filler. The hero
 * tabs add the hero's own row built from local data, and the guild tab adds the hero's guild or a
 * no-guild label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The leaderboards (castle btn_rank): fight power, furthest stage and guild power, each asked
    /// from the server through EDTotalRankManager (kept a minute) and listed when its reply is
    /// cast; the hero's own row under the hero lists. Opened without arguments, on the power tab.
    /// </summary>
    public class EDTotalRankPopup : MMUIBaseWindow
    {
        private GameObject btn_power, btn_stage, btn_guild, btn_close;
        private LoopScrollView rankPanel;
        private LoopScrollView guildPanel;
        private GameObject myRankItem;
        private GameObject myGuildItem;
        private GameObject label_load;
        private UILabel label_noGuild;

        /// <summary>
        /// The tab on screen; each reply is checked against it so only the matching list is drawn,
        /// and the rows receive it to choose what they show.
        /// </summary>
        private string currentTab = "Power";

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Replies arriving while the window is hidden are dropped; OnWindowOpen asks again
            // when the window is shown.
            if (!gameObject.activeSelf)
            {
                return;
            }
            // A reply for a tab already left is ignored, so a slow answer cannot overwrite the
            // list now being asked for.
            if ((key == "getPowerRank" && currentTab == "Power") || (key == "getStageRank" && currentTab == "Stage")
                || (key == "getGuildPowerRank" && currentTab == "Guild"))
            {
                RefreshUI();
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();
            btn_power = MMUIHelper.FindDeepChild(gameObject, "btn_power").gameObject;
            btn_stage = MMUIHelper.FindDeepChild(gameObject, "btn_stage").gameObject;
            btn_guild = MMUIHelper.FindDeepChild(gameObject, "btn_guild").gameObject;
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            rankPanel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "rankPanel");
            guildPanel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "guildPanel");
            myRankItem = MMUIHelper.FindDeepChild(gameObject, "myRankItem").gameObject;
            myGuildItem = MMUIHelper.FindDeepChild(gameObject, "myGuildItem").gameObject;
            label_load = MMUIHelper.FindDeepChild(gameObject, "label_load").gameObject;
            label_noGuild = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_noGuild");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_power).onClick = delegate (GameObject go) { ChooseTab("Power"); };
            UIEventListener.Get(btn_stage).onClick = delegate (GameObject go) { ChooseTab("Stage"); };
            UIEventListener.Get(btn_guild).onClick = delegate (GameObject go) { ChooseTab("Guild"); };
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("EDTotalRankPopup");
            };
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Every open starts on the power tab, whatever tab was last shown.
            ChooseTab("Power");
        }

        /// <summary>
        /// Shows the loading label until the manager casts the tab's list.
        /// </summary>
        public void ChooseTab(string tab)
        {
            currentTab = tab;
            // Everything is hidden until the reply arrives, so the previous tab's list never shows
            // under the new tab's button.
            label_load.SetActive(true);
            rankPanel.gameObject.SetActive(false);
            guildPanel.gameObject.SetActive(false);
            myRankItem.SetActive(false);
            myGuildItem.SetActive(false);
            label_noGuild.gameObject.SetActive(false);
            switch (tab)
            {
                case "Power":
                    Singleton<EDTotalRankManager>.Instance.GetPowerRank();
                    break;
                case "Stage":
                    Singleton<EDTotalRankManager>.Instance.GetStageRank();
                    break;
                case "Guild":
                    Singleton<EDTotalRankManager>.Instance.GetGuildPowerRank();
                    break;
            }
        }

        public void RefreshUI()
        {
            // The loading label goes away whichever list is drawn.
            label_load.SetActive(false);
            EDTotalRankManager ranks = Singleton<EDTotalRankManager>.Instance;
            if (currentTab == "Guild")
            {
                guildPanel.gameObject.SetActive(true);
                List<LoopItemData> guilds = new List<LoopItemData>();
                // A null list draws an empty panel.
                if (ranks.GuildTotalPowerRank != null)
                {
                    ranks.GuildTotalPowerRank.ForEach(g => guilds.Add(new GuildRankItemUI.GuildInfoData(g)));
                }
                // The scroll view receives the wrapped list together with OnInitGuildData as its
                // row filler.
                guildPanel.CommonInitOrReset(guilds, OnInitGuildData);
                // A hero outside any guild has no row of his own.
                myGuildItem.SetActive(ranks.MyGuild != null);
                // Exactly one of the guild row and the no-guild label is shown.
                label_noGuild.gameObject.SetActive(ranks.MyGuild == null);
                if (ranks.MyGuild != null)
                {
                    myGuildItem.GetComponent<GuildRankItemUI>().SetThisGuild(ranks.MyGuild);
                }
                else
                {
                    label_noGuild.text = "您还没有加入公会";
                }
                return;
            }

            rankPanel.gameObject.SetActive(true);
            // Stage uses StageRank and any other hero tab uses PowerRank; a null list becomes
            // empty.
            List<PvpSimpleInfo> list = (currentTab == "Stage" ? ranks.StageRank : ranks.PowerRank) ?? new List<PvpSimpleInfo>();
            List<LoopItemData> heroes = new List<LoopItemData>();
            list.ForEach(h => heroes.Add(new PlayerInfoItem.PlayerInfoData(h)));
            rankPanel.CommonInitOrReset(heroes, OnInitHeroData);
            // The hero's own row is drawn on both hero tabs from local data, not from the server
            // list.
            RefreshMe();
        }

        private void RefreshMe()
        {
            HeroInfo hero = User.Me.CurHero;
            // Builds the hero's row from User.Me and the managers, in the argument order the
            // PvpSimpleInfo constructor takes.
            PvpSimpleInfo me = new PvpSimpleInfo(hero.HeroUUID, (int)hero.TotalPower, hero.UserHeroName, hero.HeroType, (int)hero.CurLevel,
                hero.CurrentPvpRank, (int)Singleton<MonthCardManager>.Instance.CurrentUserType - 1, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege,
                (int)Singleton<UpgradeManager>.Instance.currentLevel, (int)hero.CurMaxStage, hero.BonusScore);
            // Power and both ranks are set after construction, so the power tab and the stage tab
            // read their values from the same object.
            me.FightPower = (int)hero.TotalPower;
            me.PowerRank = hero.PowerRank;
            me.StageRank = hero.StageRank;
            myRankItem.SetActive(true);
            myRankItem.GetComponent<RankInfoItem>().SetHeroInfo(me, currentTab);
        }

        private void OnInitHeroData(LoopItemObject row, LoopItemData data)
        {
            // Casts the row's data back to the wrapper built in RefreshUI and passes the hero,
            // with the current tab, to the row's PlayerInfoItem.
            PlayerInfoItem.PlayerInfoData hero = data as PlayerInfoItem.PlayerInfoData;
            row.widget.GetComponent<PlayerInfoItem>().SetHeroInfo(hero.ThisHeroInfo, currentTab);
        }

        private void OnInitGuildData(LoopItemObject row, LoopItemData data)
        {
            // Casts the row's data back to the guild wrapper built in RefreshUI and passes its
            // guild to the row's GuildRankItemUI.
            GuildRankItemUI.GuildInfoData guild = data as GuildRankItemUI.GuildInfoData;
            row.widget.GetComponent<GuildRankItemUI>().SetThisGuild(guild.ThisGuildInfo);
        }
    }
}
