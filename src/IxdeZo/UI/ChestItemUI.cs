/*
 * Draws one chest button as either received or pending, and opens a hint popup with the chest's
 * RewardList when it is clicked.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;
using UnityEngine.EventSystems;
namespace IxdeZo.UI
{
    [LuaCallCSharp]
    public class ChestItemUI : MonoBehaviour
    {

        private UILabel thisText;

        private UISprite thisPic;

        private ChestTaskInfo thisChestTaskInfo;

        void Awake()
        {
            thisText = MMUIHelper.FindDeepChild<UILabel>(gameObject, "Label");
            thisPic = GetComponent<UISprite>();

        }

        public void SetTaskInfo(ChestTaskInfo task)
        {
            thisChestTaskInfo = task;
            Refresh();
        }

        /// <summary>
        /// Sets both the sprite and UIButton.normalSprite, so the button's state transitions return
        /// to the matching image. A pending chest shows its TargetValue in a yellow caption, and a
        /// received one shows a fixed caption in grey.
        /// </summary>
        public void Refresh()
        {

            if (thisChestTaskInfo.IsReceived)
            {
                thisPic.spriteName = "4.1_3_2";
                GetComponent<UIButton>().normalSprite = "4.1_3_2";
                thisText.text = "已领";
                thisText.color = new Color(186 / 255f, 186 / 255f, 186 / 255f);
            }
            else
            {
                thisPic.spriteName = "4.1_3_1";
                GetComponent<UIButton>().normalSprite = "4.1_3_1";
                thisText.text = thisChestTaskInfo.TargetValue.ToString();
                thisText.color = new Color(1, 234 / 255f, 90 / 255f);
            }
        }

        /// <summary>
        /// NGUI calls this by message name on click, so thisChestTaskInfo must already have been
        /// set through SetTaskInfo.
        /// </summary>
        void OnClick()
        {
            Singleton<MMUIManager>.Instance.OpenWindow("ChestHintPopup", MMUIHelper.Hash("RewardList", thisChestTaskInfo.RewardList));
        }
    }
}
