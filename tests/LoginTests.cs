/*
 * Feeds a failed login reply straight to ServerManager for three error codes. For each one it
 * checks that the WarnMessagePopup label holds the notice for that code, and that a quit is
 * requested after its confirm button is clicked, not before.
 */
using FensaVel.UI;
using IxdeZo;
using LitJson;
using UnityEngine;

namespace Tests
{
    /// <summary>J2: a refused login shows the notice its error code names; confirming it quits the game.</summary>
    public class LoginTests
    {
        [Fact]
        public void RefusedLoginsShowTheirNoticeAndItsConfirmQuits()
        {
            var cases = new[] { (-1, "该账号已封停"), (1, "服务器维护中"), (999, "区服已满") };
            foreach ((int code, string notice) in cases)
            {
                TestGame.Load();
                // errorInfo is the same text in every case, so for codes -1 and 1 the expected
                // notice cannot be coming from it.
                string reply = "{\"isSuccess\":false,\"errorCode\":" + code + ",\"errorInfo\":\"区服已满\"}";
                MonoSingleton<ServerManager>.Instance.OnServerMessage("login", JsonMapper.ToObject(reply));
                GameObject popup = MMUIManager.Instance.AllUIWindowInfo["WarnMessagePopup"].WindowObject;
                Assert.Contains(notice, MMUIHelper.FindDeepChild<UILabel>(popup, "label_content").text);
                Assert.False(EngineLoop.QuitRequested);
                NGUIClick.Click(MMUIHelper.FindDeepChild(popup, "btn_confirm").gameObject);
                Assert.True(EngineLoop.QuitRequested, "confirm did not quit for code " + code);
            }
            TestGame.Reset();
        }
    }
}
