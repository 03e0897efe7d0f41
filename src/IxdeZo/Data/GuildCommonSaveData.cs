using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// The hero's guild save ("_GuildSaveData", server event saveGuildCommonData): the guild gold.
    /// </summary>
    public class GuildCommonSaveData
    {
        public ObscuredInt MyGuildGold;
    }
}
