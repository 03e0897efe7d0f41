/*
 * NewRecord stamps each record with the current time stamp and, when a user with a current hero
 * exists, that hero's id, name and level. Each Log* method then adds its own fields. Send
 * serializes the record with LitJson and passes it to IxviVexBrige.Log under a type string such as
 * "money" or "scene". Nothing is kept between calls.
 */
using System;
using IxdeZo;
using IxdeZo.Data;
using LitJson;

/// <summary>
/// The IxviVex SDK's play log: each Log* call makes one JSON record (the current hero's id and
/// level, the time and the call's values) and hands it to IxviVexBrige.
/// </summary>
public class IxviVexDataLog
{
    /// <summary>
    /// Enum values go into the records by name (ToString), so renaming a member changes the logged
    /// string, while reordering members does not.
    /// </summary>
    public enum MoneyType
    {
        Diamond,
        Gold,
        FriendCoin,
        GuildCoin,
        CourageEssence
    }

    /// <summary>Why money was gained.</summary>
    public enum ChangeType
    {
        CompensateMail,
        DiamondPlate,
        FinishDailyTask,
        FinishOtherTask,
        GeniusOnce,
        GeniusTence,
        GuildBossKill,
        GuildBossReward,
        HappySevenReward,
        MailReceive,
        MonthCardReward,
        PetActivityOnce,
        PetActivityTence,
        PrivilegeGift,
        PurchaseMail,
        SevenDayPurchase,
        StagChest,
        StageReward,
        TimeLimitedGift,
        UltraCardReward
    }

    /// <summary>Why money was spent.</summary>
    public enum ConsumeChangeType
    {
        /// <summary>
        /// Other has value 0, so it is default(ConsumeChangeType).
        /// </summary>
        Other,
        BlackStorePurchase,
        BuyItem,
        ChangeName,
        GenerateJewel,
        GuildStorePurchase,
        HappySevenPurchase,
        PetActivityOnce,
        PetActivityTence,
        PurchaseGoldFifth,
        PurchaseGoldOnce,
        RefreshDressStore,
        TimeLimitedGift,
        TurnMagicCard
    }

    public enum SceneType
    {
        Normal,
        Dungeon,
        Guild,
        PVP
    }

    private static JsonData NewRecord()
    {
        JsonData record = new JsonData();
        record["time"] = TimeHelper.DateTimeToTimeStamp(DateTime.Now);
        // Before a hero is chosen, the record carries only the time.
        if (User.Me != null && User.Me.CurHero != null)
        {
            record["roleId"] = User.Me.CurHero.HeroUUID;
            record["roleName"] = User.Me.CurHero.UserHeroName;
            record["level"] = (int)User.Me.CurHero.CurLevel;
        }
        return record;
    }

    private static void Send(string logType, JsonData record)
    {
        // The whole record, nested arrays included, becomes one JSON string.
        IxviVexBrige.Log(logType, record.ToJson());
    }

    /// <summary>The heroes of the account.</summary>
    public static void LogRoles()
    {
        JsonData record = NewRecord();
        JsonData roles = new JsonData();
        // Fixing the type makes an account with no heroes still serialize "roles" as an empty
        // array.
        roles.SetJsonType(JsonType.Array);
        foreach (var hero in User.Me.HeroBaseList)
        {
            // Each hero is serialized and parsed back into JsonData, so it is embedded as a JSON
            // object rather than as a quoted string.
            roles.Add(JsonMapper.ToObject(JsonHelper.Serialize(hero)));
        }
        record["roles"] = roles;
        Send("roles", record);
    }

    /// <summary>type: 1 = login, 2 = logout; isNew: 1 for a hero's first login.</summary>
    public static void LogLoginOff(int type, int isNew = 0)
    {
        JsonData record = NewRecord();
        record["type"] = type;
        // isNew defaults to 0, so callers pass 1 only for a hero's first login.
        record["isNew"] = isNew;
        Send("loginOff", record);
    }

    /// <summary>Money gained: the amount and the balance after it.</summary>
    public static void LogMoney(MoneyType moneyType, int amount, int balance, ChangeType changeType)
    {
        JsonData record = NewRecord();
        record["moneyType"] = moneyType.ToString();
        record["amount"] = amount;
        record["balance"] = balance;
        record["reason"] = changeType.ToString();
        Send("money", record);
    }

    /// <summary>Money spent: the amount and the balance after it.</summary>
    public static void LogConsumeMoney(MoneyType moneyType, int amount, int balance, ConsumeChangeType changeType, string itemId = "0")
    {
        JsonData record = NewRecord();
        record["moneyType"] = moneyType.ToString();
        record["amount"] = amount;
        record["balance"] = balance;
        record["reason"] = changeType.ToString();
        // Callers with no item keep the default "0".
        record["itemId"] = itemId;
        Send("consumeMoney", record);
    }

    /// <summary>Items gained: how many, the count held after it, and where from.</summary>
    public static void LogItemProduce(int itemId, string itemName, int count, int total, RewardSourceType source)
    {
        JsonData record = NewRecord();
        record["itemId"] = itemId;
        record["itemName"] = itemName;
        record["count"] = count;
        record["total"] = total;
        record["source"] = source.ToString();
        Send("itemProduce", record);
    }

    public static void LogRecharge(string productId, int rechargeTimes, int price, int diamond, DateTime time, string productName, string orderId, string extra)
    {
        JsonData record = NewRecord();
        record["productId"] = productId;
        record["rechargeTimes"] = rechargeTimes;
        record["price"] = price;
        record["diamond"] = diamond;
        // rechargeTime is the time passed in, while the record's own "time" is when the log was
        // made.
        record["rechargeTime"] = TimeHelper.DateTimeToTimeStamp(time);
        record["productName"] = productName;
        record["orderId"] = orderId;
        record["extra"] = extra;
        Send("recharge", record);
    }

    /// <summary>A fight: its kind, result (1 = won) and length in seconds.</summary>
    public static void LogScene(SceneType sceneType, int result, float seconds)
    {
        JsonData record = NewRecord();
        record["sceneType"] = sceneType.ToString();
        record["result"] = result;
        // LitJson's JsonData has no float conversion, so the seconds are widened to double.
        record["seconds"] = (double)seconds;
        Send("scene", record);
    }
}
