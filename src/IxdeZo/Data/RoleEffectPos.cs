// Where a role effect is attached: at the role's base or above its head.
namespace IxdeZo.Data
{
    public enum RoleEffectPos
    {
        Base,
        Head,
    }
}
