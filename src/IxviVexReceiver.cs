/*
 * Receives the IxviVex SDK's login result and confirms it with the game server before the game
 * treats the player as logged in. LoginSuccess parses the SDK's JSON, records the prefixed user
 * name and posts the session ID and uid to the verify endpoint. onRequestFinishedLogin then either
 * calls MMSDKBrige.Instance.StateChange(true) or shows a warning popup whose confirm button quits
 * the application.
 */
using UnityEngine;
using FensaVel;
using LitJson;
using FensaVel.UI;
using BestHTTP;
using IxdeZo;

public class IxviVexReceiver : MonoBehaviour
{
	
    /// <summary>
    /// A transport failure, a non-200 status or an isSuccess of false all end in the same
    /// quit-on-confirm popup. Login proceeds only when the response succeeds and isSuccess is true.
    /// </summary>
    private static OnRequestFinishedDelegate onRequestFinishedLogin = delegate(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (response == null || !response.IsSuccess || response.StatusCode != 200)
        {
            System.Action action = delegate
            {
                Application.Quit();
            };
            Singleton<MMUIManager>.Instance.OpenWindow(
                    "WarnMessagePopup",
                    MMUIHelper.Hash(
                        new object[] { 
												"content", "账号验证失败，请重新登录游戏", 
                        "action_confirm", action
                    }));
        }
        else
        {
            Debug.Log("Verify Result = " + response.DataAsText);
            JsonData jsonData = JsonMapper.ToObject(response.DataAsText);

            bool success = (bool)jsonData["isSuccess"];
            if (success)
            {
                MessageHelper.ShowShortMessage(new string[] { "验证账号成功" });
                //超简账号可用
                MMSDKBrige.Instance.StateChange(true);

            }
            else
            {
                System.Action action = delegate
                {
                    Application.Quit();
                };
                Singleton<MMUIManager>.Instance.OpenWindow(
                        "WarnMessagePopup",
                        MMUIHelper.Hash(
                            new object[] { 
                            "content", "账号验证失败，请重新登录游戏", 
                            "action_confirm", action
                        }));
                
            }
        }

    };


	public void LoginSuccess(string message)
    {
        JsonOrg.JsonObject j = new JsonOrg.JsonObject(message);

        string uid = j.GetString("uId");
        string sessionId = j.GetString("sessionId");

        // Set before verification, so it holds the prefixed ID even if the server later rejects
        // the login. For example, uid abc gives -1@abc.
        MMSDKBrige.SDKUserName = "-1@" + uid;
        MessageHelper.ShowShortMessage(new string[] { "SDK登录成功" });
        HTTPRequest request = new HTTPRequest(
                    new System.Uri(ServerManager.MainServerUri + "verify/verify-ixvivexsdk-account"));
        
        request.MethodType = HTTPMethods.Post;
        // Both the connection and the whole request are capped at eight seconds. A timeout reaches
        // the callback as a missing or failed response, which shows the popup.
        request.Timeout = new System.TimeSpan(0, 0, 8);
        request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
        request.AddField("sessionId", sessionId);
        request.AddField("uid", uid);
        request.Send();
        //读取response
        request.Callback = onRequestFinishedLogin;
	}

    public void PayResult(string message)
    {
        JsonOrg.JsonObject j = new JsonOrg.JsonObject(message);

        int payStatus = j.GetInt("code");
        string cporderid = j.GetString("orderId");
    }
}
