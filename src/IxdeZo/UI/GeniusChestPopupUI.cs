/*
 * Shows one stage chest's rewards in a grid and lets the player open it. LoadContent finds the
 * controls, OnInitialize wires the buttons, and OnWindowOpen reads the chest from the "StageChest"
 * key and rebuilds the grid. The get button acts on the chest from the most recent open. Getting
 * closes the window first, then uses the chest, then shows the reward popup from that chest's
 * RewardList.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// A stage chest and its rewards (RewardHelper.ShowStageChest, key "StageChest"); btn_get opens
    /// it through EDStageChestManager.UseStageChest, which grants the rewards and drops the chest.
    /// </summary>
    public class GeniusChestPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_get;
        private Transform rewardPanel;

        [SerializeField]
        private GameObject rewardPrefab;

        /// <summary>
        /// Set only by OnWindowOpen; it keeps the previous chest when an open lacks the key.
        /// </summary>
        private EDStageChestInfo thisChest;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_get = MMUIHelper.FindDeepChild(gameObject, "btn_get").gameObject;
            rewardPanel = MMUIHelper.FindDeepChild(gameObject, "rewardPanel");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                MMUIManager.Instance.CloseWindow("GeniusChestPopup");
            };
            UIEventListener.Get(btn_get).onClick = delegate (GameObject go)
            {
                MMUIManager.Instance.CloseWindow("GeniusChestPopup");
                Singleton<EDStageChestManager>.Instance.UseStageChest(thisChest);
                RewardHelper.ShowCommonRewardPopup(thisChest.RewardList);
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Without the key the method logs and stops, leaving the grid from the last open in
            // place.
            if (!hash.ContainsKey("StageChest"))
            {
                Debug.LogError("必须指定关卡宝箱");
                return;
            }
            thisChest = hash["StageChest"] as EDStageChestInfo;
            // Cleared first so that reopening for another chest does not keep the old cells.
            MMUIHelper.DestroyAllChildren(rewardPanel);
            for (int i = 0; i < thisChest.RewardList.Count; i++)
            {
                GameObject cell = Instantiate(rewardPrefab) as GameObject;
                cell.transform.SetParent(rewardPanel);
                cell.transform.localScale = Vector3.one;
                // Five cells per row, 100 apart starting at x = -200, with rows 110 lower: the
                // seventh reward (i = 6) lands at (-100, -110).
                cell.transform.localPosition = new Vector3(-200 + 100 * (i % 5), -110 * (i / 5), 0);
                cell.GetComponent<IRewardSet>().SetThisRewardInfo(thisChest.RewardList[i]);
            }
        }
    }
}
