namespace IxdeZo.Data
{
    /// <summary>
    /// Outcome of an adventure board fight, rolled before the fight animation plays.
    /// OpLoseRate is the speed at which the opponent's bar drains in AdvFightModel (the player's
    /// drains at 1), so it is above 1 when the player wins and below 1 when the player loses.
    /// </summary>
    public class FightResult
    {
        public bool IsWin { get; private set; }
        public int OpFightPower { get; private set; }
        public float OpLoseRate { get; private set; }

        public FightResult(bool isWin, int opFightPower, float opLoseRate)
        {
            IsWin = isWin;
            OpFightPower = opFightPower;
            OpLoseRate = opLoseRate;
        }
    }
}
