/*
 * Maps likability to a five-star chance that starts at 0.8 and is capped at 1.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;

public static class LikabilityHelper
{
    /// <summary>
    /// 根据好感度等级，获得一个5星武器的概率
    /// </summary>
    /// <param name="likability"></param>
    /// <returns></returns>
    public static float LikabilityToPro(int likability)
    {
        float basePro = 0.8f;
        float moreStarPro = 0.0004f * likability;
        // Likability 250 gives 0.8 * 1.1 = 0.88; the cap is reached around 625, where the factor
        // hits 1.25.
        basePro = basePro * (1 + moreStarPro);
        if (basePro >= 1)
            return 1f;
        else
            return basePro;
    }
}
