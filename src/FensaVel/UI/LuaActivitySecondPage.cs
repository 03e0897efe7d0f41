using IxdeZo.Lua;
using XLua;

namespace FensaVel.UI
{
    /// <summary>
    /// An activity page driven by the global script table named UIKeyName (OnInit, OnRefresh),
    /// as UILuaBehavior drives a window.
    /// </summary>
    [LuaCallCSharp]
    public class LuaActivitySecondPage : BaseSecondPage
    {
        public string UIKeyName;

        [CSharpCallLua]
        public delegate void PageVoidDelegate();

        private PageVoidDelegate onInit;
        private PageVoidDelegate onRefresh;

        /// <summary>
        /// Binds the script handlers (a missing one stays null and is skipped), then runs OnInit.
        /// </summary>
        public void OnInitialize()
        {
            LuaTable global = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global;
            onInit = global.GetInPath<PageVoidDelegate>(UIKeyName + ".OnInit");
            onRefresh = global.GetInPath<PageVoidDelegate>(UIKeyName + ".OnRefresh");
            if (onInit != null)
            {
                onInit();
            }
        }

        public void SetActivityTips(string activityTips)
        {
            ActivityTips = activityTips;
        }

        public override void RefreshUI()
        {
            base.RefreshUI();
            if (onRefresh != null)
            {
                onRefresh();
            }
        }
    }
}
