/*
 * Static rules popup whose only behavior is a close button that closes the window named
 * "pvprulePopup".
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.UI;
namespace IxdeZo.UI
{
    public class PvpRulePopup : MMUIBaseWindow
    {
        GameObject btn_close;
        public override void OnInitialize()
        {
            base.OnInitialize();
            // The click handler is an inline delegate, so no separate ClosePage method exists
            // here.
            UIEventListener.Get(btn_close).onClick = delegate(GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("pvprulePopup");
            };
        }

        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
        }
    }
}
