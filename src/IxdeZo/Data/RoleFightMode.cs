// How a role fights.
namespace IxdeZo.Data
{
    public enum RoleFightMode
    {
        Melee,
    }
}
