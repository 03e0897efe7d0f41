// Whether a hit is reduced by armour (physical) or by magic resistance.
namespace IxdeZo.Data
{
    public enum DamageType
    {
        MagicDamage,
        PhysicalDamage,
    }
}
