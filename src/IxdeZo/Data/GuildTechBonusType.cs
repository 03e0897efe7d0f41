namespace IxdeZo.Data
{
    /// <summary>
    /// The two guild tech trees. Health is another name for HP (the tech window uses it), so
    /// ToString still gives "HP", the type learnGuildTech sends.
    /// </summary>
    public enum GuildTechBonusType
    {
        HP,
        Damage,
        Health = HP,
    }
}
