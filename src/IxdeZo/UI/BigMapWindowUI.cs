/*
 * Shows the stage map as a vertical scroll of pages with seven stages each, scrolls to one chosen
 * stage, and shows the rushes left and the next stage chest. On open, CreateMap splits
 * StageManager's StageInfoList into pages and hands them to the LoopScrollView, which calls
 * OnInitMapData for each page so MapItemUI can fill its slots. The static CurSelectId is shared
 * with StageItemUI: setting it raises SelectChangeEvent, and each subscribed stage item redraws
 * its highlight. Messages on the "Stage" and "Data" channels refresh the rush count and chest
 * while the window is active.
 */
using FensaVel.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using IxdeZo.Data;

namespace IxdeZo.UI {
    public class BigMapWindowUI : MMUIBaseWindow {
        public delegate void SelectChangeEventHandler();
        private LoopScrollView loopMap;
        private GameObject btn_backToFight;
        private GameObject btn_addRushTime;
        private UILabel label_leftTimes;
        private GameObject btn_chest_click;
        private GameObject chest_ani;

        /// <summary>
        /// Static, so one selection is shared by every map and stage item; the setter raises the
        /// event even when the value has not changed.
        /// </summary>
        private static int curSelectId;
        public static int CurSelectId {
            get {
                return curSelectId;
            }
            set {
                curSelectId = value;
                OnSelectChange();
            }
        }

        public static event SelectChangeEventHandler SelectChangeEvent;
        public static void OnSelectChange() {
            // The check covers the case where no stage item has subscribed yet, such as before any
            // page has been filled.
            if (SelectChangeEvent != null) {
                SelectChangeEvent();
            }
        }

        public void EventHandler(string key, Hashtable hash) {
            // Keys arriving while the window is hidden are dropped, and OnWindowOpen calls
            // RefreshUI anyway, so the display catches up on the next open.
            if (gameObject.activeSelf) {
                if (key == "RushStage" || key == "purchaseTimeSuccess" || key == "GetChestReward") {
                    RefreshUI();
                }
            }
        }


        public override void LoadContent() {
            base.LoadContent();
            loopMap = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "mapScrollView");
            btn_backToFight = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_addRushTime = MMUIHelper.FindDeepChild(gameObject, "btn_add").gameObject;
            label_leftTimes = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_leftTime");
            chest_ani = MMUIHelper.FindDeepChild(gameObject, "btn_chest").gameObject;
            // The click target is the child "clickArea", while RefreshUI drives the
            // SkeletonAnimation on chest_ani itself.
            btn_chest_click = chest_ani.transform.FindChild("clickArea").gameObject;
        }

        public override void OnInitialize() {
            base.OnInitialize();
            UIEventListener.Get(btn_backToFight).onClick = BackToFight;
            UIEventListener.Get(btn_addRushTime).onClick = AddRushTime;
            UIEventListener.Get(btn_chest_click).onClick = delegate (GameObject a) {
                Singleton<MMUIManager>.Instance.OpenWindow("StageChestDetailPopup");
            };
        }

