/*
 * Android bridge for the YueWen SDK type: static calls forward login, pay, server and role
 * selection and logout to the host activity only when that type is active on Android. LoginResult
 * sends the SDK token to the main server for verification. On success it stores the session and
 * user id from the reply, then calls StateChange(true). LogoutSuccess resets the user name and
 * returns to SDK login.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using BestHTTP;
using FensaVel.UI;

public class YueWenSDKBrige : MonoBehaviour
{
    private static void innerCall(string strFunction, object[] inParams)
    {
        if ((Application.platform == RuntimePlatform.Android)
            && (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.YueWen))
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
    /// Arguments go in the order serverId, roleName, userId, which the Java SetRoleName must match.
    /// </summary>
    public static void SetRoleName(string serverId, string roleName, string userId) {

        ArrayList list = new ArrayList();
        list.Add(serverId);
        list.Add(roleName);
        list.Add(userId);
        innerCall("SetRoleName", list.ToArray());
    }

    public static void SetServer(string serverId, string userId)
    {

        ArrayList list = new ArrayList();
        list.Add(serverId);
        list.Add(userId);
        innerCall("SetServer", list.ToArray());
    }

    public static void Logout()
    {
        ArrayList list = new ArrayList();
        innerCall("Logout", list.ToArray());
    }

    /// <summary>
    /// Only the token is posted; unlike the QuickSDK path, no uid is sent, and the identity is
    /// taken from the server's reply.
    /// </summary>
    public void LoginResult(string token)
    {
        //登录成功
        MessageHelper.ShowShortMessage(new string[]
                {
                    "SDK登录成功,开始验证账号"
                });
        HTTPRequest request = new HTTPRequest(new System.Uri(IxdeZo.ServerManager.MainServerUri + "verify/verify-yuewensdk-account"));
        request.MethodType = HTTPMethods.Post;
        request.Timeout = new System.TimeSpan(0, 0, 8);
        // Both the total and the connect timeout are 8 seconds.
        request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
        request.AddField("token", token);
        request.Send();

        request.Callback = (BestHTTP.HTTPRequest originalRequest, BestHTTP.HTTPResponse response) =>
        {
            // A null response, failed transfer or non-200 status all show the quit-only warning
            // popup, as does isSuccess false.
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
                // The isSuccess field must be a JSON boolean for this cast.
                bool isSuccess = (bool)jsonData["isSuccess"];
                if (isSuccess)
                {
                    MMSDKBrige.SessionID = jsonData["sessionId"].ToString();
                    MMSDKBrige.Platform_User_ID = jsonData["uId"].ToString();
                    // SDKUserName is "212@" plus the server's uId, e.g. uId 42 gives "212@42".
                    MMSDKBrige.SDKUserName = "212@" + jsonData["uId"];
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

    /// <summary>
    /// Clears the user name, plays a 0.3-second fade mask, sends a logout request to the game
    /// server and makes the login window offer SDK login again.
    /// </summary>
    public void LogoutSuccess(string msg)
    {
        MMSDKBrige.SDKUserName = string.Empty;
        UI.UIScripts.AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
        MonoSingleton<IxdeZo.GameManager>.Instance.SendLogoutRequest();
        IxdeZo.UI.LoginWindowUI.ShowSDKLogin = true;
    }
}
