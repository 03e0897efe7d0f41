/*
 * Shows a warning message with a confirm button that closes the window and then runs an optional
 * action passed in the open hash.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class WarnMessagePopupUI : MMUIBaseWindow
    {
        private UILabel content;
        private GameObject btn_confirm;

        public override void LoadContent()
        {
            base.LoadContent();
            content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
            btn_confirm = MMUIHelper.FindDeepChild(gameObject, "btn_confirm").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("content"))
            {
                content.text = hash["content"] as string;
            }
            else
            {
                // Returning here leaves the confirm button with whatever handler the previous open
                // bound.
                Debug.LogError("不能显示空消息");
                return;
            }

            if (hash.ContainsKey("action_confirm"))
            {
                // The value must be a System.Action. The cast gives null for any other type, and
                // the click would then throw after closing.
                System.Action confirmAction = hash["action_confirm"] as System.Action;
                UIEventListener.Get(btn_confirm).onClick = delegate(GameObject a)
                {
                    // The close is requested before the action runs.
                    Singleton<MMUIManager>.Instance.CloseWindow("WarnMessagePopup");
                    confirmAction();
                };
            }
            else
            {
                UIEventListener.Get(btn_confirm).onClick = delegate(GameObject a)
                {
                    Singleton<MMUIManager>.Instance.CloseWindow("WarnMessagePopup");
                };
            }
        }
    }
}
