/*
 * Shows one level entry inside the dungeon detail window. It has a background, stars, a drop list,
 * and a collapsible detail panel with a challenge button. SetDungeonInfo builds the stars and drop
 * icons once, then sets the lock or rush state by comparing the level with the hero's progress in
 * that dungeon. Expanding and collapsing go through DungeonDetailWindowUI.CurLevelId, so the
 * parent window lays out every entry together. Challenge either spends a rush count or opens a
 * real boss fight.
 */
using IxdeZo.Data;
using IxdeZo.Stage;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// 副本关卡内容子界面的ui逻辑
    /// </summary>
    public class DungeonLevelItemUI : MonoBehaviour
    {
        private UITexture dlbg;
        private GameObject detail;
        private GameObject btn_select;

        //Detail
        private GameObject btn_challenge;
        private UILabel label_go;
        private GameObject lockInfo;
        private Transform rewardList;
        private Transform starList;

        [SerializeField] private Transform starPrefab;
        /// <summary>
        /// Stars start at x -280 and step 34. Drop icons below start at x -160 and step 120.
        /// </summary>
        private Vector3 starInitPos = new Vector3(-280, -29, 0);
        private float starXSpace = 34;

        [SerializeField] private Transform dropItemPrefab;
        private Vector3 dropInitPos = new Vector3(-160, -151, 0);
        private float dropXSpace = 120;

        /// <summary>
        /// Indexed by LevelId - 1, so it needs one texture per level, in order.
        /// </summary>
        [SerializeField] private Texture[] dungeonBgArray;

        //辅助
        private bool isRush;
        private bool isShowDetail;
        private bool isLocked;

        public DungeonInfo thisDungeonInfo { get; private set; }

        /// <summary>
        /// The handlers are wired right after LoadContent because they refer to the children it
        /// resolves. The background and the select button both toggle the detail panel.
        /// </summary>
        void Awake()
        {
            LoadContent();
            UIEventListener.Get(btn_select).onClick = ShowOrHide;
            UIEventListener.Get(btn_challenge).onClick = Challenge;
            UIEventListener.Get(dlbg.gameObject).onClick = ShowOrHide;
        }

        private void LoadContent()
        {
            detail = MMUIHelper.FindDeepChild(gameObject, "detail").gameObject;
            btn_select = MMUIHelper.FindDeepChild(gameObject, "btn_select").gameObject;
            btn_challenge = MMUIHelper.FindDeepChild(detail, "btn_challenge").gameObject;
            lockInfo = MMUIHelper.FindDeepChild(gameObject, "lockInfo").gameObject;
            rewardList = MMUIHelper.FindDeepChild(detail, "rewardInfo");
            starList = MMUIHelper.FindDeepChild(gameObject, "starList");

            label_go = MMUIHelper.FindDeepChild<UILabel>(btn_challenge, "label");
            dlbg = MMUIHelper.FindDeepChild<UITexture>(gameObject, "dlBg");
        }

        public void SetDungeonInfo(DungeonInfo dgInfo)
        {
            thisDungeonInfo = dgInfo;
            isShowDetail = false;
            CreateStars();
            CreateDropInfo();
            RefreshUI();
        }

        private void RefreshUI()
        {
            dlbg.mainTexture = dungeonBgArray[thisDungeonInfo.LevelId - 1];
            int passed = User.Me.CurHero.DungeonPassList[thisDungeonInfo.DungeonId];
            lockInfo.SetActive(false);
            isLocked = false;
            isRush = false;
            // With progress 3: levels 1 and 2 are rush (already cleared), level 3 is a normal
            // challenge, and levels 4 and up are locked.
            if (passed > thisDungeonInfo.LevelId)
            {
                label_go.text = Localization.Get("rush");
                isRush = true;
            }
            else if (passed == thisDungeonInfo.LevelId)
            {
                label_go.text = Localization.Get("challenge");
            }
            else
            {
                label_go.text = Localization.Get("challenge");
                lockInfo.SetActive(true);
                isLocked = true;
            }
        }

        /// <summary>
        /// One star per level number: level 3 gets stars at x -280, -246 and -212.
        /// </summary>
        private void CreateStars()
        {
            for (int i = 0; i < thisDungeonInfo.LevelId; i++)
            {
                var star = Instantiate(starPrefab);
                star.SetParent(starList);
                star.localPosition = starInitPos + new Vector3(starXSpace*i, 0, 0);
                star.localRotation = Quaternion.identity;
                star.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// One icon per key of ItemDropChanceDic, laid out in the order the dictionary enumerates
        /// them. The chance values are not shown.
        /// </summary>
        private void CreateDropInfo()
        {
            int count = 0;
            foreach (var tI in thisDungeonInfo.ItemDropChanceDic.Keys)
            {
                var dropItem = Instantiate(dropItemPrefab);
                dropItem.SetParent(rewardList);
                dropItem.localPosition = dropInitPos + new Vector3(dropXSpace*count, 0, 0);
                dropItem.localRotation = Quaternion.identity;
                dropItem.localScale = Vector3.one;
                dropItem.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(tI);
                dropItem.FindChild("frame").GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(tI);
                dropItem.FindChild("name").GetComponent<UILabel>().text = tI.Name;
                count++;
            }
        }

        /// <summary>
        /// The heights 224 and 118 differ by 106, which is the gap DungeonDetailWindowUI leaves
        /// below an expanded entry. Changing one means changing the other. The button text switches
        /// between the "closeUp" and "select" labels.
        /// </summary>
        public void SetDetailState(bool isShow)
        {
            if (isShow)
            {
                GetComponent<UISprite>().height = 224;
                detail.SetActive(true);
                isShowDetail = true;
                btn_select.transform.FindChild("label").GetComponent<UILabel>().text = Localization.Get("closeUp");
            }
            else
            {
                GetComponent<UISprite>().height = 118;
                detail.SetActive(false);
                isShowDetail = false;
                btn_select.transform.FindChild("label").GetComponent<UILabel>().text = Localization.Get("select");
            }
        }

        /// <summary>
        /// A locked level only shows a message. Otherwise the parent's CurLevelId is set, and its
        /// relayout opens this entry and closes the rest, or closes all of them through
        /// int.MaxValue.
        /// </summary>
        private void ShowOrHide(GameObject button)
        {
            if (isLocked)
            {
                MessageHelper.ShowShortMessage(Localization.Get("dungeonLevelNotUnlock"));
                return;
            }
            if (isShowDetail)
            {
                DungeonDetailWindowUI.CurLevelId = int.MaxValue;
            }
            else
            {
                DungeonDetailWindowUI.CurLevelId = thisDungeonInfo.LevelId;
            }
        }

        /// <summary>
        /// A cleared level runs a rush when rush counts remain, or offers a purchase when none are
        /// left. Any other level assigns CurSelect, opens FightWindow and starts the boss fight.
        /// Locked levels can't get here because their detail panel never opens.
        /// </summary>
        private void Challenge(GameObject button)
        {
            if (isRush)
            {
                if (DailyDataManager.Instance.LeftDungeonStageRushTime > 0)
                {
                    DungeonManager.Instance.CurSelect = thisDungeonInfo;
                    DungeonManager.Instance.OnDungeonRush();
                }
                else
                {
                    DailyDataManager.Instance.PurchaseTimes(PurchaseTimesType.Dungeon);
                }
            }
            else
            {
                DungeonManager.Instance.CurSelect = thisDungeonInfo;
                FensaVel.UI.MMUIManager.Instance.OpenWindow("FightWindow");
                StageShell.Instance.StartDungeonBossFight();
            }
        }
    }
}
