using IxdeZo.Role;

/// <summary>One amount of life given back to a role, and who gave it.</summary>
public class RoleHealData
{
    public float HealAmount { get; set; }
    public RoleCpt HealSource { get; set; }
}
