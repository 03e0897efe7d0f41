using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Switches a tab button between its selected and normal look, with the sprites the
    /// seven-day tabs use.
    /// </summary>
    public static class ButtonHelper
    {
        const string ActiveSprite = "4.6_button_2";
        const string DisActiveSprite = "4.6_button_1";

        public static void SetButtonActive(GameObject btn)
        {
            SetSprite(btn, ActiveSprite);
        }

        public static void SetButtonDisActive(GameObject btn)
        {
            SetSprite(btn, DisActiveSprite);
        }

        static void SetSprite(GameObject btn, string sprite)
        {
            btn.GetComponent<UISprite>().spriteName = sprite;
            btn.GetComponent<UIButton>().normalSprite = sprite;
        }
    }
}
