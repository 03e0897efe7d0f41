/*
 * Sets a badge button's sprite from a numeric ID and carries the same message-listener hooks as
 * the popup. ChooseGuildBadgePopup calls InitIcon with IDs 1 to 8 after instantiating each button.
 * InitIcon writes through the UISprite that Awake caches.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.Data;
public class ChooseGuildIconButton : MonoBehaviour {

    private UISprite thisicon;

    #region Adding listener and event handle
    public void Register(string type)
    {
        MessageManager.Instance.AddListener(this.EventHandler, type);
    }

    public void Obsolete()
    {
    }

    public void EventHandler(string key, Hashtable hash)
    {
        if (!gameObject.activeSelf) { return; }

    }
    #endregion
    void Awake()
    {
        // Cached once here, because InitIcon writes spriteName through this reference.
        thisicon = gameObject.GetComponent<UISprite>();
    }
    public void InitIcon(int ID)
    {
        // Each ID from 1 to 8 selects its own sprite name. Any other ID matches no case and leaves
        // the sprite unchanged.
        switch (ID)
        {
            case 1:
                {
                    thisicon.spriteName = "5.8_tb_1";

                }
                break;
            case 2:
                {
                    thisicon.spriteName = "5.8_tb_2";

                }
                break;
            case 3:
                {
                    thisicon.spriteName = "5.8_tb_3";

                }
                break;
            case 4:
                {
                    thisicon.spriteName = "5.8_tb_4";

                }
                break;
            case 5:
                {
                    thisicon.spriteName = "5.8_tb_5";

                }
                break;
            case 6:
                {
                    thisicon.spriteName = "5.8_tb_6";

                }
                break;
            case 7:
                {
                    thisicon.spriteName = "5.8_tb_7";

                }
                break;
            case 8:
                {
                    thisicon.spriteName = "5.8_tb_8";

                }
                break;
                  
        }
    }

}
