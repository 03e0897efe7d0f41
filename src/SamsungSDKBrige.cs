/*
 * Android bridge that forwards Login and Pay to the host activity only when AndroidSdkType is
 * Samsung, and receives the login result from the native side.
 */
using UnityEngine;
using System.Collections;

public class SamsungSDKBrige : MonoBehaviour
{
    private static void innerCall(string strFunction, object[] inParams)
    {
        if ((Application.platform == RuntimePlatform.Android)
            && (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.Samsung))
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
    /// No server check is made here. SessionID is cleared, the raw userId is stored, SDKUserName
    /// becomes "353@" plus userId (e.g. "u7" gives "353@u7"), and StateChange(true) is called at
    /// once.
    /// </summary>
    public void LoginResult(string userId)
    {
        //登录成功
        MMSDKBrige.SessionID = string.Empty;
        MMSDKBrige.Platform_User_ID = userId;
        MMSDKBrige.SDKUserName = "353@" + userId;
        MessageHelper.ShowShortMessage(new string[]
                {
                    "验证账号成功"
                });
        MonoSingleton<MMSDKBrige>.Instance.StateChange(true);
    }
}
