/*
 * Lets the player link an account through QQ or WeChat. Each button sets LoginWindowUI.IsBinding
 * and then starts the matching SDK login, while the close button only hides this object.
 */
using UnityEngine;
using IxdeZo.UI;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class BindingUI : MonoBehaviour
    {
        GameObject btn_close;
        GameObject btn_binding_qq;
        GameObject btn_binding_wechat;
        void Awake()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_binding_qq = MMUIHelper.FindDeepChild(gameObject, "binding_qq").gameObject;
            btn_binding_wechat = MMUIHelper.FindDeepChild(gameObject, "binding_wechat").gameObject;

            UIEventListener.Get(btn_binding_qq).onClick = BindingQQ;
            UIEventListener.Get(btn_binding_wechat).onClick = BindingWechat;
            UIEventListener.Get(btn_close).onClick = delegate(GameObject g)
            {
                this.gameObject.SetActive(false);
            };
        }

        void BindingQQ(GameObject btn)
        {
            // The static flag is set before the SDK call; nothing in this class clears it, so it
            // stays true after either button is pressed.
            LoginWindowUI.IsBinding = true;
            MonoSingleton<MMSDKBrige>.Instance.QQLogin();
        }

        void BindingWechat(GameObject btn)
        {
            LoginWindowUI.IsBinding = true;
            MonoSingleton<MMSDKBrige>.Instance.WeChatLogin();
        }
    }
}
