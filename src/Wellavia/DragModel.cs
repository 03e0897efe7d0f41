using UnityEngine;

namespace Wellavia
{
    /// <summary>
    /// The backdrop of a model shown in a window: dragging on it turns DragedModel about the up
    /// axis, DegreesPerPixel degrees for each pixel of horizontal drag.
    /// </summary>
    public class DragModel : MonoBehaviour
    {
        public float DegreesPerPixel = 0.5f;

        public GameObject DragedModel { get; set; }

        /// <summary>NGUI's drag message on the backdrop.</summary>
        private void OnDrag(Vector2 delta)
        {
            if (DragedModel == null)
            {
                return;
            }
            DragedModel.transform.rotation = Quaternion.Euler(0f, -delta.x * DegreesPerPixel, 0f) * DragedModel.transform.rotation;
        }
    }
}
