/*
 * Static gateway from Unity to the Android host activity: every call fetches
 * UnityPlayer.currentActivity through JNI and invokes a named Java method on it. Command wrappers
 * (login, pay, share, MiSDK statistics) pack their arguments into an object array and do nothing
 * off Android; the MiSDK ones also require that SDK type. Getters return device or channel strings
 * and fall back to fixed defaults when not on Android. The update helpers ask the activity to
 * download and install a new package.
 */
using UnityEngine;
using System.Collections;
using JsonOrg;

public class SDKBridge
{
    /// <summary>
    /// Looks up the activity on each call and disposes both JNI wrappers afterwards. The Java
    /// method named by strFunction must exist on the activity with a matching signature, or the
    /// call throws.
    /// </summary>
    private static void innerCall(string strFunction, object[] inParams)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(strFunction, inParams);
            }
        }
    }

    //Native与Unity的通信，SDKMessageManager这个物体挂载了脚本SDKMessageManager，会接收到Receive方法
    //Android设置
    public static void SetMessageReceiver(string strObjName, string strMethodName)
    {
        // These names are how native replies are routed back into Unity, so they must match the
        // receiving GameObject's name and its handler method, as SDKMessageManager passes them.
        if (Application.platform == RuntimePlatform.Android)
        {
            // ArrayList.ToArray yields the object[] the Java call takes; each element becomes one
            // Java argument, in order.
            ArrayList list = new ArrayList();
            list.Add(strObjName);
            list.Add(strMethodName);

            innerCall("_FromUnity_SetMessageReceiver", list.ToArray());
        }
    }

    //调用登录
    public static void Login(string strParams)
    {
        // strParams is passed through unchanged as the single argument.
        if (Application.platform == RuntimePlatform.Android)
        {
            ArrayList list = new ArrayList();
            list.Add(strParams);

            innerCall("_FromUnity_Login", list.ToArray());
        }
    }

    //调用支付
    public static void Pay(string strParams)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ArrayList list = new ArrayList();
            list.Add(strParams);

            innerCall("_FromUnity_Pay", list.ToArray());
        }
    }

    /// <summary>
    /// A void call; unlike the Get* methods below, it returns nothing to the caller.
    /// </summary>
    public static void GetSimCardType(string strParams)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ArrayList list = new ArrayList();
            list.Add(strParams);

            innerCall("_FromUnity_GetSimCardType", list.ToArray());
        }
    }

    //一键分享
    public static void OneKeyShare(string strParams)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ArrayList list = new ArrayList();
            list.Add(strParams);

            innerCall("_FromUnity_OneKeyShare", list.ToArray());
        }
    }

    /// <summary>
    /// 小米SDK新增统计功能
    /// </summary>
    /// <param name="roleId">角色Id</param>
    /// <param name="level">用户等级</param>
    public static void MiStatistics_Login(string roleId, string level)
    {
        // Runs only on Android with MiSDK active. roleId and level go in as a JSON object string
        // such as {"RoleId":"r1","Level":"10"}, passed as the only argument.
        if (Application.platform == RuntimePlatform.Android && MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.MiSDK)
        {
            JsonOrg.JsonObject jsonObject = new JsonObject();
            jsonObject.Put("RoleId", roleId);
            jsonObject.Put("Level", level);

            ArrayList list = new ArrayList();
            list.Add(jsonObject.ToString());
            innerCall("_MiStatistics_Login", list.ToArray());
        }
    }

    /// <summary>
    /// 小米SDK新增统计功能
    /// </summary>
    /// <param name="roleId">角色Id</param>
    public static void MiStatistics_Register(string roleId)
    {
        if (Application.platform == RuntimePlatform.Android && MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.MiSDK)
        {
            JsonOrg.JsonObject jsonObject = new JsonObject();
            jsonObject.Put("RoleId", roleId);

            ArrayList list = new ArrayList();
            list.Add(jsonObject.ToString());
            innerCall("_MiStatistics_Register", list.ToArray());
        }
    }

    /// <summary>
    /// 小米SDK新增统计功能
    /// </summary>
    /// <param name="roleId">角色Id</param>
    /// <param name="level">用户等级</param>
    /// <param name="cent">冲值开始前价格</param>
    public static void MiStatistics_BeforeRecharge(string roleId, string level, string cent)
    {
        // Cent is sent as a string, not a number. BeforeRecharge and AfterRecharge build identical
        // payloads and differ only in the Java method they call.
        if (Application.platform == RuntimePlatform.Android && MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.MiSDK)
        {
            JsonOrg.JsonObject jsonObject = new JsonObject();
            jsonObject.Put("RoleId", roleId);
            jsonObject.Put("Level", level);
            jsonObject.Put("Cent", cent);

            ArrayList list = new ArrayList();
            list.Add(jsonObject.ToString());
            innerCall("_MiStatistics_BeforeRecharge", list.ToArray());
        }
    }

    /// <summary>
    /// 小米SDK新增统计功能
    /// </summary>
    /// <param name="roleId">角色Id</param>
    /// <param name="level">用户等级</param>
    /// <param name="cent">冲值结束后价格</param>
    public static void MiStatistics_AfterRecharge(string roleId, string level, string cent)
    {
        if (Application.platform == RuntimePlatform.Android && MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.MiSDK)
        {
            JsonOrg.JsonObject jsonObject = new JsonObject();
            jsonObject.Put("RoleId", roleId);
            jsonObject.Put("Level", level);
            jsonObject.Put("Cent", cent);

            ArrayList list = new ArrayList();
            list.Add(jsonObject.ToString());
            innerCall("_MiStatistics_AfterRecharge", list.ToArray());
        }
    }

    /// <summary>
    /// Calls getIMEI on the activity and returns its string; off Android the result is the empty
    /// string.
    /// </summary>
    public static string GetDeviceIMEI()
    {
        string result = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            result = jo.Call<string>("getIMEI");
        }

        Debug.Log("++++IMEI = " + result);
        return result;
    }

    public static string GetDeviceIDFA()
    {
        string result = string.Empty;

        Debug.Log("++++IDFA = " + result);
        return result;
    }

    public static string GetDeviceMAC()
    {
        string result = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            result = jo.Call<string>("getMac");
        }

        Debug.Log("++++MAC = " + result);
        return result;
    }

    /// <summary>
    /// A null or empty reply from getSN is turned into string.Empty, so this method never returns
    /// null.
    /// </summary>
    public static string GetDeviceSN()
    {
        string result = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            result = jo.Call<string>("getSN");
            if (string.IsNullOrEmpty(result))
            {
                result = string.Empty;
            }
        }

        Debug.Log("++++SN = " + result);
        return result;
    }

    //得到ChannelID
    public static string GetChannelID()
    {
        // Starts from SplashSceneManager.channelName and swaps in the QuickSDK channel name only
        // on Android with SplashSceneManager.IsQuickSDK set. This checks IsQuickSDK, not
        // MMSDKBrige.AndroidSdkType.
        string channelName = SplashSceneManager.channelName;
        if (Application.platform == RuntimePlatform.Android && SplashSceneManager.IsQuickSDK)
        {
            channelName = quicksdk.QuickSDK.getInstance().channelName();
        }
        return channelName;
    }


    //得到Area
    public static string GetArea()
    {
        //初始值是 "android";
        string area = "android";
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, "yyb" is returned only for QuickSDK with channelType 32, otherwise
            // "android". iPhone yields "IOS", and every other platform, including the editor,
            // keeps the initial "android".
            if ((MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK) &&
                (quicksdk.QuickSDK.getInstance().channelType() == 32))
            {
                area = "yyb";
            }
            else
            {
                area = "android";
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            area = "IOS";
        }
        return area;
    }

    //得到DeviceType
    public static string GetDeviceType()
    {
        // Returns lowercase "ios" on iPhone, while GetArea returns "IOS"; any platform other than
        // iPhone, including the editor, reports "android".
        string deviceType = "android";
        if (Application.platform == RuntimePlatform.Android)
        {
            deviceType = "android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            deviceType = "ios";
        }
        return deviceType;
    }

    public static string GetSign()
    {
        // Off Android, or when AndroidSdkType equals the enum's zero value, this initial string is
        // returned unchanged.
        string sign = "YOUR_APP_SIGN";
        if (Application.platform == RuntimePlatform.Android)
        {
            // Comparing with 0 tests the enum's underlying value, not a named member.
            if (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType != 0)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                sign = jo.Call<string>("getSign");
                if (string.IsNullOrEmpty(sign))
                {
                    sign = string.Empty;
                }
            }
        }

        // The log shows only "<empty>" or "***", never the sign itself.
        Debug.Log("++++Sign = " + (string.IsNullOrEmpty(sign) ? "<empty>" : "***"));
        return sign;
    }

    /// <summary>
    /// 下载 应用文件
    /// </summary>
    /// <param name="url"></param>
    public static void GameApkDownLoad(string url)
    {
        // Asks the activity's downLoadFile method to fetch url; nothing is returned, and
        // installing is the separate GameApkInstall call.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("downLoadFile", new object[] { url });
            Debug.Log("SDKBridge ++++++++++ GameApkUpdate ==================== ");
        }



    }
    /// <summary>
    /// 安装 升级文件
    /// </summary>
    public static void GameApkInstall()
    {
        // Calls the activity's InstallNewApk with no arguments; nothing here checks that
        // GameApkDownLoad ran first.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("InstallNewApk");

            Debug.Log("SDKBridge ++++++++++ GameApkInstall ==================== ");
        }

    }
}
