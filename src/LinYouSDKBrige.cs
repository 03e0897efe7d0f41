using UnityEngine;
using System.Collections;
using LitJson;
using BestHTTP;
using FensaVel.UI;
using IxdeZo;


public class LinYouSDKBrige : MonoBehaviour
{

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
            JsonData jsonData = JsonMapper.ToObject(response.DataAsText);

            bool success = (bool)jsonData["isSuccess"];
            if (success)
            {
                MMSDKBrige.SessionID = (string)jsonData["sessionId"];
                MMSDKBrige.Platform_User_ID = (string)jsonData["uId"];
                MMSDKBrige.SDKUserName = "-3@" + (string)jsonData["uId"];
                MessageHelper.ShowShortMessage(new string[] { "验证账号成功" });
                MMSDKBrige.Instance.StateChange(true);
                LoginSuccess((string)jsonData["uId"]);
                ShowFloatMenu();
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

    private static void innerCall(string strFunction, object[] inParams)
    {
        if (Application.platform == RuntimePlatform.Android && MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.LinYou)
        {
            #if UNITY_ANDROID
            using (AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj.Call(strFunction, inParams);
                }
            }
            #endif
        }

    }

    public static void Login()
    {
        Debug.LogError("Start to Login");
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        innerCall("Login", inParams_list.ToArray());
    }

    public static void Pay(string strParams)
    {
        Debug.LogError("Start to Pay");
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(strParams);
        innerCall("Pay", inParams_list.ToArray());
    }

    public static void LoginSuccess(string uid)
    {

        Debug.LogError("Start to Pay");
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(uid);
        innerCall("LoginSuccess", inParams_list.ToArray());
    }

    //选择角色
    public static void SelectRole(string roleId, string roleName, string roleLevel, string zoneId, string zoneName)
    {

        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(roleId);
        inParams_list.Add(roleName);
        inParams_list.Add(roleLevel);
        inParams_list.Add(zoneId);
        inParams_list.Add(zoneName);

        innerCall("SelectRole", inParams_list.ToArray());
    }

    //上传上线下线数据 
    public static void ReportData(string roleName, string roleId, string level, string type)
    {

        //        roleName 角色名 String 否 
        //        roleId 角色Id String 否 
        //        level 角色等级 String 否 
        //        vipLevel 角色的vip等级 String 否  不为int 故删除
        //        type 操作类型 String 1:上线，2:掉线
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(roleName);
        inParams_list.Add(roleId);
        inParams_list.Add(level);
        inParams_list.Add(type);


        innerCall("ReportData", inParams_list.ToArray());
    }

    public static void ShowFloatMenu()
    {

        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();


        innerCall("ShowFloatMenu", inParams_list.ToArray());
    }

    public static void HideFloatMenu()
    {

        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();

        innerCall("HideFloatMenu", inParams_list.ToArray());
 
    }

    public static void SwitchAccount()
    {
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        innerCall("SwitchAccount", inParams_list.ToArray());
    }

    public static void CreateRole(string roleName)
    {
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(roleName);
        innerCall("CreateRole", inParams_list.ToArray());
    }

    //建议上传角色等级变化时候进行上传 像调用AS统计那样
    public static void UpgradeRole(string roleName, string level)
    {
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        inParams_list.Add(roleName);
        inParams_list.Add(level);
        innerCall("UpgradeRole", inParams_list.ToArray());
    }

    public static void ExitGame()
    {
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        innerCall("ExitGame", inParams_list.ToArray());
    }

    public static void Logout()
    {
        System.Collections.ArrayList inParams_list = new System.Collections.ArrayList();
        innerCall("Logout", inParams_list.ToArray());
    }

    /*======================== call unity method===============================*/
    public void LoginResult(string msg)
    {
		MessageHelper.ShowShortMessage(new string[] { "SDK登录成功,开始验证账号" });
		
		//请求登录验证
		HTTPRequest request = new HTTPRequest(
					new System.Uri(ServerManager.MainServerUri + "verify/verify-linyousdk-account"));
		
		request.MethodType = HTTPMethods.Post;
		request.Timeout = new System.TimeSpan(0, 0, 8);
		request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
		request.AddField("data", msg);
				
		request.Send();
        //读取response
        request.Callback = onRequestFinishedLogin;
        
    }

    public void PayResult(string data)
    {

    }

    //退出弹出
    public void ExitGameMenu(string msg)
    {
        System.Action action = delegate
        {
			//登出统计
			if(GameManager.IsGameStart){
				IxviVexDataLog.LogLoginOff(2,0);
			}
			IxviVexBrige.OnEndPlay();
            Application.Quit();
        };
        Singleton<MMUIManager>.Instance.OpenWindow(
                "NormalMessagePopup",
                MMUIHelper.Hash(
                    new object[] { 
                        "content", Localization.Get("sureQuitGame"), 
                        "action_yes", action
                    }));
    }

    //登出通知
    public void LogoutSuccess(string msg)
    {
        MMSDKBrige.SDKUserName = string.Empty;
        UI.UIScripts.AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
        GameManager.Instance.SendLogoutRequest(); //会断开与服务器的链接
        IxdeZo.UI.LoginWindowUI.ShowSDKLogin = true;

    }
}
