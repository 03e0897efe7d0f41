/*
 * Code redemption page. Awake finds the button, input field and time label, sets the tips text and
 * wires the button so that a click sends the typed code through EDActivityManager.
 */
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp(GenFlag.No)]
    public class ChangeCodePageUI : BaseSecondPage
    {
        GameObject btn_get;
        UIInput input_changeCode;
        public void LoadContent()
        {
            btn_get = MMUIHelper.FindDeepChild(gameObject, "btn_get").gameObject;
            input_changeCode = MMUIHelper.FindDeepChild<UIInput>(gameObject, "input_changeCode");
            label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");
        }

        void Awake()
        {
            LoadContent();
            UIEventListener.Get(btn_get).onClick = Change;
            ActivityTips = "输入兑换码可以领取相应奖励";
        }

        // Use this for initialization
        void Start()
        {
      
        }

        // Update is called once per frame
        void Update()
        {

        }
        public override void RefreshUI()
        {

        }

        public void Change(GameObject btn)
        {
            // The field is cleared right after the send, so the value passed is whatever was typed
            // before the click. An empty field is sent as an empty string.
            Singleton<EDActivityManager>.Instance.SendChangeCode(input_changeCode.value);
            input_changeCode.value = string.Empty;
        }
    }//class end
}
