// Stand-in for the QuickSDK Unity plugin (namespace quicksdk): channel sign-in, billing and role reports.
// Sign-in succeeds with the device's local test account (one a player data folder); a payment always answers failed (unpaid) unless a test
// turns on TestOnlyPaySucceeds. Every answer reaches the registered listener on the engine's frame loop.
using UnityEngine;

namespace quicksdk
{
    public class QuickSDK
    {
        /// <summary>The local test account that login() signs in with.</summary>
        public const string LocalTestUid = "10001";
        public const string LocalTestToken = "local-test-token";

        /// <summary>Channel of this stand-in: a local build, no store channel.</summary>
        public const int LocalChannelType = 0;
        public const string LocalChannelName = "local";

        /// <summary>Test-only: when a test sets it, pay() answers paid. Off by default: every payment fails.</summary>
        public static bool TestOnlyPaySucceeds;

        private static QuickSDK instance;
        private QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            if (instance == null)
                instance = new QuickSDK();
            return instance;
        }

        public void setListener(QuickSDKListener quickSDKListener)
        {
            listener = quickSDKListener;
        }

        public int channelType()
        {
            return LocalChannelType;
        }

        public string channelName()
        {
            return LocalChannelName;
        }

        public void login()
        {
            Answer(l => l.onLoginSuccess(new UserInfo { uid = LocalTestUid + "-" + SystemInfo.deviceUniqueIdentifier.Substring(0, 8), token = LocalTestToken }));
        }

        public void logout()
        {
            Answer(l => l.onLogoutSuccess());
        }

        public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
        {
            bool paid = TestOnlyPaySucceeds;
            Debug.Log("QuickSDK pay " + orderInfo.cpOrderID + " (" + orderInfo.goodsID + "): " + (paid ? "paid (test)" : "unpaid"));
            Answer(l =>
            {
                if (paid)
                    l.onPaySuccess(new PayResult());
                else
                    l.onPayFailed(new PayResult());
            });
        }

        // Role reports go to the channel's statistics, which this stand-in does not keep.
        public void createRole(GameRoleInfo roleInfo)
        {
        }

        public void enterGame(GameRoleInfo roleInfo)
        {
        }

        public void updateRole(GameRoleInfo roleInfo)
        {
        }

        /// <summary>The local channel has no exit dialog of its own.</summary>
        public bool isChannelHasExitDialog()
        {
            return false;
        }

        public void exit()
        {
            Answer(l => l.onExitSuccess());
        }

        public void exitGame()
        {
            Application.Quit();
        }

        private void Answer(System.Action<QuickSDKListener> answer)
        {
            QuickSDKListener target = listener;
            if (target == null)
            {
                Debug.LogWarning("QuickSDK: no listener set, answer dropped");
                return;
            }
            EngineLoop.Post(() => answer(target));
        }
    }

    /// <summary>Receives the SDK's answers; the game derives its listener from it.</summary>
    public class QuickSDKListener : MonoBehaviour
    {
        public virtual void onInitSuccess() { }
        public virtual void onInitFailed(ErrorMsg errMsg) { }
        public virtual void onLoginSuccess(UserInfo userInfo) { }
        public virtual void onLoginFailed(ErrorMsg errMsg) { }
        public virtual void onSwitchAccountSuccess(UserInfo userInfo) { }
        public virtual void onLogoutSuccess() { }
        public virtual void onPaySuccess(PayResult payResult) { }
        public virtual void onPayCancel(PayResult payResult) { }
        public virtual void onPayFailed(PayResult payResult) { }
        public virtual void onExitSuccess() { }
        public virtual void onShareSuccess() { }
        public virtual void onShareCancel() { }
        public virtual void onShareFiled(ErrorMsg errMsg) { }
    }

    public class UserInfo
    {
        public string uid;
        public string token;
    }

    public class ErrorMsg
    {
    }

    public class PayResult
    {
    }

    public class OrderInfo
    {
        public string goodsID;
        public string goodsName;
        public string goodsDesc;
        public string quantifier;
        public string cpOrderID;
        public string extrasParams;
        public int count;
        public double amount;
        public double price;
    }

    public class GameRoleInfo
    {
        public string serverName;
        public string serverID;
        public string gameRoleName;
        public string gameRoleID;
        public string gameRoleBalance;
        public string vipLevel;
        public string gameRoleLevel;
        public string partyName;
        public string roleCreateTime;
        public string gameRoleGender;
        public string gameRolePower;
        public string partyId;
        public string professionId;
        public string profession;
        public string partyRoleId;
        public string partyRoleName;
        public string friendlist;
    }
}
