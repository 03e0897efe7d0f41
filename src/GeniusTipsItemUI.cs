/*
 * Shows one way of obtaining a genius, with a button that navigates to it. SetThisGeniusSource
 * stores the genius and its source type and writes the tip text. JumpTo later switches on that
 * stored type to open one of three places: the privilege popup, the store on its genius page, or
 * the big map focused on the stage where the genius first occurs. After the jump it closes the pet
 * detail popup and the pet window.
 */
using UnityEngine;


public class GeniusTipsItemUI : MonoBehaviour {

    #region Component
    private UILabel label_tips;
    private GameObject btn_go;
    #endregion

    #region Runtime Variable
    IxdeZo.Data.GeniusSourceType TheGeniusSource;

    IxdeZo.Data.GeniusInfo TheGenius;
    #endregion

	// Use this for initialization
	void Awake () {
        LoadContent();
        // LoadContent has to run first because the click handler is bound to btn_go, which it
        // finds.
        UIEventListener.Get(btn_go).onClick = JumpTo;
	}

    private void LoadContent()
    {
        label_tips = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_tips");
        btn_go = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
    }

	// Update is called once per frame
	void Update () {
	
	}

    void Start()
    {

    }

    public void SetThisGeniusSource(IxdeZo.Data.GeniusInfo genius, IxdeZo.Data.GeniusSourceType type)
    {
        TheGeniusSource = type;
        TheGenius = genius;
        switch (type)
        {
            case IxdeZo.Data.GeniusSourceType.PrivilegeGift:
                {
                    label_tips.text = "特权——礼包赠送";
                }
                break;
            case IxdeZo.Data.GeniusSourceType.Store:
                {
                    label_tips.text = "商城——符文抽取";
                }
                break;
            case IxdeZo.Data.GeniusSourceType.Stage:
                {

                    // For stage sources, the text appends the name of the stage whose ID equals
                    // genius.FirstOccurStage.
                    label_tips.text = "关卡——" + IxdeZo.Data.StageManager.Instance.StageInfoList.Find(t => t.ID == genius.FirstOccurStage).Name;
                }
                break;
        }
    }

    private void JumpTo(GameObject btn)
    {
        // Reads the values stored by SetThisGeniusSource, so that call has to come before a click.
        switch (TheGeniusSource)
        {
            case IxdeZo.Data.GeniusSourceType.PrivilegeGift:
                {
                    FensaVel.UI.MMUIManager.Instance.OpenWindow("PrivilegePopup");
                }
                break;
            case IxdeZo.Data.GeniusSourceType.Store:
                {
                    FensaVel.UI.MMUIManager.Instance.OpenWindow("StoreWindow", FensaVel.UI.MMUIHelper.Hash("Page", "Genius"));
                }
                break;
            case IxdeZo.Data.GeniusSourceType.Stage:
                {
                    // A stage past the hero's highest reached stage is refused with a short
                    // message. The early return also leaves the pet windows open. For example,
                    // CurMaxStage 40 with FirstOccurStage 45 stops here.
                    if ((int)IxdeZo.User.Me.CurHero.CurMaxStage < TheGenius.FirstOccurStage)
                    {
                        MessageHelper.ShowShortMessage("关卡尚未开启！");
                        return;
                    }
                    // The map opens with FocusID set to the genius's first stage and Rush set to
                    // 1.
                    FensaVel.UI.MMUIManager.Instance.OpenWindow("BigMapWindow", FensaVel.UI.MMUIHelper.Hash("FocusID", TheGenius.FirstOccurStage, "Rush", 1));
                }
                break;
        }
        // Reached for every source type except a refused stage, including a TheGeniusSource that
        // matches no case.
        FensaVel.UI.MMUIManager.Instance.CloseWindow("PetDetailPopup");
        FensaVel.UI.MMUIManager.Instance.CloseWindow("PetWindow");
    }
}
