/*
 * Draws one selectable secret-stage entry from a TeamSecretInfo: background sprite, title, lock
 * state with its open level, reward hint, challenged-layer count and the hero figure. Awake caches
 * the child widgets, and SetThisInfo stores the info, redraws the entry and wires its click.
 * ChooseSecret checks the hero's level and whether the stage is finished before passing the info
 * to SecretStageManager.ChooseSecret.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

namespace IxdeZo.UI
{
    public class SecretChooseItemUI : MonoBehaviour
    {
        UILabel label_areaTitle;
        GameObject lockItem;
        UILabel label_openLevel;
        GameObject tipsItem;
        UISprite tipsIcon;
        UILabel label_tips;

        GameObject challengeLayer;
        UILabel label_challengeLayer;
        Transform spine  ;

        TeamSecretInfo thisSecretInfo;

        void Start()
        {

        }

        void Awake()
        {
            LoadContent();
        }

        public void LoadContent()
        {
            label_areaTitle = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_areaTitle");

            lockItem = MMUIHelper.FindDeepChild(this.gameObject, "lockItem").gameObject;
            label_openLevel = MMUIHelper.FindDeepChild<UILabel>(lockItem, "label_openLevel");
            challengeLayer = MMUIHelper.FindDeepChild(this.gameObject, "challengeLayer").gameObject;
            label_challengeLayer = MMUIHelper.FindDeepChild<UILabel>(challengeLayer, "label_challengeLayer");

            spine = MMUIHelper.FindDeepChild(this.gameObject, "spine");

            tipsItem = MMUIHelper.FindDeepChild(this.gameObject, "tipsItem").gameObject;
            tipsIcon = MMUIHelper.FindDeepChild<UISprite>(tipsItem, "tipsIcon");
            label_tips = MMUIHelper.FindDeepChild<UILabel>(tipsItem, "label_tips");
        }

        void Update()
        {

        }

        public  void SetThisInfo(TeamSecretInfo SecretInfo)
        {
            thisSecretInfo = SecretInfo;

          // Each call replaces the click handler, so binding new info again does not stack
          // listeners.
          RefreshUI();
            UIEventListener.Get(this.gameObject).onClick = ChooseSecret;
        }

        public void RefreshUI()
        {
            // The background sprite comes from the stage ID, so ID 3 gives "5.6_fuben_3".
            string spriteName = "5.6_fuben_" + thisSecretInfo.ID.ToString();
            this.GetComponent<UISprite>().spriteName = spriteName;

            label_areaTitle.text = thisSecretInfo.SecretTitle;

            // The entry is locked while the hero's level is below OpenLevel, for example level 20
            // against OpenLevel 25; a locked entry hides the reward hint.
            bool isLocked = User.Me.CurHero.CurLevel < thisSecretInfo.OpenLevel;
            label_openLevel.text = string.Format("开放等级{0}级", thisSecretInfo.OpenLevel);
            lockItem.SetActive(isLocked);

            if (isLocked)
            {
                tipsItem.SetActive(false);
            }
            else
            {
                tipsItem.SetActive(true);
                // Unlocked entries show one of two hints, chosen by HasAllPass.
                if (thisSecretInfo.HasAllPass)
                {
                    tipsIcon.spriteName = "zhandou_6_4";
                    label_tips.text = "通关获得1级宝箱";
                }
                else
                {
                    tipsIcon.spriteName = "zhandou_6_3";
                    label_tips.text = "首通获得侍宠蛋";
                }
            }

            // With no layers challenged, the layer count and the hero figure are hidden; the
            // figure is the spine child named "h" plus the hero type number, so type 2 gives "h2".
            if (thisSecretInfo.CurrentLayer == 0)
            {
                challengeLayer.SetActive(false);
                MMUIHelper.FindDeepChild(spine.gameObject, "h" + ((int)User.Me.CurHero.HeroType).ToString()).gameObject.SetActive(false);
            }
            else
            {
                // Once the stage has been started, the layer count shows only if the hero meets
                // OpenLevel; the label text is set in both branches.
                challengeLayer.SetActive(User.Me.CurHero.CurLevel >= thisSecretInfo.OpenLevel);
                MMUIHelper.FindDeepChild(spine.gameObject, "h" + ((int)User.Me.CurHero.HeroType).ToString()).gameObject.SetActive(true);
            }
            label_challengeLayer.text = string.Format("已挑战[3fcbff]{0}/{1}[-]层", thisSecretInfo.CurrentLayer.ToString(), thisSecretInfo.TotalLayer.ToString());
        }

        //入口，点击秘境条目的回调---------------------------------------------
        public void ChooseSecret(GameObject btn)
        {
            // Uses the same level test as RefreshUI, so clicking a locked entry only shows a
            // message.
            if (User.Me.CurHero.CurLevel < thisSecretInfo.OpenLevel)
            {
                MessageHelper.ShowShortMessage("秘境尚未开放！");
             return;
            }

            // Finished stages are blocked as well; only stages that are open and unfinished reach
            // SecretStageManager.
            if (thisSecretInfo.IsFinished)
            {
                MessageHelper.ShowShortMessage("秘境已通关！");
                return;
            }

            Singleton<SecretStageManager>.Instance.ChooseSecret(thisSecretInfo);
        }
    }
}
