namespace IxdeZo.Data
{
    /// <summary>
    /// Kind of a pet assist attribute. PetAssistAttriInfo casts its AttriID to this type, so the
    /// values are the ids of the assist attribute table, starting at 1.
    /// </summary>
    public enum PetAttriType
    {
        ExtraMaxHP = 1,
        ExtraAtkDamage = 2,
        ExtraArmor = 3,
        ExtraMagicRes = 4,
        ExtraCritChance = 5,
        ExtraCritDamage = 6,
        ExtraDodge = 7,
        ExtraHit = 8,
        ExtraTenacity = 9,
        ExtraSkillDamage = 10,
        LessAtkHurt = 11,
        LessSkillHurt = 12
    }
}
