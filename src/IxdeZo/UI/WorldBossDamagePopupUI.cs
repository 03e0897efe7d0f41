/*
 * Shows the world boss damage ranking. The scrolling list is built from WorldBossManager's
 * WorldRankDataList, and a separate row shows the current hero's own entry. The window redraws
 * when it opens, and also whenever the "Data" message channel sends the
 * "refreshWorldBossDamagePopup" key while the window is active. Each rank entry is wrapped in
 * WorldAttenderScrollData so that LoopScrollView can recycle its rows and fill them through
 * OnInitPMemberData.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// Row payload for LoopScrollView. It holds the WorldAttenderInfo that OnInitPMemberData passes
    /// to the row's WorldBossRankItemUI.
    /// </summary>
    public class WorldAttenderScrollData : LoopItemData
    {
        public WorldAttenderInfo playerData;

        public WorldAttenderScrollData(WorldAttenderInfo sourceData)
        {
            playerData = sourceData;
        }
    }

    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class WorldBossDamagePopupUI : MMUIBaseWindow
    {
        private UIScrollView rankScroll;
        private GameObject myRankItem;
        private GameObject closeBtn;

        private GameObject memberRankPart;
        private UIScrollView pRankScroll;
        private UILabel titleLabel;


        public override void OnInitialize()
        {
            base.OnInitialize();
            // Listens on the "Data" channel until OnDestroy, so EventHandler
            // may still be called while the window is inactive, which the activeSelf check covers.
            Register("Data");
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
            memberRankPart = MMUIHelper.FindDeepChild(gameObject, "PlayerRank").gameObject;
            pRankScroll = MMUIHelper.FindDeepChild(gameObject, "PRankScroll").gameObject.GetComponent<UIScrollView>();
            titleLabel = MMUIHelper.FindDeepChild(gameObject, "title").gameObject.GetComponent<UILabel>();
            myRankItem = MMUIHelper.FindDeepChild(gameObject, "MyRankItem").gameObject;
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
            // Uses the same handler and channel as Register("Data"), so the listener added in
            // OnInitialize is removed when the window is destroyed.
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Every message on the channel reaches this method. Only the one key below causes a
        /// redraw, and all other keys are ignored.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf) return;
            switch (key)
            {
                case "refreshWorldBossDamagePopup":
                    RefreshUI();
                    break;
            }
        }

        private void OnCloseBtnClick(GameObject btn)
        {
            // Closes by this fixed window name, not by WindowInfo as the reward popup does.
            Singleton<MMUIManager>.Instance.CloseWindow("WorldBossDamagePopup");
        }

        public void RefreshUI()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            RefreshPlayerRank();
        }

        /// <summary>
        /// 刷新成员排名
        /// </summary>
        private void RefreshPlayerRank()
        {
            memberRankPart.SetActive(true);
            // Hidden first, so the row stays hidden when the current hero is not in the ranking.
            // Entries are matched by hero name, and if several entries match, the last one is the
            // one shown.
            myRankItem.SetActive(false);
            for (int i = 0; i < Singleton<WorldBossManager>.Instance.WorldRankDataList.Count; i++)
            {
                if (Singleton<WorldBossManager>.Instance.WorldRankDataList[i].UserHeroName == User.Me.CurHero.UserHeroName)
                {
                    myRankItem.SetActive(true);
                    myRankItem.GetComponent<WorldBossRankItemUI>().RefreshUI(Singleton<WorldBossManager>.Instance.WorldRankDataList[i]);
                }
            }


            var onlyOneUserDatas = new List<LoopItemData>();
            for (int i = 0; i < Singleton<WorldBossManager>.Instance.WorldRankDataList.Count; i++)
            {
                var itemData = new WorldAttenderScrollData(Singleton<WorldBossManager>.Instance.WorldRankDataList[i]);
                onlyOneUserDatas.Add(itemData);
            }

            // Resets the loop scroll with the new list. LoopScrollView calls OnInitPMemberData for
            // each row it fills, possibly reusing row objects.
            pRankScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(onlyOneUserDatas, OnInitPMemberData);
        }

        private void OnInitPMemberData(LoopItemObject member, LoopItemData itemData)
        {
            // The cast assumes every item comes from the list built in RefreshPlayerRank, so every
            // item is a WorldAttenderScrollData.
            var playerData = itemData as WorldAttenderScrollData;
            var rankItem = member.widget.GetComponent<WorldBossRankItemUI>();
            rankItem.RefreshUI(playerData.playerData);
        }
    }
}
