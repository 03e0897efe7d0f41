namespace IxdeZo.Data
{
    /// <summary>
    /// Whether the prize with id PriceId (1-based) has been taken; saved in lists by the guild and
    /// world boss reward records.
    /// </summary>
    public class RewardSaveData
    {
        public int PriceId { get; set; }

        public bool IsGet { get; set; }

        public RewardSaveData()
        {
        }
    }
}
