using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Utils;

namespace IxdeZo.Data
{
    /// <summary>
    /// Global tunables. LocalDataManager.InitData instantiates the 'unidata' prefab of the bundle
    /// 'localdata', whose serialized field values fill this component. Prices and counts are held
    /// obscured; scales and ratios as obscured floats.
    /// </summary>
    public class UniData : MonoSingleton<UniData>
    {
        // Version and client settings
        public string VersionName;
        public bool EnableSecureConnection;
        public float CacheInterval;
        public float CacheTickInterval;
        /// <summary>Number of local cache keys a valid save holds.</summary>
        public int LocalKeyNum;
        public bool IsLogoutOpen;
        public string MengmiTips;

        // Adventure
        public ObscuredInt MaxThrowTime;
        public ObscuredInt SpecialThrowPrice;
        public ObscuredInt MissEventBaseCost;
        public ObscuredInt MissEventDeltaCost;
        public ObscuredInt AdvAutuWinPrice;
        public ObscuredInt GridDiamondReward;
        public ObscuredInt GridDoubleDiamondReward;

        // Draw and shop prices
        public ObscuredInt SilverOncePrice;
        public ObscuredInt SilverTencePrice;
        public ObscuredInt GoldOncePrice;
        public ObscuredInt GoldTencePrice;
        public ObscuredInt GoldTenceLuckWeightDelta;
        public ObscuredInt DevelopFundPrice;
        public ObscuredInt PetOncePrice;
        public ObscuredInt PetTencePrice;
        public ObscuredInt PetActivityOncePrice;
        public ObscuredInt PetActivityTencePrice;
        public ObscuredInt PetWashNum;
        public ObscuredInt ChangeNamePrice;

        // Friends and chat
        public ObscuredInt SendFriendCoinNumOnce;
        public int FriendLimit;
        public int MinChatLevel;
        public bool IsRedPackPartOpen;
        public ObscuredInt RedPack_S_TotalDiamond;
        public ObscuredInt RedPack_S_TotalNum;
        public ObscuredInt RedPack_S_NeedVIPLevel;
        public ObscuredInt RedPack_M_TotalDiamond;
        public ObscuredInt RedPack_M_TotalNum;
        public ObscuredInt RedPack_M_NeedVIPLevel;
        public ObscuredInt RedPack_L_TotalDiamond;
        public ObscuredInt RedPack_L_TotalNum;
        public ObscuredInt RedPack_L_NeedVIPLevel;

        // Monsters per game mode
        public ObscuredInt GoldMonsterRatio;
        public ObscuredInt ExpMonsterRatio;
        /// <summary>Chance in percent (0-100) that a gold or exp monster appears.</summary>
        public int GoldExpMonsterBornRatio;
        public ObscuredFloat CoinMonsterHPScale;
        public ObscuredFloat ExpMonsterHPScale;
        public ObscuredFloat NormalCreepDMGScale;
        public ObscuredFloat NormalCreepHPScale;
        public ObscuredFloat NormalBossDMGScale;
        public ObscuredFloat NormalBossHPScale;
        public ObscuredFloat DungeonBossDMGScale;
        public ObscuredFloat DungeonBossHPScale;
        public ObscuredFloat SecretCreepDMGScale;
        public ObscuredFloat SecretCreepHPScale;
        public ObscuredFloat SecretBossDMGScale;
        public ObscuredFloat SecretBossHPScale;
        public ObscuredFloat GuildBossDMGScale;
        public ObscuredFloat GuildBossHPScale;
        public ObscuredFloat WorldBossDMGScale;
        public ObscuredFloat WorldBossHPScale;
        public ObscuredFloat PVPDefenceHPBonus;

        // Summoned units (talents)
        public ObscuredFloat GolemHPRatio;
        public ObscuredFloat GolemSeniorHPRatio;
        public ObscuredFloat BroodHPRatio;
        public ObscuredFloat BroodAtkRatio;
        public ObscuredFloat BroodSeniorHPRatio;
        public ObscuredFloat MurlocHPRatio;
        public ObscuredFloat MurlocAtkRatio;
        public ObscuredFloat MurlocSeniorHPRatio;

        // Totem
        public int TotemPetSlotUnlock1;
        public int TotemPetSlotUnlock2;
        public int TotemPetSlotUnlock3;
        /// <summary>Pet fight power at which a totem slot gives its full bonus.</summary>
        public ObscuredFloat FullBonusValue1;
        public ObscuredFloat FullBonusValue2;
        public ObscuredFloat FullBonusValue3;
    }
}
