// The size class of a role's model; large models use the "_Large" variants of their fx.
namespace IxdeZo.Data
{
    public enum RoleModeSize
    {
        Small,
        Large,
    }
}
