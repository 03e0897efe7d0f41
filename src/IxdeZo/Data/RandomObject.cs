namespace IxdeZo.Data
{
    /// <summary>
    /// One entry of a weighted draw: its id and its relative weight.
    /// </summary>
    [System.Serializable]
    public class RandomObject
    {
        // Fields, so the config tables' rows (serialized like Unity's) fill them.
        public int Id;
        public int Weight;
    }
}
