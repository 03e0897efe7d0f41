/*
 * One row in a list of ways to obtain a pet. SetThisPetSource stores the source type and writes
 * its fixed label, and the go button opens the matching window. Awake finds the children and wires
 * the button, so SetThisPetSource must come after Awake.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

public class PetTipsItemUI : MonoBehaviour
{
    private UILabel label_tips;
    private GameObject btn_go;

    private PetSourceType thePetSource;

    void Awake()
    {
        LoadContent();
        UIEventListener.Get(btn_go).onClick = JumpTo;
    }

    private void LoadContent()
    {
        label_tips = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_tips");
        btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
    }

	void Start ()
	{
	    
	}
	
	void Update ()
	{
	    
	}

    public void SetThisPetSource(PetSourceType type)
    {
        thePetSource = type;
        // Source types other than the four handled here leave the label text unchanged.
        switch (thePetSource)
        {
            case PetSourceType.Gift:
                label_tips.text = "特权——礼包赠送";
                break;
            case PetSourceType.PetDrawing:
                label_tips.text = "商城——侍宠抽取";
                break;
            case PetSourceType.Secret:
                label_tips.text = "组队秘境——闯关赠送";
                break;
            case PetSourceType.PetStore:
                label_tips.text = "商城——侍宠购买";
                break;
        }
    }

    private void JumpTo(GameObject btn)
    {
        // Gift opens nothing, but the window closes below still run for every source.
        switch (thePetSource)
        {
            case PetSourceType.Gift:
                break;
            case PetSourceType.PetDrawing:
                Singleton<MMUIManager>.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash("Page", "Pet"));
                break;
            case PetSourceType.Secret:
                JumpHelper.JumpTo("TeamWindow");
                break;
            case PetSourceType.PetStore:
                Singleton<MMUIManager>.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash("Page", "Pet"));
                break;
        }
        // Both PetDetailPopup and PetWindow are closed after any jump, including one that opened
        // no window.
        Singleton<MMUIManager>.Instance.CloseWindow("PetDetailPopup");
        Singleton<MMUIManager>.Instance.CloseWindow("PetWindow");
    }
}
