namespace IxdeZo.Data
{
    /// <summary>
    /// One open guild request for talent fragments, as the guild gift data lists it: who asks, for
    /// which talent, how many have come of how many, and how many gifts this player may still send.
    /// </summary>
    public class GeniusGiftRequestData
    {
        public int RequestID { get; set; }
        public int GeniusID { get; set; }
        public int CurNumber { get; set; }
        public int TotalNeedNumber { get; set; }
        public string MemberName { get; set; }
        public string MemberUUID { get; set; }
        public int MyGiftTimeRemain { get; set; }
    }
}
