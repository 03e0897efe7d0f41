/*
 * Forwards game events to the TalkingData analytics SDK, plus a few calls into the IxviVex and
 * LinYou bridges, from one persistent scene object. Start opens an analytics session, and
 * OnApplicationPause and OnApplicationQuit close and reopen it, choosing the channel name from
 * MMSDKBrige's Android SDK type. SetAccount has to run before SetLevel can update the stored
 * account, because _Account stays null until then. Most analytics calls are skipped off Android,
 * while the bridge calls are made regardless of platform.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataAnalysisManager : MonoBehaviour
{
    /// <summary>
    /// Cached on first access to SharedInstance and not assigned anywhere else in this class.
    /// </summary>
    private static DataAnalysisManager instance;

    private string APP_ID = "YOUR_TALKINGDATA_APP_ID";
    /// <summary>
    /// Set only by SetAccount on Android. It stays null until a role has logged in, which is why
    /// SetLevel checks it.
    /// </summary>
    public static TDGAAccount _Account;


    public static DataAnalysisManager SharedInstance
    {
        get
        {
            if (instance == null)
            {
                // Looked up by the exact GameObject name. If no such object exists, Find returns
                // null and the GetComponent call throws, so the scene must contain it before
                // anything uses SharedInstance.
                instance = GameObject.Find("DataAnalysisManager").GetComponent<DataAnalysisManager>();
            }
            return instance;
        }
    }

    void Start()
    {
        // Keeps this object, and with it the analytics session handling, alive across scene loads.
        DontDestroyOnLoad(gameObject);

        //init analysis env
        if (Application.platform == RuntimePlatform.Android)
        {
            // QuickSDK builds report that SDK's channel name, and every other Android SDK type
            // reports one fixed channel. OnApplicationPause repeats this choice on resume.
            if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
            {
                TalkingDataGA.OnStart(APP_ID, quicksdk.QuickSDK.getInstance().channelName());
            }
            else
            {
                TalkingDataGA.OnStart(APP_ID, "xiaomi");
            }
        }
    }

    void OnApplicationQuit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TalkingDataGA.OnEnd();
        }
    }


    void OnApplicationPause(bool pauseStatus)
    {
        // Pausing ends the analytics session and resuming starts a new one, so each foreground
        // stretch is reported as its own session.
        if (pauseStatus)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                TalkingDataGA.OnEnd();
                // Only the IxviVex SDK type is also told that the app went to the background.
                if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.IxviVex) {
                    IxviVexBrige.OnEnterBackground();
                }
				

            }
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
                {
                    TalkingDataGA.OnStart(APP_ID, quicksdk.QuickSDK.getInstance().channelName());
                }
                else
                {
                    TalkingDataGA.OnStart(APP_ID, "xiaomi");
                }
            }
        }
    }

    /// <summary>
    /// When a role login the game, Call this method to set role information!!
    /// </summary>
    public void SetAccount(string accountId, string accountName, int level, string serverName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The account, name, level and server are recorded only on Android, while
            // IxviVexBrige.OnSaved below is called on every platform.
            _Account = TDGAAccount.SetAccount(accountId);
            _Account.SetAccountName(accountName);
            _Account.SetLevel(level);
            _Account.SetGameServer(serverName);
        }

        IxviVexBrige.OnSaved(accountName, level, serverName);
		

    }

    public void SetLevel(int level)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_Account != null)
            {
                _Account.SetLevel(level);
            }

            // QuickSDK is sent MMSDKBrige's stored role info rather than the level argument, so it
            // reports whatever that object holds at call time.
            if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
            {
                quicksdk.QuickSDK.getInstance().updateRole(MMSDKBrige.Instance.GameRoleInfo);
            }
        }

        IxviVexBrige.SetLevel(level);
        // Needs a current hero in IxdeZo.User.Me, because its RoleName is read before the call.
        // The level goes across as a string, so 15 becomes "15".
        LinYouSDKBrige.UpgradeRole(IxdeZo.User.Me.CurHero.RoleName, level.ToString());
    }

    public void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
        }
    }

    public void OnChargeSuccess(string orderId)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
        }
    }

    public void OnReward(double virtualCurrencyAmount, string reason)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
        }

        // The int cast truncates the amount toward zero, so 2.9 becomes 2.
        IxviVexBrige.OnReward((int)virtualCurrencyAmount, reason);
    }

    public void OnPurchase(string itemName, int priceInVirutalCurrency)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Each purchase is recorded as a quantity of one item at the given price.
            TDGAItem.OnPurchase(itemName, 1, priceInVirutalCurrency);
        }

        IxviVexBrige.OnPurchase(itemName, 1, priceInVirutalCurrency);
    }

    public void OnUse(string itemName, int itemNum)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAItem.OnUse(itemName, itemNum);
        }
    }

    public void OnMissionBegin(string missionName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnBegin(missionName);
        }
    }

    public void OnLevelBegin(int levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The ID is zero-padded to at least four digits, so 7 gives the mission name 关卡0007
            // and 12345 stays 12345. OnLevelCompleted and OnLevelFailed build the same name, so
            // the begin and end events match.
            TDGAMission.OnBegin("关卡" + levelID.ToString("0000"));
        }
    }


    public void OnLevelCompleted(int levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnCompleted("关卡" + levelID.ToString("0000"));
        }
    }

    public void OnLevelFailed(int levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Every level failure is reported with the same fixed reason string.
            TDGAMission.OnFailed("关卡" + levelID.ToString("0000"), "死亡");
        }
    }

    public void SetCurrentMaxLevel(int levelID)
    {
        Dictionary<string, object> eventParam = new Dictionary<string, object>();
        // The event name is also used as the single parameter key, and it holds the level ID.
        eventParam.Add("最远关卡", levelID);
        // Unlike the other reporting methods, this call is not wrapped in an Android check.
        TalkingDataGA.OnEvent("最远关卡", eventParam);
    }

    public void OnPVPBegin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnBegin("比武场挑战");
        }
    }

    public void OnPVPFailed()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The arena begin, fail and complete methods all share one fixed mission name.
            TDGAMission.OnFailed("比武场挑战", "失败");
        }
    }

    public void OnPVPCompleted()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnCompleted("比武场挑战");
        }
    }

    public void OnDungeonBegin(string levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The level ID is appended as given, with no zero-padding, unlike OnLevelBegin.
            TDGAMission.OnBegin("魔塔" + levelID);
        }
    }

    public void OnDungeonCompleted(string levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnCompleted("魔塔" + levelID);
        }
    }

    public void OnDungeonFailed(string levelID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnFailed("魔塔" + levelID, "死亡");
        }
    }

    public void OnTutorialBegin(string tutorialTag)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnBegin("教程" + tutorialTag);
        }
    }

    public void OnTutorialCompleted(string tutorialTag)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnCompleted("教程" + tutorialTag);
        }
    }

    public void OnTutorialFailed(string tutorialTag, string reason)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            TDGAMission.OnFailed("教程" + tutorialTag, reason);
        }
    }

    public void OnEvent(string eventName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Dictionary<string, object> eventParam = new Dictionary<string, object>();
            // Each call counts the event once, with the event name as the parameter key and 1 as
            // its value.
            eventParam.Add(eventName, 1);
            TalkingDataGA.OnEvent(eventName, eventParam);
        }
    }
}
