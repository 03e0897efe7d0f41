// Stand-in for the U8SDK Unity plugin (global U8SDKInterface, U8SDKCallback, U8LoginResult, U8PayParams):
// channel sign-in and billing. Login succeeds with a fixed local test account, answered through OnLoginSuc on
// the engine's frame loop; Pay is never paid (the plugin reports no payment result to the game).
using System;
using UnityEngine;

public class U8SDKInterface
{
    /// <summary>The local test account that Login signs in with.</summary>
    public const string LocalTestUserID = "20001";
    public const string LocalTestSdkUserID = "u8-20001";
    public const string LocalTestToken = "local-test-token";

    private static U8SDKInterface instance;

    public Action<U8LoginResult> OnLoginSuc;
    public Action OnLogout;

    public static U8SDKInterface Instance
    {
        get
        {
            if (instance == null)
                instance = new U8SDKInterface();
            return instance;
        }
    }

    public void Login()
    {
        EngineLoop.Post(() =>
        {
            Action<U8LoginResult> handler = OnLoginSuc;
            if (handler != null)
                handler(new U8LoginResult
                {
                    isSuc = true,
                    isSwitchAccount = false,
                    userID = LocalTestUserID,
                    sdkUserID = LocalTestSdkUserID,
                    token = LocalTestToken
                });
        });
    }

    /// <summary>Billing stays unpaid: the order is logged and nothing is charged.</summary>
    public void Pay(U8PayParams data)
    {
        Debug.Log("U8SDK pay " + data.orderID + " (" + data.productId + "): unpaid");
    }

    /// <summary>The local channel has no account center.</summary>
    public bool IsSupportAccountCenter()
    {
        return false;
    }

    public void ShowAccountCenter()
    {
        Debug.LogWarning("U8SDK: no account center on the local channel");
    }
}

public class U8SDKCallback
{
    /// <summary>Would set up the receiver of the native plugin's messages; there is no native side here.</summary>
    public static void InitCallback()
    {
    }
}

public class U8LoginResult
{
    public bool isSuc;
    public bool isSwitchAccount;
    public string userID;
    public string sdkUserID;
    public string token;
}

public class U8PayParams
{
    public string productId;
    public string productName;
    public string productDesc;
    public int price;
    public int buyNum;
    public int coinNum;
    public string serverId;
    public string serverName;
    public string roleId;
    public string roleName;
    public int roleLevel;
    public string vip;
    public string orderID;
    public string extension;
}
