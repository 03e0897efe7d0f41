using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// A skill button of the team fight window (TeamFightWindowUI only declares them).
    /// </summary>
    public class BtnSkillUI : MonoBehaviour
    {
    }
}
