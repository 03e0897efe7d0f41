using System.Collections.Generic;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// A pet as the fight reads it: its id, its skin (the material index) and the skills it brings
    /// (its own skills and its assist attributes).
    /// </summary>
    public interface IPetData
    {
        int PetID { get; }

        int MaterialID { get; }

        List<ISkillData> MySkillList { get; }
    }
}
