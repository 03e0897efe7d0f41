using UnityEngine;
using System.Collections;
using FensaVel.UI;

public class FanSDKBrige : MonoBehaviour
{

    private static void innerCall(string strFunction, object[] inParams)
    {
        if (Application.platform == RuntimePlatform.Android && MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.FanSDK)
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
        ArrayList inParams_list = new ArrayList();
        innerCall("Login", inParams_list.ToArray());
    }

    public static void Pay(string strParams)
    {
        Debug.LogError("Start to Pay");
        ArrayList inParams_list = new ArrayList();
        inParams_list.Add(strParams);
        innerCall("Pay", inParams_list.ToArray());
    }

    /*======================== call unity method===============================*/
    public void LoginSuccess(string uid)
    {
        MessageHelper.ShowShortMessage(new string[] {"登入成功" });
        MMSDKBrige.SDKUserName = uid;
        MMSDKBrige.Instance.StateChange(true);
    }


    public void LoginFail(string msg)
    {
        MessageHelper.ShowShortMessage(new string[] {"登入失败" });
    }

    public void GooglePlayPaySuccess(string msg)
    {
        JsonOrg.JsonObject responsejson = new JsonOrg.JsonObject(msg);
        MessageHelper.ShowShortMessage(new string[] { "支付成功，等待返回结果" });
        IxdeZo.ServerManager.Instance.CacheOrder = new IxdeZo.CachedOrder(MMSDKBrige.SDKUserName, responsejson.GetString("cpOrderId"), IxdeZo.User.Me.CurHero.HeroUUID);

        Debug.LogError("发送queryOrder消息成功");


    }

}
