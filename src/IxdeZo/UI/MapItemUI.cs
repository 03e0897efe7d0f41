/*
 * Fills one map page with up to seven stages. Awake collects the children "stage1" to "stage7" in
 * order; SetMapItemInfo gives each slot its stage and hides slots past the end, so a last page of
 * three stages shows slots 1 to 3 only.
 */
using FensaVel.UI;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using IxdeZo.Data;

namespace IxdeZo.UI {
    public class MapItemUI : MonoBehaviour {
        public class MapItemData : LoopItemData {
            public List<StageInfo> StageList;
            public MapItemData(List<StageInfo> sList) {
                StageList = sList;
            }
        }

        private List<GameObject> stageList = new List<GameObject>();

        private void Awake() {
            LoadContent();
        }

        private void LoadContent() {
            for (int i = 1; i <= 7; i++) {
                GameObject go = MMUIHelper.FindDeepChild(gameObject, "stage" + i).gameObject;
                stageList.Add(go);
            }
        }

        public void SetMapItemInfo(List<StageInfo> stageDataList) {
            for (int i = 0; i < stageList.Count; i++) {
                // Slots beyond the given list are hidden rather than cleared, since pages are
                // reused by the loop scroll.
                if (i < stageDataList.Count) {
                    stageList[i].SetActive(true);
                    stageList[i].GetComponent<StageItemUI>().SetStageInfo(stageDataList[i]);
                } else {
                    stageList[i].SetActive(false);
                }
            }
        }
    }
}
