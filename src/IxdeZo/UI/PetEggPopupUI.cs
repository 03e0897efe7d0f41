/*
 * Titles the popup by the "Type" entry, clears the panel, and adds one reward cell per entry of
 * "RewardList" in a row. StartX and DistanceX, set in the inspector, decide the row's layout. A
 * missing or mistyped list leaves the panel empty. Closing the popup runs the next action waiting
 * in SpineManager's OpenSpineQueue.
 */
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// A pet egg ("PetEgg") or pet gift ("PetGift") opened: the rewards in "RewardList", already
    /// given by PetDrawingManager, one cell each. On close the next queued chest popup of
    /// SpineManager opens.
    /// </summary>
    public class PetEggPopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private UILabel label_title;
        private Transform rewardPanel;

        [SerializeField]
        private GameObject rewardItem;
        public float StartX;
        public float DistanceX;

        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            rewardPanel = MMUIHelper.FindDeepChild(gameObject, "rewardPanel");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate { Singleton<MMUIManager>.Instance.CloseWindow("PetEggPopup"); };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Any Type other than "PetGift", or no Type at all, gets the egg title.
            label_title.text = hash.ContainsKey("Type") && hash["Type"].ToString() == "PetGift" ? "打开侍宠礼包" : "孵化侍宠蛋";
            MMUIHelper.DestroyAllChildren(rewardPanel);
            var rewards = hash.ContainsKey("RewardList") ? hash["RewardList"] as List<CommonRewardData> : null;
            if (rewards == null)
            {
                return;
            }
            for (int i = 0; i < rewards.Count; i++)
            {
                // Cell i sits at StartX + i × DistanceX. For example, StartX -200 and DistanceX
                // 100 place the cells at -200, -100, 0 and so on.
                GameObject cell = RewardHelper.AddPrefab(rewardPanel, Instantiate(rewardItem), Vector3.one, new Vector3(StartX + i * DistanceX, 0, 0));
                cell.GetComponent<IRewardSet>().SetThisRewardInfo(rewards[i]);
            }
        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
            var queue = Singleton<SpineManager>.Instance.OpenSpineQueue;
            if (queue.Count > 0)
            {
                // Exactly one queued action runs per close, and only if the queue is not empty.
                queue.Dequeue()();
            }
        }
    }
}
