using System.Collections.Generic;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// A pet as the fight reads it: its id and the skills it brings (its own skills and its assist
    /// attributes).
    /// </summary>
    public interface IPetData
    {
        int PetID { get; }

        List<ISkillData> MySkillList { get; }
    }
}
