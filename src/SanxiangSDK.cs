/*
 * Android bridge for the Sanxiang SDK type: static calls forward login, pay, role data and exit to
 * the host activity and do nothing unless that type is active on Android. LoginResult splits the
 * native reply and posts it to the main server for verification. On success it takes the session
 * and user id from the server's reply before calling StateChange(true). LogoutSuccess and
 * ExitGameSuccess handle the native logout and exit notices.
 */
using UnityEngine;
using System.Collections;
using BestHTTP;
using LitJson;
using FensaVel.UI;

public class SanxiangSDK : MonoBehaviour
{
    private static void innerCall(string strFunction, object[] inParams)
    {
        if ((Application.platform == RuntimePlatform.Android)
            && (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.Sanxiang))
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call(strFunction, inParams);
                }
            }
        }
    }
    //调用登录
    public static void Login()
    {
        Debug.LogError("Start to Login");
        ArrayList list = new ArrayList();
        innerCall("Login", list.ToArray());
    }
    public static void Pay(string strParams)
    {
        Debug.LogError("Start to Pay");
        ArrayList list = new ArrayList();
        list.Add(strParams);
        innerCall("Pay", list.ToArray());
    }

    /// <summary>
    /// Seven arguments in fixed order: level and dataType are boxed ints and the rest are strings,
    /// and the Java SetRole must accept them in this order and type.
    /// </summary>
    public static void SetRole(string roleId, string roleName, string serverId, int level, int dataType, string roleCTime, string roleLevelMTime)
    {
        ArrayList list = new ArrayList();
        list.Add(roleId);
        list.Add(roleName);
        list.Add(serverId);
        list.Add(level);
        list.Add(dataType);
        list.Add(roleCTime);
        list.Add(roleLevelMTime);

        innerCall("SetRole", list.ToArray());
    }

    //退出接口
    public static void ExitApp()
    {
        ArrayList list = new ArrayList();
        innerCall("ExitApp", list.ToArray());
    }

    public void LoginResult(string result)
    {
        // Expects "gameID|data", e.g. "g1|xyz" gives gameID "g1" and data "xyz". Parts after the
        // second are ignored, and a reply with no '|' throws when reading values[1].
        string[] values = result.Split('|');
        string Res_gameID = values[0];
        string Res_data = values[1];

        Debug.LogError("LoginResult received");
        //登录成功
        MessageHelper.ShowShortMessage(new string[]
                {
                    "SDK登录成功,开始验证账号"
                });
        HTTPRequest request = new HTTPRequest(new System.Uri(IxdeZo.ServerManager.MainServerUri + "verify/verify-sanxiangsdk-account"));
        request.MethodType = HTTPMethods.Post;
        // 8-second total and connect timeouts; a timed-out request leaves no response and lands in
        // the failure popup.
        request.Timeout = new System.TimeSpan(0, 0, 8);
        request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
        request.AddField("data", Res_data);
        request.AddField("gameID", Res_gameID);
        request.Send();

        request.Callback = (BestHTTP.HTTPRequest originalRequest, BestHTTP.HTTPResponse response) =>
        {
            // Any failed transfer or non-200 status shows the same popup as a rejected account;
            // confirming it quits the application.
            if (response == null || !response.IsSuccess || response.StatusCode != 200)
            {
                System.Action action = () =>
                {
                    Application.Quit();
                };
                Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash(new object[] { "content", "账号验证失败，请重新登录游戏", "action_confirm", action }));
            }
            else
            {
                JsonData jsonData = JsonMapper.ToObject(response.DataAsText);
                bool isSuccess = (bool)jsonData["isSuccess"];
                if (isSuccess)
                {
                    // SessionID and Platform_User_ID come from the server reply, not from the SDK,
                    // and SDKUserName gets the fixed prefix "-4@".
                    MMSDKBrige.SessionID = jsonData["sessionId"].ToString();
                    MMSDKBrige.Platform_User_ID = jsonData["uId"].ToString();
                    MMSDKBrige.SDKUserName = "-4@" + jsonData["uId"];
                    MessageHelper.ShowShortMessage(new string[]
                    {
                        "验证账号成功"
                    });
                    MonoSingleton<MMSDKBrige>.Instance.StateChange(true);
                }
                else
                {
                    System.Action action = () =>
                    {
                        Application.Quit();
                    };
                    Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash(new object[] { "content", "账号验证失败，请重新登录游戏", "action_confirm", action }));
                }
            }

        };
    }

    public void LogoutSuccess(string msg)
    {
        MMSDKBrige.SDKUserName = string.Empty;
        UI.UIScripts.AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
        MonoSingleton<IxdeZo.GameManager>.Instance.SendLogoutRequest();
        IxdeZo.UI.LoginWindowUI.ShowSDKLogin = true;
    }

    public void ExitGameSuccess(string msg)
    {
        // Only a quit during play is logged, with login-off code 2; IxviVexBrige.OnEndPlay runs in
        // either case before the app quits.
        if (IxdeZo.GameManager.IsGameStart)
        {
            //在游戏中退出的记录为异常离线
            IxviVexDataLog.LogLoginOff(2);
        }
        IxviVexBrige.OnEndPlay();
        //退出游戏成功

        Application.Quit();
    }
}
