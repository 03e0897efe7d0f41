/*
 * Bonus ranking page. RefreshUI hides the loading label, shows the scroll list, fills it from
 * EDTotalRankManager.BonusRank, and then redraws the player's own row. ClosePanel does the
 * reverse, showing the loading label and hiding the list, but it still refreshes the player's own
 * row. The page is one of the baseRankPage variants, so callers can drive it through the base
 * class.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;

namespace IxdeZo.UI
{
    public class BonusRankPageUI : baseRankPage
    {
        GameObject myRankItem;
        LoopScrollView enemy_panel;
        GameObject label_load;

        void LoadContent()
        {
            myRankItem = MMUIHelper.FindDeepChild(gameObject, "myRankItem").gameObject;
            enemy_panel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "enemy_panel");
            label_load = MMUIHelper.FindDeepChild(gameObject, "label_load").gameObject;
        }


        void Awake()
        {
            LoadContent();
        }

        public override void ClosePanel()
        {
            // The player's own row stays valid even while the list is hidden, so it is refreshed
            // here too.
            label_load.SetActive(true);
            enemy_panel.gameObject.SetActive(false);
            RefreshMe();
        }

        public override void RefreshUI()
        {
            label_load.SetActive(false);
            enemy_panel.gameObject.SetActive(true);
            RefreshRank();
            RefreshMe();
        }


        public void RefreshMe()
        {
            // Builds a PvpSimpleInfo for the current hero so the player's own row can be drawn by
            // the same RankInfoItem used for others.
            HeroInfo heroInfo = User.Me.CurHero;
            PvpSimpleInfo simpleInfo = new PvpSimpleInfo(heroInfo.HeroUUID, (int)User.Me.CurHero.TotalPower, heroInfo.UserHeroName, heroInfo.HeroType, (int)heroInfo.CurLevel,
                    heroInfo.BonusRank, (int)Singleton<MonthCardManager>.Instance.CurrentUserType - 1, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege, (int)Singleton<UpgradeManager>.Instance.currentLevel, (int)heroInfo.CurMaxStage,
                    heroInfo.BonusScore);
            simpleInfo.FightPower = (int)User.Me.CurHero.TotalPower;
            // The "Bonus" key makes RankInfoItem.RefreshUI read BonusRank. For example, a
            // BonusRank of 2 shows the honour sprite instead of the number.
            simpleInfo.BonusRank = User.Me.CurHero.BonusRank;
            myRankItem.GetComponent<RankInfoItem>().SetHeroInfo(simpleInfo, "Bonus");
        }

        public void RefreshRank()
        {
            // Each PvpSimpleInfo is wrapped in a PlayerInfoData so the LoopScrollView can hand it
            // back through OnInitHeroData.
            List<LoopItemData> heroList = new List<LoopItemData>();
            List<PvpSimpleInfo> rankList = new List<PvpSimpleInfo>();
            rankList = Singleton<EDTotalRankManager>.Instance.BonusRank;
            for (int i = 0; i < rankList.Count; i++)
            {
                heroList.Add(new PlayerInfoItem.PlayerInfoData(rankList[i]));
            }

            enemy_panel.CommonInitOrReset(heroList, OnInitHeroData);
        }

        /// <summary>
        /// Callback given to CommonInitOrReset, which pairs a list widget with its data. The `as`
        /// cast yields null for any data that is not a PlayerInfoData.
        /// </summary>
        void OnInitHeroData(LoopItemObject heroData, LoopItemData itemData)
        {
            PlayerInfoItem.PlayerInfoData playerData = itemData as PlayerInfoItem.PlayerInfoData;
            PlayerInfoItem item = heroData.widget.GetComponent<PlayerInfoItem>();
            item.SetHeroInfo(playerData.ThisHeroInfo, "Bonus");
        }
    }
}
