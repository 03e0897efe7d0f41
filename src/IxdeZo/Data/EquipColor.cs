namespace IxdeZo.Data
{
    /// <summary>
    /// Equipment quality colour; the numbers match the drop tables' colour ids (1 white ... 5 gold)
    /// and the frame sprites "kuang_1" ... "kuang_5".
    /// </summary>
    public enum EquipColor
    {
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Gold = 5,
    }
}
