/*
 * Routes account login and in-app purchases to one of several platform SDKs, chosen by the running
 * platform together with the IOSSdkType or AndroidSdkType field. A purchase takes two steps.
 * Purchase sends an order request with role and district data to the game server under a per-SDK
 * event name. OnServerMessage, subscribed in InitializeSDK, receives the reply under that name,
 * and the matching Handle method builds the SDK pay payload and invokes the SDK. The isPaying flag
 * spans both steps to block a second request while one is pending. Login outcomes are broadcast
 * through StateChange, and the static fields hold the current account for other code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using JsonOrg;
using LitJson;
using BestHTTP;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using DG.Tweening;
using System.Linq;
using IxdeZo;
using Data = IxdeZo.Data;
using FensaVel.UI;
using FensaVel;
using XUPorterJSON;
using UMC_IAP_XUP;
using UM_MiniJSON;

using UnityEngine.SocialPlatforms;
using UM_UnionID;
using com.alriro.lib.core;
using UI.UIScripts;

/// <summary>
/// Unity component hosting the bridge. Its Awake runs InitializeSDK, so server replies are only
/// routed to the order handlers once an instance of this component has awoken.
/// </summary>
public class MMSDKBrige : MonoSingleton<MMSDKBrige> {	
	
	/// <summary>
	/// Account kinds recorded in LoginType. The numeric values are also persisted as ints under the
	/// PlayerPrefs key "loginType" and cast back on restore, so existing values must not be
	/// renumbered.
	/// </summary>
	public enum SDKLoginType
	{
        Guest = 0,
        QQ = 1,
        WeChat = 2,
        XiaoMi = 3,
        QuickSDk = 4,
		IxviVexSDK = 5,
		FanSDK = 6,
		LinYouSDK = 7,
		YueWenSDK = 8,
        SamsungSDK = 9,
        SanxiangSDK = 10
    }
	
	/// <summary>
	/// Set by each SDKLogin branch before the SDK call. The iOS WeChatAndQQ path restores it from
	/// PlayerPrefs instead, for example a stored 2 becomes WeChat.
	/// </summary>
	public static SDKLoginType LoginType = SDKLoginType.QuickSDk;
	/// <summary>
	/// Account identifier sent as "userID" in order requests. Login callbacks set it, and logout
	/// paths reset it to empty.
	/// </summary>
	public static string SDKUserName = string.Empty;
	/// <summary>
	/// Within this class, read only by the Sanxiang purchase, which sends it as "sessionId".
	/// Platform_User_ID below is sent there as "uId".
	/// </summary>
	public static string SessionID = string.Empty;
	public static string Platform_User_ID = string.Empty;
	
	#region Private Methods

    /// <summary>
    /// Initialization runs before anything else so the server-message subscription and U8 callbacks
    /// exist before a login or purchase can start.
    /// </summary>
    private void Awake()
    {
        InitializeSDK();
        // Product request only applies to the iOS IxviVex setup.
        if (Application.platform == RuntimePlatform.IPhonePlayer && IOSSdkType == IOSSDKType.IxviVex) 
        {
            RequestProducts();
        }
    }
	
	void Start () {		
	}

    #endregion 
    #region IOSSDK

    /// <summary>
    /// None keeps InitializeSDK and SDKLogin off their iOS branches. Purchase has no None case, so
    /// on iOS with None it falls through to default and does nothing.
    /// </summary>
    public enum IOSSDKType
    {
        None = 0,
        HeyiJoy = 1,
        WeChatAndQQ = 2,
	    IxviVex = 3,
    }

    /// <summary>
    /// Serialized public field, so the SDK choice comes from the component's saved settings rather
    /// than from code.
    /// </summary>
    public IOSSDKType IOSSdkType;
    /// <summary>
    /// True from the moment a guarded Purchase branch sends its order request until a reply handler
    /// or an order-failure reply clears it. While true, guarded branches only show a notice and
    /// return.
    /// </summary>
    bool isPaying;

    /// <summary>
    /// Shown as assigned by other code, the public inspector-exposed order fields below are not
    /// read anywhere in this class.
    /// </summary>
    public bool CanLogin;
    [HideInInspector]
    public string CurIOSOrderID;
    [HideInInspector]
    public string CurIOSProductID;
    [HideInInspector]
    public int CurIOSOrderPrice;

    /// <summary>
    /// The __Internal entry points are native functions linked into the iOS player. Calling any of
    /// them on another platform fails at the call, so callers must already be on iOS.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _InitializeSDK();

    [DllImport("__Internal")]
    private static extern void _Login();

    [DllImport("__Internal")]
    private static extern void _ShowUserCenter();

    [DllImport("__Internal")]
    private static extern void _SwitchUser();
    [DllImport("__Internal")]
    private static extern void _Purchase(string productId, string orderId);
    #endregion 

	//判断登录方式
	#region AndroidSDK

	public enum AndroidSDKType
	{
		None = 0,
		
        U8 = 10,
		MiSDK = 11,
		QuickSDK = 12,
		FanSDK = 13,
		IxviVex = 14,
		LinYou = 15,
		YueWen = 16,
		Samsung = 17,
        Sanxiang = 18,
    }
	
	public AndroidSDKType AndroidSdkType = AndroidSDKType.QuickSDK;

    private string ProductID_60gem = "com.wangzhecq.cn.do60";
    private string ProductID_300gem = "com.wangzhecq.cn.do300";
    private string ProductID_680gem = "com.wangzhecq.cn.do680";
    private string ProductID_1980gem = "com.wangzhecq.cn.do1980";
    private string ProductID_3280gem = "com.wangzhecq.cn.do3280";
    private string ProductID_6480gem = "com.wangzhecq.cn.do6480";
    private string ProductID_monthCard = "com.wangzhecq.cn.pack1";
    private string ProductID_lifelongCard = "com.wangzhecq.cn.pack2";

	#endregion
	
	#region MMSDKBrige
	/// <summary>
	/// Adds OnServerMessage to the server event. Calling this twice would add the handler twice, so
	/// every reply would be handled twice, for example starting two payments.
	/// </summary>
	public void InitializeSDK () {
		ServerManager.Instance.OnServerMessageEvent += OnServerMessage;

        if (Application.platform == RuntimePlatform.IPhonePlayer && IOSSdkType != IOSSDKType.None)
        {
        }
		else if (Application.platform == RuntimePlatform.Android)
		{		
			// Among Android SDKs, only U8 needs its callbacks registered before Login is called.
			switch (AndroidSdkType)
			{
                case AndroidSDKType.U8:
		            InitializeU8SDK();
		            break;
			}
		}
	}

    /// <summary>
    /// Starts login for the configured SDK. Results arrive asynchronously through the SDK's own
    /// callbacks, except the WeChatAndQQ restore path, which completes immediately.
    /// </summary>
    public void SDKLogin()
    {
		if (Application.platform == RuntimePlatform.IPhonePlayer  &&IOSSdkType != IOSSDKType.None)
		{
            switch (IOSSdkType)
            {
                case IOSSDKType.HeyiJoy:
                    _Login();
                    break;
                case IOSSDKType.WeChatAndQQ:
                    // With a cached token the previous account is restored without contacting any
                    // SDK. Without one nothing happens here, which is the case where
                    // NeedWechatLoginButton returns true and the UI must offer the WeChat, QQ or
                    // visitor buttons.
                    if (PlayerPrefs.HasKey("userToken"))
                    {
                        LoginType = (SDKLoginType)PlayerPrefs.GetInt("loginType", (int)SDKLoginType.Guest);
                        SDKUserName = PlayerPrefs.GetString("userToken");
                        StateChange(true);
                    }
                    break;
				case IOSSDKType.IxviVex:
					LoginType = SDKLoginType.IxviVexSDK;
					IxviVexBrige.Login();
					break;
                default:
                    break;
            }
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			switch (AndroidSdkType)
			{
                // LoginType is not updated for U8. The outcome arrives later in OnU8SDKLoginSuc.
                case AndroidSDKType.U8:
				    Debug.Log("U8SDK Login");
				    U8SDKInterface.Instance.Login();
                    break;
				case AndroidSDKType.MiSDK:
					LoginType = SDKLoginType.XiaoMi; 
					// IsTryingSDKLogin blocks repeated taps while a MiSDK login is outstanding. It
					// is set only after SDKBridge.Login has been called.
					if (SDKMessageManager.SharedInstance.IsTryingSDKLogin)
					{
						MessageHelper.ShowShortMessage("SDK登录中，请稍后");
						return;
					}
					SDKBridge.Login(string.Empty);
					SDKMessageManager.SharedInstance.IsTryingSDKLogin = true;
                    break;
				case AndroidSDKType.QuickSDK:
					Debug.Log("QuickSDK Login");
					LoginType = SDKLoginType.QuickSDk; 
					quicksdk.QuickSDK.getInstance().login();
                    break;
				case AndroidSDKType.IxviVex:
					LoginType = SDKLoginType.IxviVexSDK;
					IxviVexBrige.Login();
					break;
				case AndroidSDKType.FanSDK:
					LoginType = SDKLoginType.FanSDK;
					FanSDKBrige.Login();
					break;
                case AndroidSDKType.LinYou:
          			LoginType = SDKLoginType.LinYouSDK;
					LinYouSDKBrige.Login();
					break;
				case AndroidSDKType.YueWen:
					LoginType = SDKLoginType.YueWenSDK;
					YueWenSDKBrige.Login();
					break;
                case AndroidSDKType.Samsung:
                    LoginType = SDKLoginType.SamsungSDK;
                    SamsungSDKBrige.Login();
                    break;
                case AndroidSDKType.Sanxiang:
                    LoginType = SDKLoginType.SanxiangSDK;
                    SanxiangSDK.Login();
                    break;
				default:
                    break;
			}
		}
    }

    /// <summary>
    /// Opens the native user center and has no platform check, so it is for iOS builds only.
    /// </summary>
    public void ShowUserCenter()
    {
        _ShowUserCenter();
    }

    /// <summary>
    /// Native account switch with no platform check, so it is for iOS builds only.
    /// </summary>
    public void SwithUser()
    {
		_SwitchUser();
    }

    /// <summary>
    /// For HeyiJoy the caller's orderId goes straight to the native purchase. Every other branch
    /// asks the server for an order first, using the same string as event name and reply name so
    /// OnServerMessage can match the reply to its handler. The price is sent as "money" and
    /// returned by the server; handlers cast it back to int.
    /// </summary>
    public void Purchase(string productId, string orderId, string productName, string productDesc, int price)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            JsonData json = new JsonData();
            JsonData extend = new JsonData();
            switch (IOSSdkType)
            {
                case IOSSDKType.HeyiJoy:
                    _Purchase(productId, orderId);
                    break;
                case IOSSDKType.WeChatAndQQ:
                    // Guard against a second tap while an order request is pending. The flag is
                    // cleared by HandleIxviVexGetOrderID or by an order-failure reply.
                    if (isPaying)
                    {
                        MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
                        return;
                    }
                    isPaying = true;
                    json["userID"] = SDKUserName;
                    json["productID"] = productId;
                    json["productName"] = productName;
                    json["productDesc"] = productDesc;
                    json["money"] = price;
                    // Role and district data come from the current hero and district, so both must
                    // be set before a purchase; otherwise these reads fail before the request is
                    // sent.
                    json["roleID"] = User.Me.CurHero.HeroUUID;
                    json["roleName"] = User.Me.CurHero.UserHeroName;
                    json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
                    json["serverName"] = Data.DistrictManager.CurDistrict.DisName;
                    extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
                    // The extension is a nested JSON object serialized to a string, for example
                    // {"HeroUUID":"abc"}. The server echoes it back as "extension", and the
                    // handlers pass it through as cpUserInfo, extrasParams or extension.
                    json["extension"] = extend.ToJson();

                    ServerManager.Instance.Send("getIOSOrderID", json, "getIOSOrderID");
                    Debug.Log("send get orderId request");
                    break;
				case IOSSDKType.IxviVex:
					if (isPaying)
					{
						MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
						return;
					}
					isPaying = true;
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
					json["serverName"] = Data.DistrictManager.CurDistrict.DisName;
					extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
					json["extension"] = extend.ToJson();
					
					ServerManager.Instance.Send ("getIxviVexOrderID", json, "getIxviVexOrderID");
					Debug.Log("send get orderId request");
					break;
				default:
                    break;
            }

        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            JsonData json = new JsonData();
            JsonData extend = new JsonData();
            switch (AndroidSdkType)
            {
                // The U8 and MiSDK branches have no isPaying guard and send a fixed server id "1"
                // with a fixed server name instead of the current district.
                case AndroidSDKType.U8:
			        json ["userID"] = SDKUserName;
			        json ["productID"] = productId;
			        json ["productName"] = productName;
			        json ["productDesc"] = productDesc;
			        json ["money"] = price;
			        json ["roleID"] = User.Me.CurHero.HeroUUID;
			        json ["roleName"] = User.Me.CurHero.UserHeroName;
			        json ["serverID"] = "1";
			        json ["serverName"] = "世界";

                    extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
                    json["extension"] = extend.ToJson();

			        ServerManager.Instance.Send ("getOrderID", json, "getOrderID");
                    Debug.Log("send get orderId request");
                    break;
				case AndroidSDKType.MiSDK:
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = "1";
					json["serverName"] = "世界";
					
					extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
					json["extension"] = extend.ToJson();
					
					ServerManager.Instance.Send ("getMiOrderID", json, "getMiOrderID");
					break;
				case AndroidSDKType.QuickSDK:
					// From QuickSDK on, each Android branch sets isPaying. Its reply handler or an
					// order-failure reply clears it.
					if (isPaying)
					{
						MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
						return;
					}
					isPaying = true;
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
					json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

			        extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
			        json["extension"] = extend.ToJson();

			        ServerManager.Instance.Send ("getQuickSDKOrderID", json, "getQuickSDKOrderID");
			        Debug.Log("send get orderId request");
                    break;
				case AndroidSDKType.IxviVex:
					if (isPaying)
					{
						MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
						return;
					}
					isPaying = true;
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
					json["serverName"] = Data.DistrictManager.CurDistrict.DisName;
					
					extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
					json["extension"] = extend.ToJson();
					
					ServerManager.Instance.Send ("getIxviVexOrderID", json, "getIxviVexOrderID");
					Debug.Log("send get orderId request");
					break;
                case AndroidSDKType.LinYou:
                    if (isPaying)
                    {
                        MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
                        return;
                    }
                    isPaying = true;
                    json["userID"] = SDKUserName;
                    json["productID"] = productId;
                    json["productName"] = productName;
                    json["productDesc"] = productDesc;
                    json["money"] = price;
                    json["roleID"] = User.Me.CurHero.HeroUUID;
                    json["roleName"] = User.Me.CurHero.UserHeroName;
                    json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
                    json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

                    extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
                    json["extension"] = extend.ToJson();

                    ServerManager.Instance.Send("getLinYouOrderID", json, "getLinYouOrderID");
                    Debug.Log("send get orderId request");
                    break;
				case AndroidSDKType.YueWen:
					if (isPaying)
					{
						MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
						return;
					}
					isPaying = true;
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
					json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

					extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
					json["extension"] = extend.ToJson();

					ServerManager.Instance.Send("getYueWenOrderID", json, "getYueWenOrderID");
					Debug.Log("send get orderId request");
					break;
                case AndroidSDKType.Samsung:
                    if (isPaying)
                    {
                        MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
                        return;
                    }
                    isPaying = true;
                    json["userID"] = SDKUserName;
                    json["productID"] = productId;
                    json["productName"] = productName;
                    json["productDesc"] = productDesc;
                    json["money"] = price;
                    json["roleID"] = User.Me.CurHero.HeroUUID;
                    json["roleName"] = User.Me.CurHero.UserHeroName;
                    json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
                    json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

                    extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
                    json["extension"] = extend.ToJson();

                    ServerManager.Instance.Send("getSamsungOrderID", json, "getSamsungOrderID");
                    Debug.Log("send get orderId request");
                    break;
                case AndroidSDKType.Sanxiang:
                    if (isPaying)
                    {
                        MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
                        return;
                    }
                    isPaying = true;
                    // Sanxiang is the only branch that adds the platform user id and session id to
                    // the order request.
                    json["uId"] = Platform_User_ID;
                    json["sessionId"] = SessionID;
                    json["userID"] = SDKUserName;
                    json["productID"] = productId;
                    json["productName"] = productName;
                    json["productDesc"] = productDesc;
                    json["money"] = price;
                    json["roleID"] = User.Me.CurHero.HeroUUID;
                    json["roleName"] = User.Me.CurHero.UserHeroName;
                    json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
                    json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

                    extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
                    json["extension"] = extend.ToJson();

                    ServerManager.Instance.Send("getSanxiangOrderID", json, "getSanxiangOrderID");
                    Debug.Log("send get orderId request");
                    break;
                case AndroidSDKType.FanSDK:
					if (isPaying)
					{
						MessageHelper.ShowShortMessage("支付请求已经发送，求稍候");
						return;
					}
					isPaying = true;
					json["userID"] = SDKUserName;
					json["productID"] = productId;
					json["productName"] = productName;
					json["productDesc"] = productDesc;
					json["money"] = price;
					json["roleID"] = User.Me.CurHero.HeroUUID;
					json["roleName"] = User.Me.CurHero.UserHeroName;
					json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
					json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

			        extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
			        json["extension"] = extend.ToJson();

			        ServerManager.Instance.Send ("getFanSDKOrderID", json, "getFanSDKOrderID");
			        Debug.Log("send get orderId request");
                    break;
			}
        }
    }


	/// <summary>
	/// Fakes a successful QuickSDK login with TestSDKName without calling any SDK. SdkStateChange
	/// listeners then proceed as after a real login.
	/// </summary>
	[Button]
	public void TestSDKLogin()
	{
		LoginType = SDKLoginType.QuickSDk;
		SDKUserName = TestSDKName;
		StateChange(true);
	}

	/// <summary>
	/// Account name used by TestSDKLogin.
	/// </summary>
	[SerializeField]
	private string TestSDKName;
	
	/// <summary>
	/// Editor helper that sends a IxviVex order request with fixed sample values. The reply goes
	/// through the normal IxviVex handler.
	/// </summary>
	[Button]
	public void TestPurchase()
	{
        JsonData json = new JsonData();
        JsonData extend = new JsonData();


        // Fixed sample values go in place of real product data. Role and district still come from
        // the live hero, so a hero and district must be loaded.
        json["userID"] = "11111";
        json["productID"] = "2222";
        json["productName"] = "60gem";
        json["productDesc"] = "666666";
        json["money"] = 6;
        json["roleID"] = User.Me.CurHero.HeroUUID;
        json["roleName"] = User.Me.CurHero.UserHeroName;
        json["serverID"] = Data.DistrictManager.CurDistrict.DisId;
        json["serverName"] = Data.DistrictManager.CurDistrict.DisName;

        extend["HeroUUID"] = User.Me.CurHero.HeroUUID;
        json["extension"] = extend.ToJson();

		ServerManager.Instance.Send("getIxviVexOrderID", json, "getIxviVexOrderID");
        Debug.Log("send get orderId request");
	}

	/// <summary>
	/// Posts a fixed token and uid to the verify-quicksdk-account path on the main server, with
	/// 8-second connect and request timeouts, and checks the JSON "isSuccess" field of the reply.
	/// </summary>
	[Button]
	public void TestVerifyAccount()
	{

		HTTPRequest request = new HTTPRequest(new Uri(ServerManager.MainServerUri + "verify/verify-quicksdk-account"), HTTPMethods.Post);
        request.Timeout = TimeSpan.FromSeconds(8);
        request.ConnectTimeout = TimeSpan.FromSeconds(8);
        request.AddField("token","22222");
		request.AddField("uid","11111");
        request.Send();

        request.Callback = (originalRequest, response) =>
        {
            // A null response, a failed request and a non-200 status are all treated as a failed
            // verification. The popup's confirm action quits the application.
            if (response == null || !response.IsSuccess || response.StatusCode != 200)
            {
                Action callBack = () => Application.Quit();
                MMUIManager.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash(
                        "content", "账号验证失败，请重新登录游戏",
                        "action_confirm", callBack
                    ));
                return;
            }

            JsonData data = JsonMapper.ToObject(response.DataAsText);
            // The explicit cast requires "isSuccess" to be present and boolean in the reply body;
            // otherwise it throws.
            bool IsSuccess = (bool)data["isSuccess"];
            if (IsSuccess)
            {
                MessageHelper.ShowShortMessage("验证账号成功");
            }
            else
            {
                Action callBack = () => Application.Quit();
                MMUIManager.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash(
                        "content", "账号验证失败，请重新登录游戏",
                        "action_confirm", callBack
                    ));
            }
        };
	}
	#endregion

	#region QuickSDK
    /// <summary>
    /// Built fresh on every read from the current hero, district, privilege and registration time,
    /// so values are current at pay time. Party, profession ids, gender and friend list are fixed
    /// strings. Used as the role argument of the QuickSDK pay call.
    /// </summary>
    public quicksdk.GameRoleInfo GameRoleInfo
    {
        get
        {
            return new quicksdk.GameRoleInfo()
            {
                gameRoleBalance = User.Me.CurHero.Diamond.ToString(),//用户游戏币余额
                gameRoleID = User.Me.CurHero.HeroUUID,//游戏角色ID
                gameRoleLevel = User.Me.CurHero.CurLevel.ToString(),//用户等级
                gameRoleName = User.Me.CurHero.UserHeroName,//角色名
                partyName = string.Empty,//所属帮派
                serverID = Data.DistrictManager.CurDistrict.DisId.ToString(),//服务器ID
                serverName = Data.DistrictManager.CurDistrict.DisName,//服务器名称
                vipLevel = Data.PrivilegeManager.Instance.UserPrivilege.ToString(),//vip等级
                roleCreateTime = TimeHelper.DateTimeToTimeStamp(Data.HappySevenDayManager.Instance.RegisterTime),
                gameRoleGender = "男",//性别
                gameRolePower = User.Me.CurHero.TotalPower.ToString(),//玩家战力
                partyId = "1100",//帮派ID
                professionId = "1",//职业ID
                profession = User.Me.CurHero.HeroType.ToString(),//角色职业
                partyRoleId = "1",//帮派角色ID
                partyRoleName = "帮主",//帮派角色名
                friendlist = "无",

            };
        }
    }
	
	#endregion

    #region ThirdParty u social SDK
    /// <summary>
    /// Result of the social WeChat or QQ authorization. Status 200 means success. Only a "uid"
    /// entry in the message completes the login; it is persisted under "userToken" with the
    /// matching "loginType", so SDKLogin can restore it on the next launch. A success without "uid"
    /// only logs the entries and never fires StateChange.
    /// </summary>
    public void AuthCallBack(USharePlatform platform, int stCode, Dictionary<string, string> message)
    {
        if (stCode == 200)
        {
            Debug.Log("xxxxxx message=" + message.Count);
            string su = "success";
            foreach (var e in message)
            {
                var key = e.Key;
                var value = e.Value;
                su += "   " + key + ":" + value;
                if (e.Key.Equals("uid"))
                {
                    SDKUserName = e.Value;
                    PlayerPrefs.SetString("userToken", SDKUserName);
                    // Only QQ and WEIXIN store a login type. Any other platform leaves the
                    // previous "loginType" value in place.
                    switch (platform)
                    {
                        case USharePlatform.QQ:
                            PlayerPrefs.SetInt("loginType", (int)SDKLoginType.QQ);
                            break;
                        case USharePlatform.WEIXIN:
                            PlayerPrefs.SetInt("loginType", (int)SDKLoginType.WeChat);
                            break;
                    }
                    StateChange(true);
                    Debug.Log("SDKUserName = " + SDKUserName);
                    MessageHelper.ShowShortMessage("登录成功");
                }
            }
            Debug.Log(su);
        }
        else
        {
            // On failure all entries are logged, and listeners receive SdkStateChange with
            // isSuccess false.
            string fail = "fail=";
            foreach (var e in message)
            {
                var key = e.Key;
                var value = e.Value;
                fail += "   " + key + ":" + value;
            }
            Debug.Log(fail);
            StateChange(false);
            MessageHelper.ShowShortMessage("登录失败");
        }
    }

    /// <summary>
    /// True only for WeChatAndQQ builds with no cached token, which is exactly when SDKLogin
    /// restores nothing.
    /// </summary>
    public bool NeedWechatLoginButton()
    {
        if (IOSSdkType == IOSSDKType.WeChatAndQQ && !PlayerPrefs.HasKey("userToken"))
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Authorization completes in AuthCallBack. WeChatLogin and QQLogin differ only in platform and
    /// LoginType.
    /// </summary>
    public void WeChatLogin()
    {
        Social.Authorize(USharePlatform.WEIXIN, AuthCallBack);
        LoginType = SDKLoginType.WeChat;
    }

    public void QQLogin()
    {
        Social.Authorize(USharePlatform.QQ, AuthCallBack);
        LoginType = SDKLoginType.QQ;
    }

    /// <summary>
    /// Uses the device identifier as the account and persists it as Guest, so the WeChatAndQQ
    /// restore path in SDKLogin brings back the same visitor account on the next launch.
    /// </summary>
    public void VisitorLogin()
    {
        LoginType = SDKLoginType.Guest;
        SDKUserName = SystemInfo.deviceUniqueIdentifier;
        PlayerPrefs.SetString("userToken", SDKUserName);
        PlayerPrefs.SetInt("loginType", (int)SDKLoginType.Guest);
        StateChange(true);
        MessageHelper.ShowShortMessage("登录成功");
    }

    /// <summary>
    /// Stores the local user's name as the token but leaves "loginType" untouched. A failed result
    /// changes nothing and shows no message.
    /// </summary>
    void GameCenterLoginResult(bool isSuccess)
    {
        if (isSuccess)
        {
            SDKUserName = UnityEngine.Social.localUser.userName;
            PlayerPrefs.SetString("userToken", SDKUserName);
            StateChange(true);
            MessageHelper.ShowShortMessage("登录成功");
        }
    }

    /// <summary>
    /// Deleting "userToken" makes NeedWechatLoginButton return true again. "loginType" stays stored
    /// but is only read when a token exists.
    /// </summary>
    public void WechatLogout()
    {
        SDKUserName = string.Empty;
        PlayerPrefs.DeleteKey("userToken");
        StateChange(false);
        MessageHelper.ShowShortMessage("登出成功");
    }

    #endregion

    #region public api
    /// <summary>
    /// Stores the raw string as the account name without parsing it.
    /// </summary>
    void LoginResult(string result)
	{
        SDKUserName = result;
	}

    void Logout()
    {
        // Starts a 0.3-second fade before the logout request is sent.
        AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
        GameManager.Instance.SendLogoutRequest();
    }

    /// <summary>
    /// For QuickSDK and LinYou with sdkLogout true, only the SDK logout is called here, and no game
    /// logout request is sent from this method. With sdkLogout false, or any other SDK or platform,
    /// the game logout request is sent directly.
    /// </summary>
    public void LogoutCharacter(bool sdkLogout = true)
    {
        if (Application.platform == RuntimePlatform.Android &&
            (AndroidSdkType == AndroidSDKType.QuickSDK || AndroidSdkType == AndroidSDKType.LinYou))
        {
            if (sdkLogout)
            {
                switch (AndroidSdkType)
                {
                    case AndroidSDKType.QuickSDK:
                        quicksdk.QuickSDK.getInstance().logout();
                        break;
                    case AndroidSDKType.LinYou:
                        LinYouSDKBrige.Logout();
                        break;
                }
            }
            else
            {
                GameManager.Instance.SendLogoutRequest();
            }
        }
        else
        {
            GameManager.Instance.SendLogoutRequest();
        }
    }

    /// <summary>
    /// Passes the SDK's raw result string to the payment manager unchanged.
    /// </summary>
    void PurchaseResult(string result)
    {
        Data.SDKPayMentManager.Instance.GetMsgFromSDK(result);
    }

    #endregion

    #region U8SDK
	/// <summary>
	/// Registers the U8 login and logout callbacks. This must happen before U8SDKInterface.Login,
	/// which is why InitializeSDK calls it from Awake.
	/// </summary>
	public void InitializeU8SDK()
	{
		U8SDKCallback.InitCallback();

		U8SDKInterface.Instance.OnLoginSuc = (U8LoginResult result) =>
		{
			OnU8SDKLoginSuc(result);
		};

		U8SDKInterface.Instance.OnLogout = () =>
		{
			OnU8SDKLogout();
		};
	}
	
	/// <summary>
	/// On an account switch the current game session is logged out before the new id is recorded.
	/// On a first login the account center opens when supported. Both paths then ask the server to
	/// verify the user id, SDK user id and token; the "verifyAccount" reply only shows a notice.
	/// </summary>
	void OnU8SDKLoginSuc(U8LoginResult result)
	{
		if(!result.isSuc)
		{
			MessageHelper.ShowShortMessage("SDK登录失败");
			return;
		}
		
		if(result.isSwitchAccount)
		{
			GameManager.Instance.SendLogoutRequest();
			SDKUserName = result.userID;
		}
		else
		{
			SDKUserName = result.userID;
			if (U8SDKInterface.Instance.IsSupportAccountCenter())
			{
				U8SDKInterface.Instance.ShowAccountCenter();
			}
		}
		
		JsonData jd = new JsonData();
		jd["userID"] = result.userID;
		jd["sdkUserID"] = result.sdkUserID;
		jd["token"] = result.token;
		ServerManager.Instance.Send ("verifyAccount", jd, "verifyAccount");
	}
	
	/// <summary>
	/// Clears the account before the game logout request is sent.
	/// </summary>
	void OnU8SDKLogout()
	{
		SDKUserName = string.Empty;
		GameManager.Instance.SendLogoutRequest();
	}
	#endregion

	#region State

	/// <summary>
	/// Login state is announced as a "SdkStateChange" event on the "Data" channel, with a single
	/// "isSuccess" entry. Success paths pass true, failures and logouts pass false.
	/// </summary>
	public void StateChange(bool isSuccess)
	{
		Data.MessageManager.Instance.CastEvent("Data", "SdkStateChange", MMUIHelper.Hash(
			"isSuccess", isSuccess
			));
	}
	#endregion

	#region SDKVerify

	/// <summary>
	/// Every server reply passes through all of these checks. They are separate ifs rather than
	/// else-ifs, but the event names differ, so at most one branch runs. Each checked branch casts
	/// data["isSuccess"] to bool, which throws if the reply lacks it.
	/// </summary>
	public void OnServerMessage(string eventName, JsonData data)
	{
		Debug.LogWarning("+++++++++ OnServerMessage +++++++++ eventName = "+eventName);
		// The getOrderID and getMiOrderID failure paths do not reset isPaying, matching the U8 and
		// MiSDK purchase branches, which never set it.
		if(eventName == "getOrderID"){
			if((bool)data["isSuccess"]){
				HandleU8GetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
			}
		}
		if(eventName == "getMiOrderID"){
			if((bool)data["isSuccess"]){
				HandleMiGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
			}
		}
		if(eventName == "getIOSOrderID"){
			if((bool)data["isSuccess"]){
				HandleIOSGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if(eventName == "getQuickSDKOrderID"){
			if((bool)data["isSuccess"]){
				HandleQuickSDKGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if(eventName == "getIxviVexOrderID"){
			if((bool)data["isSuccess"]){
				HandleIxviVexGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if(eventName == "getFanSDKOrderID"){
			if((bool)data["isSuccess"]){
				HandleFanSDKGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if(eventName == "getLinYouOrderID"){
			if((bool)data["isSuccess"]){
				HandleLinYouGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if(eventName == "getYueWenOrderID"){
			if((bool)data["isSuccess"]){
				HandleYueWenGetOrderID(data);
			}else{
				MessageHelper.ShowShortMessage("获取订单失败");
				isPaying = false;
			}
		}
		if (eventName == "getSamsungOrderID") {
            if((bool)data["isSuccess"]){
                HandleGetSamsungOrderID(data);
            }else{
                MessageHelper.ShowShortMessage("获取订单失败");
                isPaying = false;
            }
        }
        if (eventName == "getSanxiangOrderID") {
            if((bool)data["isSuccess"]){
                HandleGetSanxiangOrderID(data);
            }else{
                MessageHelper.ShowShortMessage("获取订单失败");
                isPaying = false;
            }
        }
        if(eventName == "verifyAccount"){
			if((bool)data["isSuccess"]){
				MessageHelper.ShowShortMessage("验证账号成功");
			}else{
				MessageHelper.ShowShortMessage("验证账号失败");
			}
		}
		// A failed QuickSDK verification forces a popup whose confirm action quits the
		// application, rather than a short notice.
		if (eventName == "verifyQuickSDKAccount") {
			if((bool)data["isSuccess"]){
				MessageHelper.ShowShortMessage("验证账号成功");
			}else{
                Action callBack = () => Application.Quit();
                MMUIManager.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash(
                        "content", "账号验证失败，请重新登录游戏",
                        "action_confirm", callBack
                    ));
            }
        }
		
		// A confirmed query clears the cached order both in memory and in PlayerPrefs. The key is
		// the hero UUID plus "_CachedOrder", for example "abc_CachedOrder". The two blocks below
		// do the same for the iOS and Google Play queries.
		if(eventName == "queryOrder" && (bool)data["isSuccess"]){
			ServerManager.Instance.CacheOrder = null;
			PlayerPrefs.DeleteKey(User.Me.CurHero.HeroUUID + "_CachedOrder");

		}
		
		if(eventName == "queryIOSOrder" && (bool)data["isSuccess"]){
			ServerManager.Instance.CacheOrder = null;
			PlayerPrefs.DeleteKey(User.Me.CurHero.HeroUUID + "_CachedOrder");

		}

		if(eventName == "queryGooglePlayOrder" && (bool)data["isSuccess"]){
			ServerManager.Instance.CacheOrder = null;
			PlayerPrefs.DeleteKey(User.Me.CurHero.HeroUUID + "_CachedOrder");
			
		}

	}

	/// <summary>
	/// Records the verified user id from the reply and opens the U8 account center when it is
	/// supported.
	/// </summary>
	private void HandleU8VerifyAccount(JsonData _data)
	{
		SDKUserName = _data["userID"].ToString();
		if (U8SDKInterface.Instance.IsSupportAccountCenter())
		{
			U8SDKInterface.Instance.ShowAccountCenter();
		}
		MessageHelper.ShowShortMessage("验证账号成功");
	}

    /// <summary>
    /// Builds the pay JSON from the server's order reply plus the current hero's name and UUID.
    /// isPaying is cleared before the SDK Pay call.
    /// </summary>
    private void HandleGetSamsungOrderID(JsonData _data)
    {
        JsonObject samsungOrderJson = new JsonObject();
        samsungOrderJson.Put("orderId",_data["orderID"].ToString());
        samsungOrderJson.Put("cpUserInfo",_data["extension"].ToString());
        samsungOrderJson.Put("productId",_data["productID"].ToString());
        samsungOrderJson.Put("productName",_data["productName"].ToString());
        samsungOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
        samsungOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
        samsungOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
        // "money" must be an integer in the reply. A server value of 6 is sent as price 6.
        samsungOrderJson.Put("price",(int)_data["money"]);
        samsungOrderJson.Put("serverID",_data["serverID"].ToString());

        string payMessage = samsungOrderJson.ToString();

        isPaying = false;
        MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
        SamsungSDKBrige.Pay(payMessage);
    }
    /// <summary>
    /// Same payload as the Samsung handler plus "data" from the reply, which is also written to the
    /// error log before paying.
    /// </summary>
    private void HandleGetSanxiangOrderID(JsonData _data)
    {
        JsonObject sanxiangOrderJson = new JsonObject();
        sanxiangOrderJson.Put("orderId",_data["orderID"].ToString());
        sanxiangOrderJson.Put("cpUserInfo",_data["extension"].ToString());
        sanxiangOrderJson.Put("productId",_data["productID"].ToString());
        sanxiangOrderJson.Put("productName",_data["productName"].ToString());
        sanxiangOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
        sanxiangOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
        sanxiangOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
        sanxiangOrderJson.Put("price",(int)_data["money"]);
        sanxiangOrderJson.Put("data",_data["data"].ToString());
        sanxiangOrderJson.Put("serverID",_data["serverID"].ToString());

        string payMessage = sanxiangOrderJson.ToString();
        isPaying = false;
        Debug.LogError("return data :" + _data["data"].ToString());
        MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
        SanxiangSDK.Pay(payMessage);
    }

	/// <summary>
	/// U8 pay parameters always use a quantity of 1 and a coin count of 300, whatever the product.
	/// The VIP value is "v" plus the privilege level, for example "v3". isPaying is not touched
	/// here.
	/// </summary>
	private void HandleU8GetOrderID(JsonData _data)
	{

        U8PayParams pay = new U8PayParams();
        pay.productId = _data["productID"].ToString();
        pay.productName = _data["productName"].ToString();
        pay.productDesc = _data["productDesc"].ToString();
        pay.price = (int)_data["money"];
        pay.buyNum = 1;
        pay.coinNum = 300;
        pay.serverId = _data["serverID"].ToString();
        pay.serverName = _data["serverName"].ToString();
        pay.roleId = User.Me.CurHero.HeroUUID;
        pay.roleName = User.Me.CurHero.UserHeroName;
        pay.roleLevel = User.Me.CurHero.RoleLevel;
        pay.vip = "v" + Data.PrivilegeManager.Instance.UserPrivilege;
        pay.orderID = _data["orderID"].ToString();
        pay.extension = _data["extension"].ToString();
        U8SDKInterface.Instance.Pay(pay);
    }

	/// <summary>
	/// Both amount and price take the reply's "money" value, and the count is 1. The role data
	/// comes from the GameRoleInfo property, read at the moment pay is called.
	/// </summary>
	private void HandleQuickSDKGetOrderID(JsonData _data)
	{
		quicksdk.OrderInfo order = new quicksdk.OrderInfo();
		order.goodsID = _data["productID"].ToString();
		order.goodsName = _data["productName"].ToString();
		order.amount = (int)_data["money"];
		order.count = 1;
		order.cpOrderID = _data["orderID"].ToString();
		order.extrasParams = _data["extension"].ToString();
		order.price = (int)_data["money"];
		order.quantifier = "个";
		order.goodsDesc = _data["productDesc"].ToString();
		quicksdk.QuickSDK.getInstance().pay(order, GameRoleInfo);
		// Cleared only after the pay call returns, so a later purchase can start once the SDK has
		// taken over.
		isPaying = false;
		MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
	}

	private void HandleIxviVexGetOrderID(JsonData _data)
	{
        // On iOS the IxviVex reply is only logged. The Android branch builds the pay JSON.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Debug.LogError("iOS ProductID = " + _data["productID"]);
        }
        else
        {
		// Keys follow the same payload shape used by the LinYou, YueWen and Samsung handlers.
		JsonObject ixviVexOrderJson = new JsonObject();
		ixviVexOrderJson.Put("orderId",_data["orderID"].ToString());
		ixviVexOrderJson.Put("cpUserInfo",_data["extension"].ToString());
		ixviVexOrderJson.Put("productId",_data["productID"].ToString());
		ixviVexOrderJson.Put("productName",_data["productName"].ToString());
		ixviVexOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
		ixviVexOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
		ixviVexOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
		ixviVexOrderJson.Put("price",(int)_data["money"]);

		string payMessage = ixviVexOrderJson.ToString();

		isPaying = false;
		MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
		IxviVexBrige.Pay(payMessage);
		}
	}

	/// <summary>
	/// Same payload shape as the IxviVex Android handler, sent to LinYouSDKBrige instead.
	/// </summary>
	private void HandleLinYouGetOrderID(JsonData _data)
	{
		JsonObject linYouOrderJson = new JsonObject();
		linYouOrderJson.Put("orderId",_data["orderID"].ToString());
		linYouOrderJson.Put("cpUserInfo",_data["extension"].ToString());
		linYouOrderJson.Put("productId",_data["productID"].ToString());
		linYouOrderJson.Put("productName",_data["productName"].ToString());
		linYouOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
		linYouOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
		linYouOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
		linYouOrderJson.Put("price",(int)_data["money"]);

		string payMessage = linYouOrderJson.ToString();

		isPaying = false;
		MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
		LinYouSDKBrige.Pay(payMessage);
	}

	/// <summary>
	/// Same as the LinYou payload plus "serverID" from the reply.
	/// </summary>
	private void HandleYueWenGetOrderID(JsonData _data)
	{
		JsonObject yueWenOrderJson = new JsonObject();
		yueWenOrderJson.Put("orderId",_data["orderID"].ToString());
		yueWenOrderJson.Put("cpUserInfo",_data["extension"].ToString());
		yueWenOrderJson.Put("productId",_data["productID"].ToString());
		yueWenOrderJson.Put("productName",_data["productName"].ToString());
		yueWenOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
		yueWenOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
		yueWenOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
		yueWenOrderJson.Put("price",(int)_data["money"]);
		yueWenOrderJson.Put("serverID",_data["serverID"].ToString());
		
		string payMessage = yueWenOrderJson.ToString();

		isPaying = false;
		MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
		YueWenSDKBrige.Pay(payMessage);
	}

	/// <summary>
	/// FanSDK pays through IxviVexBrige. Its payload adds "gameId" and "serverId" taken from the
	/// server reply.
	/// </summary>
	private void HandleFanSDKGetOrderID(JsonData _data)
	{
		JsonObject ixviVexOrderJson = new JsonObject();
		ixviVexOrderJson.Put("orderId",_data["orderID"].ToString());
		// "gameID" and "serverID" must be present in the FanSDK reply. A missing key throws before
		// Pay is reached.
		ixviVexOrderJson.Put("gameId",_data["gameID"].ToString());
		ixviVexOrderJson.Put("serverId",_data["serverID"].ToString());
		ixviVexOrderJson.Put("cpUserInfo",_data["extension"].ToString());
		ixviVexOrderJson.Put("productId",_data["productID"].ToString());
		ixviVexOrderJson.Put("productName",_data["productName"].ToString());
		ixviVexOrderJson.Put("notifyUrl",_data["notifyUrl"].ToString());
		ixviVexOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
		ixviVexOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
		ixviVexOrderJson.Put("price",(int)_data["money"]);
		
		string payMessage = ixviVexOrderJson.ToString();
		
		isPaying = false;
		MessageHelper.ShowShortMessage("获取订单成功，准备发起支付");
		IxviVexBrige.Pay(payMessage);
	}

	/// <summary>
	/// MiSDK payload: "userBalance" is the fixed string "1000", and "vipLevel" is "v" plus the
	/// privilege level, for example "v2". The payload goes to SDKBridge.Pay, and isPaying is not
	/// changed.
	/// </summary>
	private void HandleMiGetOrderID(JsonData _data)
	{
		JsonObject ixviVexOrderJson = new JsonObject();
		ixviVexOrderJson.Put("orderId",_data["orderID"].ToString());
		ixviVexOrderJson.Put("cpUserInfo",_data["extension"].ToString());
		ixviVexOrderJson.Put("userBalance", "1000");
		ixviVexOrderJson.Put("vipLevel", "v"+Data.PrivilegeManager.Instance.UserPrivilege);
		ixviVexOrderJson.Put("userLevel",User.Me.CurHero.RoleLevel.ToString());
		ixviVexOrderJson.Put("userName",User.Me.CurHero.UserHeroName);
		ixviVexOrderJson.Put("serverName",_data["serverName"].ToString());
		ixviVexOrderJson.Put("userId",User.Me.CurHero.HeroUUID);
		ixviVexOrderJson.Put("price",(int)_data["money"]);
		
		string payMessage = ixviVexOrderJson.ToString();
		SDKBridge.Pay(payMessage);
	}

    /// <summary>
    /// The iOS order reply is only logged here.
    /// </summary>
    private void HandleIOSGetOrderID(JsonData _data)
    {
        Debug.LogError("iOS ProductID = " + _data["productID"]);

    }
    #endregion

    private void RequestProducts()
    {

    }
}
