/*
 * Holds a dice throw's outcome. ThrowResult records the rolled number and target grid, plus an
 * optional reward and special flag set after construction. BaseThrowResult keeps only the number.
 */
namespace IxdeZo.Data
{
    public class ThrowResult
    {
        public int DiceNum;

        public int GridId;

        public AdvGridType GridType;

        public CommonRewardData CachedReward;

        public bool IsSpecial;

        public ThrowResult(int diceNum, AdvGridType gridType, int gridId)
        {
            DiceNum = diceNum;
            GridType = gridType;
            GridId = gridId;
        }
    }
    
    public class BaseThrowResult
    {
        public int DiceNum;

        public BaseThrowResult(int result)
        {
            DiceNum = result;
        }
    }
}
