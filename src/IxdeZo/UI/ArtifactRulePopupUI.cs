/*
 * Rule popup with a close button and a confirm button that both go to ClosePage, which closes the
 * window by the name "ArtifactRulePopup". ArtifactWindowUI opens the popup under that same name,
 * so the two strings must stay equal.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class ArtifactRulePopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_confirm;

        public override void LoadContent()
        {
            base.LoadContent();

            btn_close = this.gameObject.FindDeepChild("btn_close").gameObject;
            btn_confirm = this.gameObject.FindDeepChild("btn_confirm").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(this.btn_close).onClick = ClosePage;
            UIEventListener.Get(this.btn_confirm).onClick = ClosePage;
        }

        private void ClosePage(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("ArtifactRulePopup");
        }
    }
}
