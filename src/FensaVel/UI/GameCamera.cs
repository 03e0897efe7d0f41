using UnityEngine;

namespace FensaVel.UI
{
    /// <summary>The UI camera ("UICamera"): tells the size in pixels of the screen it draws to.</summary>
    public class GameCamera : MonoBehaviour
    {
        public static Vector2 GetScreenPixelDimensions()
        {
            return new Vector2(Screen.width, Screen.height);
        }
    }
}
