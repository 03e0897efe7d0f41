/*
 * Forwards OnSkill calls on its object to the assigned pet component.
 */
using IxdeZo.Role;
using UnityEngine;

public class PetSkillEventListener : MonoBehaviour 
{
    [SerializeField]
    PetCpt _petCpt;

    public void OnSkill()
    {
        _petCpt.OnSkill();
    }
}
