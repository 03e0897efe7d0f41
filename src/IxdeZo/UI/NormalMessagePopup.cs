/*
 * Shows a two-button message box whose text and button actions come from the Hashtable given to
 * OnWindowOpen under "content", "action_yes" and "action_no".
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class NormalMessagePopup : MMUIBaseWindow
    {
        private UILabel content;
        private GameObject btn_yes;
        private GameObject btn_no;

        public override void LoadContent()
        {
            base.LoadContent();

            this.content = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_content");
            this.btn_yes = MMUIHelper.FindDeepChild(this.gameObject, "btn_yes").gameObject;
            this.btn_no = MMUIHelper.FindDeepChild(this.gameObject, "btn_no").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        /// <summary>
        /// Handlers are rebound on every open, replacing those from the previous open. Without
        /// "content" it logs an error and returns before binding, so the buttons keep their older
        /// handlers.
        /// </summary>
        public override void OnWindowOpen(System.Collections.Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            if (hash.ContainsKey("content"))
            {
                content.text = hash["content"] as string;
            }
            else
            {
                Debug.LogError("不能显示空消息");
                return;
            }

            // Each button closes the window first, then runs its action if one was supplied; a
            // missing key only closes. A stored value that is not a System.Action becomes null
            // through the as cast and throws when clicked.
            if (hash.ContainsKey("action_yes"))
            {
                System.Action yesAction = hash["action_yes"] as System.Action;
                UIEventListener.Get(btn_yes).onClick = delegate (GameObject a)
                {
                    MMUIManager.Instance.CloseWindow("NormalMessagePopup");
                    yesAction();
                };
            }
            else
            {
                UIEventListener.Get(btn_yes).onClick = delegate (GameObject a)
                {
                    MMUIManager.Instance.CloseWindow("NormalMessagePopup");
                };
            }
            if (hash.ContainsKey("action_no"))
            {
                System.Action noAction = hash["action_no"] as System.Action;
                UIEventListener.Get(btn_no).onClick = delegate (GameObject a)
                {
                    MMUIManager.Instance.CloseWindow("NormalMessagePopup");
                    noAction();
                };
            }
            else
            {
                UIEventListener.Get(btn_no).onClick = delegate (GameObject a)
                {
                    MMUIManager.Instance.CloseWindow("NormalMessagePopup");
                };
            }
        }
    }
}
