// The role animations AnimationCpt plays.
namespace IxdeZo.Data
{
    public enum AnimationTypeEnum
    {
        Atk,
        Cast,
        Crit,
        Dead,
        Howl,
        Run,
        Stuned,
    }
}
