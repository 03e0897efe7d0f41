/*
 * Switches a button between two sprites: Awake caches the UISprite and UIButton on the same
 * GameObject, and SetActive writes the chosen sprite to both so the button's normal state matches
 * what is shown.
 */
using UnityEngine;

public class ToggleButtonhelper : MonoBehaviour {

    UISprite theSprite;
    UIButton theButton;

    void Awake()
    {
        this.theSprite = this.GetComponent<UISprite>();
        this.theButton = this.GetComponent<UIButton>();
    }

    public void SetActive(bool isActive)
    {
        if (isActive)
        {
            this.theSprite.spriteName = "4.1_button_2_1";
            this.theButton.normalSprite = "4.1_button_2_1";
        }
        else
        {
            this.theSprite.spriteName = "4.1_button_2_2";
            this.theButton.normalSprite = "4.1_button_2_2";
          
        }
    }
}
