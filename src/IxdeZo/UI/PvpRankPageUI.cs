/*
 * Defines baseRankPage, a base class whose RefreshUI and ClosePanel do nothing, plus
 * PvpRankPageUI, the PVP ranking page that overrides both. RefreshUI shows the list, fills it from
 * PvpManager.RankList, and redraws the player's own row from the current hero's CurrentPvpRank.
 * ClosePanel hides the list and shows the loading label if one exists. Unlike the bonus page,
 * label_load is optional here and every use of it is null-checked.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;

namespace IxdeZo.UI
{
    /// <summary>
    /// Common base class for ranking pages; its no-op virtuals let a derived page override only
    /// what it needs.
    /// </summary>
    public abstract class baseRankPage : MonoBehaviour
    {
        public virtual void RefreshUI() { }

        public virtual void ClosePanel() { }
    }
    public class PvpRankPageUI : baseRankPage
    {
        GameObject myRankItem;
        LoopScrollView enemy_panel;
        GameObject label_load;

        void LoadContent()
        {
            myRankItem = MMUIHelper.FindDeepChild(gameObject, "myRankItem").gameObject;
            enemy_panel = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "enemy_panel");
            // label_load is looked up once to test for it and again to store it, so it stays null
            // when the child is absent.
            if (MMUIHelper.FindDeepChild(gameObject, "label_load") != null)
            {
                label_load = MMUIHelper.FindDeepChild(gameObject, "label_load").gameObject;
            }

        }

        public override void ClosePanel()
        {
            if (label_load != null)
            {
                label_load.SetActive(true);
            }
            enemy_panel.gameObject.SetActive(false);
            RefreshMe();
        }


        void Awake()
        {
            LoadContent();
        }
        public override void RefreshUI()
        {
            if (label_load != null)
            {
                label_load.SetActive(false);
            }
            enemy_panel.gameObject.SetActive(true);
            RefreshRank();
            RefreshMe();
        }

        public void RefreshMe()
        {
            HeroInfo heroInfo = User.Me.CurHero;
            // CurrentPvpRank goes into the rank slot of PvpSimpleInfo. This is where this page
            // differs from the bonus page, which passes BonusRank.
            PvpSimpleInfo simpleInfo = new PvpSimpleInfo(heroInfo.HeroUUID, (int)User.Me.CurHero.TotalPower, heroInfo.UserHeroName, heroInfo.HeroType, (int)heroInfo.CurLevel,
                    heroInfo.CurrentPvpRank, (int)Singleton<MonthCardManager>.Instance.CurrentUserType - 1, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege, (int)Singleton<UpgradeManager>.Instance.currentLevel, (int)heroInfo.CurMaxStage,
                    heroInfo.BonusScore);
            simpleInfo.FightPower = (int)User.Me.CurHero.TotalPower;
            // RankInfoItem has no case for "Pvp" because its switch is case-sensitive, so this
            // falls to the default case. That case also reads CurrentPvpRank, so the shown rank is
            // still the PVP rank.
            myRankItem.GetComponent<RankInfoItem>().SetHeroInfo(simpleInfo, "Pvp");   
        }

        public void RefreshRank()
        {
            List<LoopItemData> heroList = new List<LoopItemData>();
            List<PvpSimpleInfo> rankList = new List<PvpSimpleInfo>();
            rankList = Singleton<PvpManager>.Instance.RankList;

            for (int i = 0; i < rankList.Count; i++)
            {
                heroList.Add(new PlayerInfoItem.PlayerInfoData(rankList[i]));
            }

            enemy_panel.CommonInitOrReset(heroList, OnInitHeroData);
        }

        void OnInitHeroData(LoopItemObject heroData, LoopItemData itemData)
        {
            PlayerInfoItem.PlayerInfoData playerData = itemData as PlayerInfoItem.PlayerInfoData;
            PlayerInfoItem item = heroData.widget.GetComponent<PlayerInfoItem>();
            // List rows get an empty key. If the row is a RankInfoItem, that empty key also falls
            // to the CurrentPvpRank default.
            item.SetHeroInfo(playerData.ThisHeroInfo, string.Empty);
        }
    }
}
