/*
 * Shows a title and text from the open hash. The confirm handler is bound again on each opening
 * and captures that opening's yesAction, so confirming never runs an action from an earlier
 * opening.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.UI
{
    /// <summary>
    /// The plain text popup MessageHelper.ShowNormalText opens: a title, a text and a confirm
    /// button that closes it and runs the caller's "yesAction", if any.
    /// </summary>
    public class NormalTextPopupUI : MMUIBaseWindow
    {
        private UILabel label_title;
        private UILabel label_content;
        private GameObject btn_yes;

        public override void LoadContent()
        {
            base.LoadContent();
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            label_content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
            btn_yes = MMUIHelper.FindDeepChild(gameObject, "btn_yes").gameObject;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            label_title.text = hash.ContainsKey("Title") ? hash["Title"] as string : string.Empty;
            label_content.text = hash.ContainsKey("Content") ? hash["Content"] as string : string.Empty;
            System.Action yesAction = hash.ContainsKey("yesAction") ? hash["yesAction"] as System.Action : null;
            // Assigning onClick replaces the previous handler rather than adding a second one.
            UIEventListener.Get(btn_yes).onClick = delegate (GameObject go)
            {
                // The window closes first, so anything yesAction opens does so after this popup is
                // gone.
                MMUIManager.Instance.CloseWindow("NormalTextPopup");
                if (yesAction != null)
                {
                    yesAction();
                }
            };
        }
    }
}
