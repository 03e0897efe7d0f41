/*
 * Drives the arena page. Awake finds three opponent slots, the player's own slot, two buttons and
 * two reward labels, then wires the buttons. RefreshUI builds a PvpSimpleInfo for the current hero
 * from User.Me and several manager singletons. It hands the first three entries of PvpManager's
 * opponent list to the opponent slots and shows the rank rewards. The record button asks
 * PvpManager for the match record, and the rule button opens the "pvprulePopup" window.
 */
using UnityEngine;
using FensaVel.UI;
using FensaVel;
using IxdeZo.Data;
using IxdeZo.UI;

namespace IxdeZo.UI
{
    public class ArenaPageUI : MonoBehaviour
    {
        GameObject Opponent1;

        GameObject Opponent2;

        GameObject Opponent3;

        GameObject MyInfo;

        GameObject btn_record;

        GameObject btn_rule;

        UILabel label_rewardHonour;
        UILabel label_rewardDiamond;

        void Awake()
        {
            LoadContent();

            // Handlers are attached after LoadContent because UIEventListener.Get needs the button
            // objects that LoadContent has just found.
            UIEventListener.Get(btn_record).onClick = OpenRecordPage;
            UIEventListener.Get(btn_rule).onClick = delegate(GameObject go)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("pvprulePopup");
            };
        }

        void LoadContent()
        {
            Opponent1 = MMUIHelper.FindDeepChild(this.gameObject, "playerInfoItem1").gameObject;

            Opponent2 = MMUIHelper.FindDeepChild(this.gameObject, "playerInfoItem2").gameObject;

            Opponent3 = MMUIHelper.FindDeepChild(this.gameObject, "playerInfoItem3").gameObject;

            MyInfo = MMUIHelper.FindDeepChild(this.gameObject, "myInfoItem").gameObject;

            btn_record = MMUIHelper.FindDeepChild(this.gameObject, "btn_record").gameObject;

            btn_rule = MMUIHelper.FindDeepChild(this.gameObject, "btn_rule").gameObject;

            label_rewardDiamond = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_rewardDiamond");

            label_rewardHonour = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_rewardHonour");
        }

        void Start()
        {

        }

        void Update()
        {

        }


        public void RefreshUI()
        {
            HeroInfo theLeader = User.Me.CurHero;
            // The month-card user type is shifted down by one before it is passed in, and the two
            // trailing zeros fill the last two constructor arguments.
            PvpSimpleInfo currentHero = new PvpSimpleInfo(theLeader.HeroUUID, 
                (int)User.Me.CurHero.TotalPower, theLeader.UserHeroName, theLeader.HeroType, 
                (int)theLeader.CurLevel, theLeader.CurrentPvpRank, (int)Singleton<MonthCardManager>.Instance.CurrentUserType - 1, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege, (int)Singleton<UpgradeManager>.Instance.currentLevel, 0,0);
            // OpponentList must hold at least three entries, because indices 0 to 2 are read
            // directly.
            Opponent1.GetComponent<OpponentInfoItem>().SetHeroInfo(Singleton<PvpManager>.Instance.OpponentList[0]);
            Opponent2.GetComponent<OpponentInfoItem>().SetHeroInfo(Singleton<PvpManager>.Instance.OpponentList[1]);
            Opponent3.GetComponent<OpponentInfoItem>().SetHeroInfo(Singleton<PvpManager>.Instance.OpponentList[2]);
            MyInfo.GetComponent<MyPvpItem>().SetHeroInfo(currentHero);
            label_rewardDiamond.text = Singleton<PvpManager>.Instance.RankRewardDiamond.ToString();
            label_rewardHonour.text = Singleton<PvpManager>.Instance.RankReawerdHonour.ToString();
        }

        public void OpenRecordPage(GameObject btn)
        {
            Singleton<PvpManager>.Instance.GetPvpRecord();
        }
    }
}
