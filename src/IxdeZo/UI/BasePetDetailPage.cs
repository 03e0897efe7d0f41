using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// A detail page of the pet cultivate window (level, wash, refine): shown for the tab whose
    /// type is thePageType, it draws ThisPetInfo.
    /// </summary>
    public abstract class BasePetDetailPage : MonoBehaviour
    {
        public PageType thePageType;

        protected PetInfo ThisPetInfo { get; private set; }

        protected virtual void Awake()
        {
            LoadContent();
        }

        /// <summary>Looks up the page's widgets; runs once, from Awake.</summary>
        public virtual void LoadContent()
        {
        }

        public abstract void RefreshUI();

        public virtual void SetPet(PetInfo pet)
        {
            ThisPetInfo = pet;
            RefreshUI();
        }
    }
}
