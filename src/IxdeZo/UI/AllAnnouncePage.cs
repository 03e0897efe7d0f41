/*
 * Announcement panel with two text labels that SetContent fills. Awake finds its children by name
 * and makes the close button hide the panel rather than destroy it.
 */
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// These are XLua attributes: LuaCallCSharp generates bindings so Lua can call this class, and
    /// Hotfix lets Lua replace its methods at run time.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix]
    public class AllAnnouncePage : MonoBehaviour
    {
        #region
        private GameObject btn_close;
        private UILabel label_text1;
        private UILabel label_text2;
        #endregion

        void Awake()
        {
            LoadContent();
            UIEventListener.Get(btn_close).onClick = delegate(GameObject g)
            {
                gameObject.SetActive(false);
            };
        }

        #region
        private void LoadContent()
        {
            btn_close = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            label_text1 = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_text1");
            label_text2 = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_text2");
        }

        
        public void SetContent(string text1,string text2)
        {
            label_text1.text = text1;
            label_text2.text = text2;
        }
        #endregion

    }
}
