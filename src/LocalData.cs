/*
 * Declares the config tables as public List fields grouped by feature, alongside the guild, hero,
 * item and pet tables of the other LocalData parts. Every field starts as an empty list, so a
 * LocalData without serialized rows, such as one MonoSingleton.Instance adds to a new GameObject
 * when none is in the scene, hands out empty tables instead of null. Unity serializes these fields
 * by name, so the prefab's rows stay attached to a field only while its name stays the same.
 * Several tables reuse one row type, so it is the list that tells these tables apart.
 */
using System.Collections.Generic;
using FensaVel.Guider;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;
using IxdeZo.Utils;

/// <summary>
/// All config tables. LocalDataManager.InitData instantiates the 'localdata' prefab of the bundle
/// 'localdata', whose serialized lists fill this component; each manager reads its rows from here
/// in its [SingletonData("Init")] method.
/// </summary>
public partial class LocalData : MonoSingleton<LocalData>
{
    // UI and guide
    public List<UIWindowData> UIWindowDataList = new List<UIWindowData>();
    public List<StepData> StepDataList = new List<StepData>();
    public List<FirstOpenGuiderData> FOGuiderDataList = new List<FirstOpenGuiderData>();
    public List<SoftGuiderData> SoftGuiderDataList = new List<SoftGuiderData>();
    public List<EventTriggerGuiderData> EventTriggerGuiderDataList = new List<EventTriggerGuiderData>();
    public List<ModuleUnlockData> ModuleUnlockDataList = new List<ModuleUnlockData>();
    public List<EmotionBaseInfo> EmotionInfoList = new List<EmotionBaseInfo>();

    // Hero, attributes and skills
    public List<HeroLevelUpData> LevelUpDataList = new List<HeroLevelUpData>();
    public List<AttriPointData> AttriPointDataList = new List<AttriPointData>();
    /// <summary>
    /// Field names such as AttriCovertDataList are matched against the serialized prefab data as
    /// spelled, so renaming one without keeping the old serialized name leaves the list empty.
    /// </summary>
    public List<AttriConvertData> AttriCovertDataList = new List<AttriConvertData>();
    public List<HeroAttriRecomData> HeroAttriRecomDataList = new List<HeroAttriRecomData>();
    public List<EnlargeBagData> EnlargeBagDataList = new List<EnlargeBagData>();
    public List<RefreshTimesPriceData> RefreshTimesPriceList = new List<RefreshTimesPriceData>();
    public List<SkillData> SkillDataList = new List<SkillData>();
    /// <summary>
    /// The row type here is LevelUpHonourData, not a skill-specific type.
    /// </summary>
    public List<LevelUpHonourData> SkillLevelUpList = new List<LevelUpHonourData>();
    public List<ArtifactData> ArtifactDataList = new List<ArtifactData>();
    public List<RandomNameData> RandomNameDataList = new List<RandomNameData>();

    // Upgrade (rebirth)
    public List<UpgradeMaxLevel> UpgradeMaxLevelList = new List<UpgradeMaxLevel>();
    public List<UpgradeTaskData> UpgradeTaskDataList = new List<UpgradeTaskData>();
    public List<UpgradeRewardLabelData> UpgradeReawrdLabelDataList = new List<UpgradeRewardLabelData>();
    public List<UpgradeHeroTypeData> UpgradeHeroTypeDataList = new List<UpgradeHeroTypeData>();
    public List<RebornExchangeRate> RebornExchangeRateData = new List<RebornExchangeRate>();

    // Stages, dungeons and drops
    public List<StageData> StageDataList = new List<StageData>();
    public List<StageChestData> StageChestDataList = new List<StageChestData>();
    public List<StageChestEquipData> StageChestEquipDataList = new List<StageChestEquipData>();
    public List<DungeonData> DungeonDataList = new List<DungeonData>();
    public List<SecretStageData> SecretStageDataList = new List<SecretStageData>();
    public List<TeamStageData> TeamStageDataList = new List<TeamStageData>();
    /// <summary>
    /// SecretDropDataList and SecretStageDropDataList are separate tables with different row types.
    /// </summary>
    public List<SecretDropData> SecretDropDataList = new List<SecretDropData>();
    public List<SecretStageDropData> SecretStageDropDataList = new List<SecretStageDropData>();
    public List<MonsterSkillData> MonsterSkillDataList = new List<MonsterSkillData>();
    public List<MonsterData> MonsterDataList = new List<MonsterData>();
    public List<MonsterAttriData> MonsterAttriDataList = new List<MonsterAttriData>();
    public List<AdventureMapData> AdventureMapDataList = new List<AdventureMapData>();
    /// <summary>
    /// AdvWinRewardDataList and AdvLoseRewardDataList share the AdvRewardData row type, so code
    /// written for one accepts the other.
    /// </summary>
    public List<AdvRewardData> AdvWinRewardDataList = new List<AdvRewardData>();
    public List<AdvRewardData> AdvLoseRewardDataList = new List<AdvRewardData>();
    public List<AdvQuestionData> AdvQuestionDataList = new List<AdvQuestionData>();
    /// <summary>
    /// The three wish lists share PetActivityRewardData with PetRewardList and SuperRewardList in
    /// the pet group.
    /// </summary>
    public List<PetActivityRewardData> WishPetFragList = new List<PetActivityRewardData>();
    public List<PetActivityRewardData> WishGeniusFragList = new List<PetActivityRewardData>();
    public List<PetActivityRewardData> WishTotemList = new List<PetActivityRewardData>();

