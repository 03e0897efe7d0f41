namespace IxdeZo.Data
{
    /// <summary>
    /// The six fashion slots, numbered from 1 (the dress store and guild boss strings count them 1..6).
    /// </summary>
    public enum FashionPos
    {
        Helmet = 1,
        Mask = 2,
        Bracer = 3,
        Weapon = 4,
        Belt = 5,
        Wing = 6,
    }
}
