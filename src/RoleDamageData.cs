using IxdeZo.Data;
using IxdeZo.Role;

/// <summary>One amount of damage dealt to a role: how much, by whom, and of which kind.</summary>
public class RoleDamageData
{
    public float DamageValue { get; set; }
    public RoleCpt DamageSource { get; set; }
    public DamageType DamageType { get; set; }
}