    // Random pools
    public List<AllRandomData> AllRandomDataList = new List<AllRandomData>();
    /// <summary>
    /// GeniusRandomList, ItemRandomList and StoreDiscountDataList each use their own random-class
    /// row type, unlike AllRandomDataList.
    /// </summary>
    public List<GeniusRandomClass> GeniusRandomList = new List<GeniusRandomClass>();
    public List<ItemRandomClass> ItemRandomList = new List<ItemRandomClass>();
    public List<SilverDiamondRewardData> SilverDiamondRewardList = new List<SilverDiamondRewardData>();
    public List<StoreItemData> AllStoreRandomDataList = new List<StoreItemData>();
    public List<DisCountRandomClass> StoreDiscountDataList = new List<DisCountRandomClass>();

    // Tasks
    public List<DailyTaskData> DailyTaskDataList = new List<DailyTaskData>();
    /// <summary>
    /// DailyTaskDataList, ChestTaskDataList and AchievementTaskDataList are three task tables with
    /// their own row types; the guild tasks are in LocalData.Guild.
    /// </summary>
    public List<ChestTaskData> ChestTaskDataList = new List<ChestTaskData>();
    public List<AchievementTaskData> AchievementTaskDataList = new List<AchievementTaskData>();

    // Genius
    public List<GeniusData> GeniusDataList = new List<GeniusData>();
    public List<GeniusPowerData> GeniusPowerList = new List<GeniusPowerData>();
    public List<GeniusUpgradeData> GeniusUpgradeDataList = new List<GeniusUpgradeData>();
    /// <summary>
    /// PhysicalSR, MagicSR, PhysicalFirstList and MagicFirstList are four separate pools that share
    /// the RandomObject row type.
    /// </summary>
    public List<RandomObject> PhysicalSR = new List<RandomObject>();
    public List<RandomObject> MagicSR = new List<RandomObject>();
    public List<RandomObject> PhysicalFirstList = new List<RandomObject>();
    public List<RandomObject> MagicFirstList = new List<RandomObject>();

    // Guild
    public List<GuildCommonSetting> GuildCommonSettingList = new List<GuildCommonSetting>();
    public List<GuildTechSetting> GuildTechSettingList = new List<GuildTechSetting>();
    public List<GuildStoreData> GuildStoreDataList = new List<GuildStoreData>();
    public List<GuildBossData> GuildBossDataList = new List<GuildBossData>();
    /// <summary>
    /// Guild boss encouragement costs use WorldBossEncourageCostData, the same row type as
    /// WorldBossEncourageCostDataList below, but they form a separate table.
    /// </summary>
    public List<WorldBossEncourageCostData> GuildBossEncourageCostDataList = new List<WorldBossEncourageCostData>();
    public List<GuildBossAttendRewardData> GuildBossAttendRewardDataList = new List<GuildBossAttendRewardData>();
    public List<GuildBossTotalDamageRewardData> GuildBossTotalDamageRewardDataList = new List<GuildBossTotalDamageRewardData>();
    public List<GuildBossRankRewardData> GuildBossRankPrizeDataList = new List<GuildBossRankRewardData>();

    // World boss
    public List<WorldBossData> WorldBossDataList = new List<WorldBossData>();
    public List<WorldBossEncourageCostData> WorldBossEncourageCostDataList = new List<WorldBossEncourageCostData>();
    public List<WorldBossAttendRewardData> WorldBossAttendRewardDataList = new List<WorldBossAttendRewardData>();
    public List<WorldBossRankRewardData> WorldBossRankRewardDataList = new List<WorldBossRankRewardData>();
    public List<WorldBossGuildRankRewardData> WorldBossGuildRankRewardDataList = new List<WorldBossGuildRankRewardData>();
    /// <summary>
    /// World store rows reuse GuildStoreData, so the world and guild stores share one row format in
    /// separate lists.
    /// </summary>
    public List<GuildStoreData> WorldStoreDataList = new List<GuildStoreData>();

