using System.Collections.Generic;
using IxdeZo.Data;

/// <summary>
/// The item, equipment, refine and fashion tables ItemManager, EquipManager, EquipRefineManager
/// and FashionManager read. EquipDataList holds the pieces of every class (MatchedType); the
/// colour tables are keyed by QualityLevel (ColorAttriDataList, EquipDisplayLevelList) or colour
/// name (ColorRelateDataList); RefineDataList has one row per class, position and refine level.
/// </summary>
public partial class LocalData
{
    public List<ItemData> ItemDataList = new List<ItemData>();
    public List<ChooseRewardData> ChooseRewardDataList = new List<ChooseRewardData>();
    public List<EquipData> EquipDataList = new List<EquipData>();
    public List<ColorAttriData> ColorAttriDataList = new List<ColorAttriData>();
    public List<ColorRelateData> ColorRelateDataList = new List<ColorRelateData>();
    public List<EquipDisplayLevel> EquipDisplayLevelList = new List<EquipDisplayLevel>();
    public List<MakeEquipData> MakeEquipDataList = new List<MakeEquipData>();
    public List<RefineData> RefineDataList = new List<RefineData>();
    public List<FashionData> FashionDataList = new List<FashionData>();
}
