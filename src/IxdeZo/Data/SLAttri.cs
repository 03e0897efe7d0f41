namespace IxdeZo.Data
{
    /// <summary>
    /// The twelve combat stats (SLAttribute's fields).
    /// </summary>
    public enum SLAttri
    {
        HP,
        PhyAttack,
        MagAttack,
        Critical,
        Armour,
        MagicRes,
        Dodge,
        Hit,
        Tenacity,
        Arp,
        Mgp,
        AttackSpeed,
    }
}
