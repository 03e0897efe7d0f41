using System.Collections.Generic;
using IxdeZo.Data;

/// <summary>
/// The pet tables PetManager, PetDrawingManager and PetDropManager read. The PetUpData tables are
/// keyed by Id = (int)PetQualityType where the cost depends on quality (star-up, refine) and use
/// Id 0 otherwise (level-up exp, skill-up stones); CurLevel is the level or star reached and
/// NeedNum its cost (for refine: the total refine points at which that level is reached).
/// </summary>
public partial class LocalData
{
    public List<PetSkillData> PetSkillDataList = new List<PetSkillData>();
    public List<PetAssistAttriData> PetAssistAttriDataList = new List<PetAssistAttriData>();
    public List<PetSkillPowerData> PetSkillPowerList = new List<PetSkillPowerData>();
    public List<PetAttriPowerData> PetAttriPowerList = new List<PetAttriPowerData>();
    public List<PetUpData> PetLevelUpList = new List<PetUpData>();
    public List<PetUpData> PetStarUpList = new List<PetUpData>();
    public List<PetUpData> PetSkillUpList = new List<PetUpData>();
    public List<PetUpData> PetRefineList = new List<PetUpData>();
    public List<PetDrawingItemData> PetDrawingItemDataList = new List<PetDrawingItemData>();
    public List<PetDropData> PetDropDataList = new List<PetDropData>();
    /// <summary>Item ids of the pet feeds, each giving its UsedValue as pet exp.</summary>
    public List<int> PetFeedItemIds = new List<int>();
    /// <summary>Drop event of the egg the tutorial (guider 122) hands out.</summary>
    public int PetGuiderEggDropId;
}
