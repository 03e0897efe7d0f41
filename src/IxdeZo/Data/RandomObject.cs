namespace IxdeZo.Data
{
    /// <summary>
    /// One entry of a weighted draw: its id and its relative weight.
    /// </summary>
    public class RandomObject
    {
        public int Id { get; set; }
        public int Weight { get; set; }
    }
}
