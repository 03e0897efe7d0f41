namespace IxdeZo.Data
{
    /// <summary>
    /// The four hero classes; the names match the HeroType column of the config tables and the server's hero records; the numbers follow the art (Hero_1/h1 = Knight ... Hero_4/h4 = Mage).
    /// </summary>
    public enum HeroType
    {
        Knight = 1,
        Warrior = 2,
        Archer = 3,
        Mage = 4,
    }
}
