namespace IxdeZo.Data
{
    /// <summary>
    /// Skills the skill test menu can cast.
    /// </summary>
    public enum TestSkillName
    {
        XuanFengZhuan,
        JianYu,
        ChengJieZhiGuang,
        YunShiShu,
    }
}
