// Stand-in for the TalkingData Game Analytics SDK (global TalkingDataGA, TDGAAccount, TDGAMission,
// TDGAVirtualCurrency, TDGAItem): analytics reports, which this stand-in records nowhere.
using System.Collections.Generic;

public class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
    }

    public static void OnEnd()
    {
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
    }
}

public class TDGAAccount
{
    private TDGAAccount(string accountId)
    {
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        return new TDGAAccount(accountId);
    }

    public void SetAccountName(string accountName)
    {
    }

    public void SetLevel(int level)
    {
    }

    public void SetGameServer(string gameServer)
    {
    }
}

public class TDGAMission
{
    public static void OnBegin(string missionId)
    {
    }

    public static void OnCompleted(string missionId)
    {
    }

    public static void OnFailed(string missionId, string cause)
    {
    }
}

public class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
    }

    public static void OnChargeSuccess(string orderId)
    {
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
    }
}

public class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, int priceInVirtualCurrency)
    {
    }

    public static void OnUse(string item, int itemNumber)
    {
    }
}
