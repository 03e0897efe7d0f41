/*
 * Holds the guild damage ranking window and the data items for its loop scroll. LoadContent finds
 * the parts and OnInitialize wires close. Every open then reads the rank list from
 * GuildDataManager's current guild status and rebuilds the scroll through
 * LoopScrollView.CommonInitOrReset. Each rank is wrapped in a GuildBossRankScrollData, and
 * OnInitRankData unwraps it when the scroll binds a row to its GuildBossRankItemUI.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Holds one guild's boss damage rank for the loop scroll view.
    /// </summary>
    public class GuildBossRankScrollData : LoopItemData
    {
        /// <summary>
        /// The rank shown by whichever row the scroll binds to this item.
        /// </summary>
        public GuildBossGuildRankShowData guildData;

        public GuildBossRankScrollData(GuildBossGuildRankShowData sourceData)
        {
            guildData = sourceData;
        }
    }

    /// <summary>
    /// The guilds ranked by their damage to the guild bosses (GuildDataManager opens it with the
    /// getGuildBossRankData reply), with the player's own guild shown apart.
    /// </summary>
    public class GuildBossDamagePopupUI : MMUIBaseWindow
    {
        private GameObject closeBtn;
        private GameObject myRankItem;
        private UIScrollView rankScroll;

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
        }

        public override void LoadContent()
        {
            closeBtn = MMUIHelper.FindDeepChild(gameObject, "closeBtn").gameObject;
            rankScroll = MMUIHelper.FindDeepChild(gameObject, "GRankScroll").gameObject.GetComponent<UIScrollView>();
            myRankItem = MMUIHelper.FindDeepChild(gameObject, "MyRankItem").gameObject;
        }

        private void OnCloseBtnClick(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("GuildBossDamagePopup");
        }

        public void RefreshUI()
        {
            List<GuildBossGuildRankShowData> ranks = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo.GuildRankDataList;
            string myGuild = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildName;
            // the own guild stays hidden when it is not ranked
            myRankItem.SetActive(false);
            var datas = new List<LoopItemData>();
            foreach (GuildBossGuildRankShowData rank in ranks)
            {
                // Matched by guild name. The own guild also stays in the scroll list, and if two
                // ranks match, the later one fills myRankItem.
                if (rank.GuildName == myGuild)
                {
                    myRankItem.SetActive(true);
                    myRankItem.GetComponent<GuildBossRankItemUI>().RefreshItem(rank);
                }
                datas.Add(new GuildBossRankScrollData(rank));
            }
            // The scroll gets every rank in list order, and OnInitRankData fills each row as it is
            // bound.
            rankScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(datas, OnInitRankData);
        }

        private void OnInitRankData(LoopItemObject item, LoopItemData itemData)
        {
            // The cast relies on each item being a GuildBossRankScrollData, as RefreshUI builds
            // them.
            item.widget.GetComponent<GuildBossRankItemUI>().RefreshItem((itemData as GuildBossRankScrollData).guildData);
        }
    }
}
