namespace IxdeZo.Data
{
    /// <summary>
    /// A skill is cast (Active) or always on (Passive); the SkillType column of the skill tables.
    /// </summary>
    public enum SkillType
    {
        Active,
        Passive,
    }
}
