namespace IxdeZo.Data
{
    /// <summary>
    /// The arena opponent: a copy of its class template filled from the server's hero snapshot
    /// (RefreshPVPData). It is the same snapshot hero as an invasion opponent, so it is an
    /// InvadeHeroInfo.
    /// </summary>
    public class PvpHeroInfo : InvadeHeroInfo
    {
        public PvpHeroInfo(HeroInfo baseHero) : base(baseHero)
        {
        }
    }
}
