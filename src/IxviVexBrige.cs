using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls into the IxviVex SDK (login, payment and its play statistics). On Android each call goes
/// to the activity's "_IxviVex_" method of the same name, as the other channel bridges do; on other
/// platforms there is no SDK and the call is only logged.
/// </summary>
public static class IxviVexBrige
{
    private static void innerCall(string strFunction, params object[] inParams)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("_IxviVex_" + strFunction, inParams);
                }
            }
        }
        else
        {
            List<string> args = new List<string>();
            foreach (object param in inParams)
            {
                args.Add(param == null ? "null" : param.ToString());
            }
            Debug.Log("IxviVex " + strFunction + "(" + string.Join(", ", args.ToArray()) + ")");
        }
    }

    /// <summary>One record of IxviVexDataLog.</summary>
    internal static void Log(string logType, string json)
    {
        innerCall("Log", logType, json);
    }

    public static void Login()
    {
        innerCall("Login");
    }

    /// <summary>payMessage: the order JSON (orderId, productId, price, ...).</summary>
    public static void Pay(string payMessage)
    {
        innerCall("Pay", payMessage);
    }

    public static void OnEnterLogin()
    {
        innerCall("OnEnterLogin");
    }

    public static void OnEnterRegister()
    {
        innerCall("OnEnterRegister");
    }

    public static void OnSelectRole(string roleName)
    {
        innerCall("OnSelectRole", roleName);
    }

    /// <summary>loadSeconds: the time from start to the login window.</summary>
    public static void OnLoadFinish(float loadSeconds)
    {
        innerCall("OnLoadFinish", loadSeconds);
    }

    public static void OnBeginPlay()
    {
        innerCall("OnBeginPlay");
    }

    public static void OnEndPlay()
    {
        innerCall("OnEndPlay");
    }

    public static void OnEnterBackground()
    {
        innerCall("OnEnterBackground");
    }

    public static void OnSaved(string accountName, int level, string serverName)
    {
        innerCall("OnSaved", accountName, level, serverName);
    }

    public static void SetLevel(int level)
    {
        innerCall("SetLevel", level);
    }

    public static void OnReward(int amount, string reason)
    {
        innerCall("OnReward", amount, reason);
    }

    public static void OnPurchase(string itemName, int count, int price)
    {
        innerCall("OnPurchase", itemName, count, price);
    }

    public static void OnEnterChargePage(string productName)
    {
        innerCall("OnEnterChargePage", productName);
    }

    /// <summary>state: 0 = stage started, 1 = stage passed.</summary>
    public static void OnMissionCallBack(string stageId, int state)
    {
        innerCall("OnMissionCallBack", stageId, state);
    }
}