        public override void InitEventListener() {
            base.InitEventListener();
            // One handler serves both channels and filters by key; RemoveEventListener can pass
            // new delegate instances because delegates with the same target and method compare
            // equal.
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), "Stage");
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(EventHandler), "Data");
        }

        public override void RemoveEventListener() {
            base.RemoveEventListener();
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Stage");
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(EventHandler), "Data");
        }

        public override void OnDestroy() {
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData) {
            base.OnWindowOpen(hash, windowInfoData);
            Debug.Log(loopMap.transform.localPosition);
            CreateMap();
            RefreshUI();

            // The cast needs a boxed int under "FocusID"; without that key the map focuses on the
            // hero's highest stage.
            if (hash.ContainsKey("FocusID")) {
                CurSelectId = (int)hash["FocusID"];
            } else {
                CurSelectId = (int)User.Me.CurHero.CurMaxStage;
            }

            // The position of the stage within its page of seven, 0 to 6, gives the extra offset.
            // Stage 12: (12-1)%7 = 4, (4-3)*-300 = -300, page (12-1)/7 = 1. Stage 2: position 1
            // gives +600, which is above 0 and becomes 0, so slots 0 to 3 get no offset.
            int data = (CurSelectId - 1) % 7;
            int delt = (data - 3) * -300 > 0 ? 0 : (data - 3) * -300;
            loopMap.FocusOn((CurSelectId - 1) / 7, delt);
            StartCoroutine(SpringTo(delt));

            // Opens the stage popup for the focused stage at once; Find returns null if no stage
            // has that ID.
            if (hash.ContainsKey("Rush")) {
                StageInfo thisStage = Singleton<StageManager>.Instance.StageInfoList.Find(s => s.ID == curSelectId);
                Singleton<MMUIManager>.Instance.OpenWindow("StagePopup", MMUIHelper.Hash("StageInfo", thisStage));
            }
        }

        private void RefreshUI() {
            label_leftTimes.text = Singleton<DailyDataManager>.Instance.LeftStageRushTime.ToString();
            // The next chest is numbered one past the chests already taken. Each chest opens after
            // every 10 stages: chest 2 shows "active" once CurMaxStage is above 20. If no chest
            // has that Id, Find returns null and the chest shows "idle".
            int thisIndex = User.Me.CurHero.StageChestGetList.Count + 1;
            StageChestInfo thisSCInfo = Singleton<StageManager>.Instance.StageChestRewardList.Find(scInfo => scInfo.Id == thisIndex);
            if (thisSCInfo != null && (int)User.Me.CurHero.CurMaxStage > thisSCInfo.Id * 10) {
                chest_ani.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "active", true);
            } else {
                chest_ani.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "idle", true);
            }
        }

        /// <summary>
        /// Waits for the end of two frames before reading localPosition, so it reads the position
        /// after FocusOn has had those frames.
        /// </summary>
        IEnumerator SpringTo(float offset) {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            if (loopMap.GetComponent<SpringPanel>() == null) {
                loopMap.gameObject.AddComponent<SpringPanel>();
            }
            SpringPanel spring = loopMap.GetComponent<SpringPanel>();
            spring.strength = 8f;
            // Rounds y to the nearest multiple of 1824, the page height also used for the scroll
            // bounds, then adds the offset. y = 3700: 3700/1824 ≈ 2.03, rounds to 2, 3648 - 300 =
            // 3348.
            spring.target = new Vector3(0, Mathf.Round(loopMap.transform.localPosition.y / 1824f) * 1824 + offset, 0);
            spring.enabled = true;
        }

        private void CreateMap() {
            List<LoopItemData> mapList = new List<LoopItemData>();
            List<StageInfo> idList = Singleton<StageManager>.Instance.StageInfoList;
            int num = 0;
            // Full pages come first, then one short page for any leftover. For 17 stages: two
            // pages (indices 0–6 and 7–13), and the remainder loop adds indices 14, 15, 16 in
            // order, so num = 3.
            int cell = idList.Count / 7;
            int remain = idList.Count % 7;
            for (int i = 0; i < cell; i++) {
                List<StageInfo> sl = new List<StageInfo>();
                for (int j = 0; j < 7; j++) {
                    sl.Add(idList[i * 7 + j]);
                }
                num += 1;
                mapList.Add(new MapItemUI.MapItemData(sl));
            }
            if (remain > 0) {
                List<StageInfo> sl = new List<StageInfo>();
                for (int j = remain; j > 0; j--) {
                    sl.Add(idList[idList.Count - j]);
                }
                mapList.Add(new MapItemUI.MapItemData(sl));
                num += 1;
            }

            loopMap.CommonInitOrReset(mapList, OnInitMapData, false);
            loopMap.GetComponent<UIScrollView>().enableEdgeLimit = true;
            // Bottom limit moves down one page height per page after the first; with 3 pages it is
            // -670 - 2*1824 = -4318, the top stays at 90. The same bounds are copied into the
            // LoopScrollView cache.
            loopMap.GetComponent<UIScrollView>().minPosition = new Vector3(0, -670 - (num - 1) * 1824, 0);
            loopMap.GetComponent<UIScrollView>().maxPosition = new Vector3(0, 90, 0);
            loopMap.GetComponent<LoopScrollView>().CachedMinPos = new Vector3(0, -670 - (num - 1) * 1824, 0);
            loopMap.GetComponent<LoopScrollView>().CachedMaxPos = new Vector3(0, 90, 0);
        }

        private void OnInitMapData(LoopItemObject mapObj, LoopItemData itemData) {
            // Only MapItemData is put into the list in CreateMap, so the cast matches here.
            MapItemUI.MapItemData data = itemData as MapItemUI.MapItemData;
            MapItemUI mapItem = mapObj.widget.GetComponent<MapItemUI>();
            mapItem.SetMapItemInfo(data.StageList);
        }

        private void BackToFight(GameObject button) {
            Singleton<MMUIManager>.Instance.OpenWindow("FightWindow");
        }

        private void AddRushTime(GameObject btn) {
            // The rush count is not changed here; a "purchaseTimeSuccess" message brings
            // EventHandler back to RefreshUI.
            Singleton<DailyDataManager>.Instance.PurchaseTimes(PurchaseTimesType.Stage);
        }
    }
}
