/*
 * Receives JSON messages from the native MiSDK layer and updates login and payment state from
 * them. Start registers this object's name and SDKMessageReceiver through SDKBridge. The receiver
 * dispatches on the ReturnType field to Login, Pay or OneKeyShare handling.
 */
using UnityEngine;
using JsonOrg;

//该脚本需挂载在游戏对象SDKMessageManager上
public class SDKMessageManager : MonoBehaviour
{
    //获得Instance
    private static SDKMessageManager instance;
    private float timer;

    /// <summary>
    /// Lazily finds the GameObject named "SDKMessageManager" and caches its component; if no such
    /// object exists, Find returns null and GetComponent throws.
    /// </summary>
    public static SDKMessageManager SharedInstance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("SDKMessageManager").GetComponent<SDKMessageManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Cleared whenever a Login reply arrives, whether it succeeded or failed.
    /// </summary>
    public bool IsTryingSDKLogin { get; set; }

    void Start()
    {
        //设置此物体的接收者(Native的消息会传给此物体的SDKMessageReceiver方法)
        if (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.MiSDK)
        {
            // The receiver is registered here only for MiSDK; under other SDK types this Start
            // does not wire it to native code.
            SDKBridge.SetMessageReceiver("SDKMessageManager", "SDKMessageReceiver");
        }
        timer = 0;

    }

    //处理来自Native的消息
    public void SDKMessageReceiver(string message)
    {
        JsonObject jsonObject = new JsonObject(message);
        string returnType = jsonObject.GetString("ReturnType");
        switch (returnType)
        {
            //登录信息
            case "Login":
                {
                    bool bSucceeded = jsonObject.GetBoolean("Success");
                    if (bSucceeded)
                    {
                        IsTryingSDKLogin = false;
                        timer = 0;
                        // The user name is "mi" followed by the numeric AccountUID, e.g. 123 gives
                        // "mi123".
                        MMSDKBrige.SDKUserName = "mi" + jsonObject.GetLong("AccountUID");
                    }
                    else
                    {
                        IsTryingSDKLogin = false;
                        string strErrorDesc = jsonObject.GetString("ErrorDesc");
                        MessageHelper.ShowShortMessage(new string[]
                        {
                            "小米账号登录失败" + strErrorDesc
                        });
                    }
                    break;
                }
            //支付信息
            case "Pay":
                {
                    Debug.Log("获得支付返回值");
                    bool bSucceeded = jsonObject.GetBoolean("Success");
                    if (bSucceeded)
                    {
                        MessageHelper.ShowShortMessage(new string[]
                        {
                            "支付成功，等待返回结果"
                        });
                        // On success an order is cached with the user name, cpOrderId and the
                        // current hero's UUID; a failed payment reply takes no action here.
                        MonoSingleton<IxdeZo.ServerManager>.Instance.CacheOrder = new IxdeZo.CachedOrder(MMSDKBrige.SDKUserName, jsonObject.GetString("cpOrderId"), IxdeZo.User.Me.CurHero.HeroUUID);
                        Debug.LogError("发送queryOrder消息成功");
                    }
                    break;
                }
            //一键分享
            case "OneKeyShare":
                {
                    bool bSucceeded = jsonObject.GetBoolean("Success");
                    if (bSucceeded)
                    {
                    }
                    break;
                }
            // Unknown ReturnType values are ignored.
            default:
                {
                    break;
                }
        }

    }

}