    // Pets, totems and pet activity
    public List<PetData> AllPetData = new List<PetData>();
    /// <summary>
    /// RefineNumDataList is its own table, separate from RefineDataList of the item part and
    /// PetRefineList of the pet part.
    /// </summary>
    public List<RefineNumData> RefineNumDataList = new List<RefineNumData>();
    public List<PetStoreData> PetStoreDataList = new List<PetStoreData>();
    /// <summary>
    /// PetChestList is one of many EDActivityData lists; most of the activity lists below use the
    /// same row type.
    /// </summary>
    public List<EDActivityData> PetChestList = new List<EDActivityData>();
    public List<PetRankRewardData> PetRankList = new List<PetRankRewardData>();
    public List<PetActivityRewardData> PetRewardList = new List<PetActivityRewardData>();
    public List<PetActivityRewardData> SuperRewardList = new List<PetActivityRewardData>();
    public List<TotemData> TotemDataList = new List<TotemData>();
    /// <summary>
    /// The totem tables split growth, level-up cost and rank-up cost into three lists beside
    /// TotemDataList.
    /// </summary>
    public List<TotemAttriGrowth> TotemAttriGrowthList = new List<TotemAttriGrowth>();
    public List<TotemLevelUpCostData> TotemLevelUpDataList = new List<TotemLevelUpCostData>();
    public List<TotemRankUpCostData> TotemRankUpDataList = new List<TotemRankUpCostData>();

    // Jewels
    public List<JewelData> AllJewelData = new List<JewelData>();
    public List<JewelSkillData> AllJewelSkill = new List<JewelSkillData>();
    public List<JewelBoxData> JewelBoxDataList = new List<JewelBoxData>();
    public List<JewelDropData> JewelBoxDropData = new List<JewelDropData>();

    // Activities, ranks, privilege and purchase
    public List<HappySevenData> HappySevenData = new List<HappySevenData>();
    public List<RankPrizeData> RankPrizeDataList = new List<RankPrizeData>();
    public List<PrivilegeData> PrivilegeDataList = new List<PrivilegeData>();
    public List<VIPDescribeLabel> VIPLabels = new List<VIPDescribeLabel>();
    public List<VIPRewardData> VIPRewardList = new List<VIPRewardData>();
    public List<PurchaseData> PurchaseDiamondList = new List<PurchaseData>();
    /// <summary>
    /// CompensateData, like HappySevenData above, is a field named after its own row type; inside
    /// LocalData the bare name in an expression resolves to the field.
    /// </summary>
    public List<CompensateData> CompensateData = new List<CompensateData>();
    public List<EDActivityData> SevenDayLoginList = new List<EDActivityData>();
    public List<EDActivityData> FirstBuyList = new List<EDActivityData>();
    public List<EDActivityData> SumUpDiamondList = new List<EDActivityData>();
    public List<EDActivityData> DailyDiamondList = new List<EDActivityData>();
    public List<SevenDayActivity> SevenDayActivityList = new List<SevenDayActivity>();
    /// <summary>
    /// DiamondPlateList and TurnPlateList share the PlateRewardData row type.
    /// </summary>
    public List<PlateRewardData> DiamondPlateList = new List<PlateRewardData>();
    public List<PlateRewardData> TurnPlateList = new List<PlateRewardData>();
    public List<EDActivityData> DevelopFundList = new List<EDActivityData>();
    /// <summary>
    /// TimeLimitedGiftList has its own row type amid the EDActivityData lists around it.
    /// </summary>
    public List<TimeLimitedGiftData> TimeLimitedGiftList = new List<TimeLimitedGiftData>();
    public List<EDActivityData> TotalLoginList = new List<EDActivityData>();
    public List<EDActivityData> TotalConsumeList = new List<EDActivityData>();
    public List<EDActivityData> TotalPurchaseList = new List<EDActivityData>();
    public List<EDActivityData> PowerRankChestList = new List<EDActivityData>();
    /// <summary>
    /// PowerRankRewardList and PvpDamageRewardList share RankRewardData, which differs from
    /// RankPrizeData above and from PetRankRewardData in the pet group.
    /// </summary>
    public List<RankRewardData> PowerRankRewardList = new List<RankRewardData>();
    public List<RankRewardData> PvpDamageRewardList = new List<RankRewardData>();
    /// <summary>
    /// SignUpPrizeDataList and TotalSignUpPrizeDataList are two tables with separate row types.
    /// </summary>
    public List<SignUpPrizeData> SignUpPrizeDataList = new List<SignUpPrizeData>();
    public List<TotalSignUpPrizeData> TotalSignUpPrizeDataList = new List<TotalSignUpPrizeData>();
    /// <summary>
    /// The row type is spelled OfflineRewarData; use that name when looking up its type.
    /// </summary>
    public List<OfflineRewarData> OfflineRewardList = new List<OfflineRewarData>();
    /// <summary>
    /// A new table added to this class needs matching rows in the serialized prefab; otherwise it
    /// stays an empty list.
    /// </summary>
    public List<WeeklyActivityData> WeeklyActivityDataList = new List<WeeklyActivityData>();
}
