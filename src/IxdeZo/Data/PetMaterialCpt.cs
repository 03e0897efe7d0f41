using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A pet model's colour: SetMaterial picks the material of the pet's colour type (the index
    /// into Materials). Drawing is the engine's part; the component keeps the choice.
    /// </summary>
    public class PetMaterialCpt : MonoBehaviour
    {
        public Material[] Materials = new Material[0];

        public int CurrentMaterialID { get; private set; }

        public Material CurrentMaterial
        {
            get
            {
                return CurrentMaterialID >= 0 && CurrentMaterialID < Materials.Length ? Materials[CurrentMaterialID] : null;
            }
        }

        public void SetMaterial(int id)
        {
            CurrentMaterialID = id;
        }
    }
}
