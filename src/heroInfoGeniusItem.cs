/*
 * Fills one genius entry: its own sprite shows the icon, a descendant named frame shows the frame,
 * and a label shows the name and level.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class heroInfoGeniusItem : MonoBehaviour {
    // Use this for initialization
    void Start() {
	
    }
	
    // Update is called once per frame
    void Update() {
	
    }

    public void RefreshUI(GeniusInfo genius)
    {

        GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(genius);

        var frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");

        frame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(genius);

        var nameLabel = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        // Shows the name, a line break, then the level followed by the localized lv text; the
        // children are found by name on every call.
        nameLabel.text = MMUIHelper.BuildString(genius.Name,"\r\n",genius.CurrentLevel,Localization.Get("lv"));
    }
}
