using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A role model's materials: which of its Materials it shows (SetMaterial), and a short
    /// flash when it is hit (HitedFx, HitFlashTime seconds). Drawing is the engine's part; the
    /// component keeps the state.
    /// </summary>
    public class MaterialCpt : MonoBehaviour
    {
        public Material[] Materials = new Material[0];
        public float HitFlashTime = 0.1f;

        public int CurrentMaterialID { get; private set; }
        public bool IsFlashing
        {
            get { return flashTimer > 0f; }
        }

        private float flashTimer;

        public void SetMaterial(int id)
        {
            CurrentMaterialID = id;
        }

        public void HitedFx()
        {
            flashTimer = HitFlashTime;
        }

        private void Update()
        {
            if (flashTimer > 0f)
            {
                flashTimer -= Time.deltaTime;
            }
        }
    }
}
