/*
 * Shows one selectable reward slot. RefreshUI stores the index and reward and draws it through
 * RewardViewUtil. A tap reports the index through ChooseCallBack and lights this item's own
 * marker, while clearing the other items is left to whoever calls ResetUI.
 */
using System;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// One choice of a choose-a-reward chest: shows the reward, and a tap selects it (the popup is
    /// told through ChooseCallBack and clears the other choices with ResetUI).
    /// </summary>
    public class ChooseRewardItem : MonoBehaviour
    {
        private UISprite icon;
        private UISprite frame;
        private UILabel label_num;
        private UILabel label_name;
        private GameObject choose;
        private int index;

        public Action<int> ChooseCallBack { get; set; }

        public CommonRewardData currentReward { get; private set; }

        void Awake()
        {
            LoadContent();
            UIEventListener.Get(gameObject).onClick = OnChoose;
        }

        void LoadContent()
        {
            icon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "icon");
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            label_num = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_num");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            Transform chooseTrans = MMUIHelper.FindDeepChild(gameObject, "choose");
            // The "choose" marker is optional; when it is missing, selection shows no mark and
            // ResetUI and OnChoose skip it.
            choose = chooseTrans == null ? null : chooseTrans.gameObject;
        }

        public void RefreshUI(int id, CommonRewardData reward)
        {
            index = id;
            currentReward = reward;
            // The lookups are redone only when both icon and label_num are still null, which
            // happens when RefreshUI runs before Awake.
            if (icon == null && label_num == null)
            {
                LoadContent();
            }
            RewardViewUtil.Show(null, reward, icon, frame, label_num, label_name);
        }

        /// <summary>
        /// Shows the choice as not selected.
        /// </summary>
        public void ResetUI()
        {
            if (choose != null)
            {
                choose.SetActive(false);
            }
        }

        void OnChoose(GameObject go)
        {
            if (ChooseCallBack != null)
            {
                // The callback runs before the marker is set, so a handler that resets every item,
                // this one included, still leaves this one selected.
                ChooseCallBack(index);
            }
            if (choose != null)
            {
                choose.SetActive(true);
            }
        }
    }
}
