/*
 * Shows a hero's name, level and up to two badge icons. Awake caches the two labels and the two
 * icon objects once, and RefreshName repaints them on every call. Badges fill the icon slots in
 * order, so a reborn badge, when present, comes before a card-type badge.
 */
using System.Collections.Generic;
using FensaVel.UI;
using UnityEngine;

public class HeroNameUI : MonoBehaviour {
    protected UILabel label_name;
        protected UILabel label_level;
    GameObject icon1;
    GameObject icon2;

    /// <summary>
    /// Holds icon1 then icon2 in that order; RefreshName indexes this list by badge position, so it
    /// holds at most two badges.
    /// </summary>
    List<GameObject> icons = new List<GameObject>();

	private void Start(){
	}

    private void Update() {

    }

    void Awake()
    {
        LoadContent();
    }

    /// <summary>
    /// Virtual so a subclass can look up more children; an override must still call this, or the
    /// label and icon fields used by RefreshName stay unset.
    /// </summary>
    protected virtual void LoadContent(){
        label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");

        icon1 = MMUIHelper.FindDeepChild(gameObject, "icon1").gameObject;
        icon2 = MMUIHelper.FindDeepChild(gameObject, "icon2").gameObject;

        icons.Add(icon1);
        icons.Add(icon2);
    }

    public void RefreshName(string name, int rebornLevel, int cardType,int curLevel)
    {
        label_name.text = name;
        label_level.text = "Lv."+curLevel;

        // Hides both icons first so that badges from an earlier call don't linger when fewer
        // badges apply now.
        foreach (var go in icons)
        {
            go.SetActive(false);
        }

        // Builds the sprite names for the badges to show; a value of zero or less adds no entry.
        // Example: rebornLevel 3 and cardType 0 give the list "ding_8_3", so only icons[0] is
        // shown and icon2 stays hidden.
        List<string> tmp = new List<string>();
        if (rebornLevel > 0)
        {
            tmp.Add("ding_8_" + rebornLevel);
        }

        if (cardType > 0)
        {
            tmp.Add("ding_10_" + cardType);
        }
        for (int i = 0; i < tmp.Count ; i++)
        {
            icons[i].SetActive(true);
            icons[i].GetComponent<UISprite>().spriteName = tmp[i];
         
        }


    }
}
