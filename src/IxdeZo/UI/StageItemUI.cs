/*
 * One stage button on the map: it shows the stage name, a sprite for passed or not passed, a
 * selection ring and, on the hero's highest stage, a fight marker with a figure for the hero type.
 * SetStageInfo stores the stage, redraws, and subscribes RefreshUI to the static SelectChangeEvent
 * once, guarded by isEventExisted; OnDestroy takes it off again so the static event stops calling
 * a destroyed item. A click sets the shared selection, which redraws every subscribed item, then
 * opens the stage popup. Tapping the figure plays "jump" on track 1, and its completion sets a
 * looping "idle" on track 0.
 */
using FensaVel.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using IxdeZo.Data;
using Spine;

namespace IxdeZo.UI {
    public class StageItemUI : MonoBehaviour {
        private GameObject selected;
        private GameObject stageSprite;
        private GameObject stageId;
        private UILabel label_sId;
        private Transform curParent;
        private GameObject fight;
        private GameObject hero1;
        private GameObject hero2;
        private GameObject hero3;
        private GameObject hero4;
        private GameObject click;

        [SerializeField]
        private StageInfo thisStageInfo;

        /// <summary>
        /// True while RefreshUI is subscribed to SelectChangeEvent; it keeps repeated SetStageInfo
        /// calls from adding the handler twice.
        /// </summary>
        private bool isEventExisted;

        private StageChestInfo thisStageChestInfo;

        private void Awake() {
            LoadContent();
        }

        private void Start() {
            // Each of the four figures gets a completion handler, whether or not it is shown.
            InitializeSpineEvent(hero1);
            InitializeSpineEvent(hero2);
            InitializeSpineEvent(hero3);
            InitializeSpineEvent(hero4);
            UIEventListener.Get(click).onClick = ClickHeroSpine;
        }

        private void OnDestroy() {
            if (isEventExisted) {
                BigMapWindowUI.SelectChangeEvent -= RefreshUI;
                isEventExisted = false;
            }
        }

        private void OnClick() {
            // The selection is set first so every item redraws its ring before the popup opens.
            BigMapWindowUI.CurSelectId = thisStageInfo.ID;
            Singleton<MMUIManager>.Instance.OpenWindow("StagePopup", MMUIHelper.Hash("StageInfo", thisStageInfo));

        }

        private void LoadContent() {
            selected = MMUIHelper.FindDeepChild(gameObject, "select").gameObject;
            stageId = MMUIHelper.FindDeepChild(gameObject, "stageIdBg").gameObject;
            label_sId = MMUIHelper.FindDeepChild<UILabel>(stageId, "label_sId");
            curParent = MMUIHelper.FindDeepChild(gameObject, "curParent");
            fight = curParent.transform.FindChild("fight").gameObject;
            hero1 = curParent.transform.FindChild("hero1").gameObject;
            hero2 = curParent.transform.FindChild("hero2").gameObject;
            hero3 = curParent.transform.FindChild("hero3").gameObject;
            hero4 = curParent.transform.FindChild("hero4").gameObject;
            click = curParent.transform.FindChild("click").gameObject;
            stageSprite = gameObject;
        }

        public void SetStageInfo(StageInfo stage) {
            thisStageInfo = stage;
            RefreshUI();
            if (!isEventExisted) {
                BigMapWindowUI.SelectChangeEvent += RefreshUI;
                isEventExisted = true;
            }
        }

        private void RefreshUI() {
            stageId.SetActive(true);
            label_sId.text = thisStageInfo.Name;
            // Stages below the highest stage get the "_2_2" sprite, the rest "_2_1". The button's
            // normalSprite is set too, so the button goes back to this sprite and not an old one
            // after a press or hover.
            if (thisStageInfo.ID < (int)User.Me.CurHero.CurMaxStage) {
                stageSprite.GetComponent<UISprite>().spriteName = "chakanditu_2_2";
                stageSprite.GetComponent<UIButton>().normalSprite = "chakanditu_2_2";
            } else {
                stageSprite.GetComponent<UISprite>().spriteName = "chakanditu_2_1";
                stageSprite.GetComponent<UIButton>().normalSprite = "chakanditu_2_1";
            }
            // Only the item whose ID matches the shared selection shows its ring;
            // SelectChangeEvent reruns this on every item.
            if (thisStageInfo.ID == BigMapWindowUI.CurSelectId) {
                selected.SetActive(true);
            } else {
                selected.SetActive(false);
            }
            RefreshCurMaxUI();
        }

        private void RefreshCurMaxUI() {
            // All figures are hidden first, so at most one shows after the switch.
            hero1.SetActive(false);
            hero2.SetActive(false);
            hero3.SetActive(false);
            hero4.SetActive(false);
            if (thisStageInfo.ID == (int)User.Me.CurHero.CurMaxStage) {
                fight.SetActive(true);
                // A hero type outside these four cases leaves the fight marker on with no figure.
                switch (User.Me.CurHero.HeroType) {
                    case HeroType.Knight:
                        hero1.SetActive(true);
                        break;
                    case HeroType.Warrior:
                        hero2.SetActive(true);
                        break;
                    case HeroType.Archer:
                        hero3.SetActive(true);
                        break;
                    case HeroType.Mage:
                        hero4.SetActive(true);
                        break;
                }
            } else {
                fight.SetActive(false);
            }
        }

        private void ClickHeroSpine(GameObject button) {
            GameObject thisGO = null;
            switch (User.Me.CurHero.HeroType) {
                case HeroType.Knight:
                    thisGO = hero1;
                    break;
                case HeroType.Warrior:
                    thisGO = hero2;
                    break;
                case HeroType.Archer:
                    thisGO = hero3;
                    break;
                case HeroType.Mage:
                    thisGO = hero4;
                    break;
            }
            SkeletonAnimation thisSkeleton = thisGO.GetComponent<SkeletonAnimation>();
            // Reset runs before the completion handler is attached and the jump is set, so the
            // jump plays on the state as it stands after Reset, with a handler that returns to
            // idle.
            thisSkeleton.Reset();
            InitializeSpineEvent(thisGO);
            thisSkeleton.state.SetAnimation(1, "jump", false);
        }

        private void InitializeSpineEvent(GameObject spine) {
            SkeletonAnimation animation = spine.GetComponent<SkeletonAnimation>();
            // Complete fires for every finished animation, but only the end of track 1, used by
            // the jump, starts the looping idle on track 0.
            animation.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount) {
                if (trackIndex == 1) {
                    animation.state.SetAnimation(0, "idle", true);
                }
            };
        }
    }
}
