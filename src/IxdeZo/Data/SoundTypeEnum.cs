// The sounds a role plays (SoundCpt).
namespace IxdeZo.Data
{
    public enum SoundTypeEnum
    {
        Attack_1,
        Attack_2,
        Critical,
        Die,
        Foot,
        Hawl,
    }
}
