using System.Collections.Generic;
using IxdeZo.Data;

/// <summary>
/// The hero table HeroManager reads: one row per class (HeroType name) with its primary-stat
/// growth per level.
/// </summary>
public partial class LocalData
{
    public List<HeroData> HeroDataList = new List<HeroData>();
}
