/*
 * Receives QuickSDK callbacks and turns a successful SDK login into a server-side account check.
 * onLoginSuccess stores the token and uid on MMSDKBrige and posts them to the main server. The
 * shared static callback then either calls StateChange(true) or shows a warning popup whose
 * confirm button quits the app. Logout and account switch clear or replace SDKUserName and send a
 * logout request to the game server.
 */
using UnityEngine;
using quicksdk;
using LitJson;
using FensaVel.UI;
using BestHTTP;

public class QuickSDKEventListener : QuickSDKListener
{
    void Start()
    {
        // This object is registered as the listener only when AndroidSdkType is QuickSDK.
        if (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
        {
            QuickSDK.getInstance().setListener(this);
        }
    }

    /// <summary>
    /// Shared by every verify request. A missing response, a failed transfer or any status other
    /// than 200 ends in the same quit-only popup as a server reply whose isSuccess is false.
    /// </summary>
    private static OnRequestFinishedDelegate s_onQuickSDKSessionVerifyFinished = delegate (BestHTTP.HTTPRequest originalRequest, BestHTTP.HTTPResponse response)
    {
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
            // The reply must carry isSuccess as a JSON boolean for this cast.
            bool isSuccess = (bool)jsonData["isSuccess"];
            if (isSuccess)
            {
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

    public override void onInitSuccess()
    {
    }

    public override void onInitFailed(ErrorMsg errMsg)
    {
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {

        Debug.LogError("Channel Type = " + QuickSDK.getInstance().channelType());
        //成功登陆游戏，获取用户信息，这里要进行额外验证需要将uid和token同时传给服务器进行验证
        //http://download.quicksdk.net/doc/unity_index.html?thrmdk=usercheck&thrmtm=1467233925019#!pages/recommended/other/login/login.md 这里有3种方法可以进行验签

        //进行额外验签时，登陆返回的用户信息UserInfo的token是验证参数sign，uid还是用户uid
        //例如QuickSDK是这样调用接口http://sdk.quicksdk.net/user/verify?token=&uid=&sign=user.token
        //调这个接口的时候需要传入channel_number

        MMSDKBrige.SessionID = userInfo.token;
        // SDKUserName joins the channel type number and the uid, e.g. channel 5 and uid "abc" give
        // "5@abc".
        MMSDKBrige.Platform_User_ID = userInfo.uid;
        MMSDKBrige.SDKUserName = QuickSDK.getInstance().channelType() + "@" + userInfo.uid;
        MessageHelper.ShowShortMessage(new string[]
                {
                    "SDK登录成功,开始验证账号"
                });
        HTTPRequest request = new HTTPRequest(new System.Uri(IxdeZo.ServerManager.MainServerUri + "verify/verify-quicksdk-account"));
        request.MethodType = HTTPMethods.Post;
        // Both the total and the connect timeout are 8 seconds; a request that times out leaves no
        // response, which the callback treats as failure.
        request.Timeout = new System.TimeSpan(0, 0, 8);
        request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
        request.AddField("token", userInfo.token);
        request.AddField("uid", userInfo.uid);
        request.Send();

        request.Callback = s_onQuickSDKSessionVerifyFinished;
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        MessageHelper.ShowShortMessage(new string[]
                {
                    "SDK登录失败"
                });
    }

    //注销，切换账户成功后返回
    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        // Only SDKUserName is updated here, not SessionID or Platform_User_ID.
        MMSDKBrige.SDKUserName = QuickSDK.getInstance().channelType() + "@" + userInfo.uid;
        MonoSingleton<IxdeZo.GameManager>.Instance.SendLogoutRequest();
    }

    //退出账号登录
    public override void onLogoutSuccess()
    {
        MMSDKBrige.SDKUserName = string.Empty;
        // Plays a 0.3-second fade mask alongside the logout.
        UI.UIScripts.AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
        MonoSingleton<IxdeZo.GameManager>.Instance.SendLogoutRequest();
        // Flags the login window to offer SDK login again after the logout.
        IxdeZo.UI.LoginWindowUI.ShowSDKLogin = true;
    }

    public override void onPaySuccess(PayResult payResult)
    {
        //QuickSDK支付成功,这个回调不作为发钻石依据以验签成功为准，这里也不需要额外验签
    }

    public override void onPayCancel(PayResult payResult)
    {
        MessageHelper.ShowShortMessage(new string[]
               {"支付取消"});
    }

    public override void onPayFailed(PayResult payResult)
    {
        MessageHelper.ShowShortMessage(new string[]
               { "支付失败" });
    }

    public override void onExitSuccess()
    {
        //退出游戏成功
        QuickSDK.getInstance().exitGame();
    }

    public override void onShareSuccess()
    {
    }

    public override void onShareCancel()
    {
    }

    public override void onShareFiled(ErrorMsg errMsg)
    {
    }

}
