/*
 * Builds a popup that lays out eight badge buttons in a grid and reports which one the player
 * picks. OnInitialize creates the buttons under itemParent, binds each one to ChooseAnIcon, and
 * binds the close button to OnCloseBtnClick. itemParent and closeBtn are only set by LoadContent,
 * so LoadContent has to run before OnInitialize. Picking a badge casts a "Data" message carrying
 * the button's sprite name and then closes the window. The "Data" listener added during
 * initialization is removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;
using System.Collections;

public class ChooseGuildBadgePopup : MMUIBaseWindow
{
    //----Component---//

    public GameObject iconPrefeb;
    GameObject scrollView;
    GameObject itemParent;
    GameObject closeBtn;

    #region Variable
    List<GameObject> iconList = new List<GameObject>();

    #endregion

    #region Base Class Method
    public override void OnInitialize()
    {
        base.OnInitialize();

        //加载按钮List
        Register("Data");
        iconList.Clear();
        // The eight icons form two rows of four. Column i % 4 steps x by 121 from -190, and row i
        // / 4 steps y down by 147 from 79. For example, i = 5 is column 1, row 1, which places it
        // at (-69, -68).
        for (int i = 0; i < 8; i++)
        {
            GameObject theIcon = GameObject.Instantiate(iconPrefeb) as GameObject;
            // Scale is reset after reparenting so the icon keeps unit local scale under
            // itemParent.
            theIcon.transform.parent = itemParent.transform;
            theIcon.transform.localScale = new Vector3(1, 1, 1);
            theIcon.transform.localPosition = new Vector3(-190 + 121 * (i % 4), 79 - 147 * (i / 4), 0);
            // InitIcon expects IDs 1 to 8, so the zero-based loop index is shifted by one.
            theIcon.GetComponent<ChooseGuildIconButton>().InitIcon(i+1);
            iconList.Add(theIcon);
        }
        foreach (GameObject icon in iconList)
        {
            UIEventListener.Get(icon).onClick = ChooseAnIcon;
        }

        UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
    }

    public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
    {
        base.OnWindowOpen(hash, windowInfoData);
    }

    public override void LoadContent()
    {
        scrollView = MMUIHelper.FindDeepChild(gameObject, "Scroll View").gameObject;
        itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent").gameObject;
        closeBtn = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
    }
    #endregion

    #region Adding listener and event handle
    public void Register(string type)
    {
        MessageManager.Instance.AddListener(this.EventHandler, type);
    }

    public void Obsolete()
    {
    }

    public override void OnDestroy()
    {
        // Pairs with Register("Data") in OnInitialize, so the handler does not stay attached once
        // the window is destroyed.
        MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
        base.OnDestroy();
    }

    public void EventHandler(string key, Hashtable hash)
    {
        if (!gameObject.activeSelf) { return; }
        
    }
    #endregion

    #region Utilities

    void ChooseAnIcon(GameObject button)
    {
        // The chosen badge is identified only by the sprite name that InitIcon put on the button's
        // UISprite. It is sent on the "Data" channel together with the "ChooseAnGuildIcon" string.
        MessageManager.Instance.CastEvent("Data", 1, button.GetComponent<UISprite>().spriteName, "ChooseAnGuildIcon");
        MMUIManager.Instance.CloseWindow("ChooseGuildBadgePopup");
    }
    void OnCloseBtnClick(GameObject button)
    {
        MMUIManager.Instance.CloseWindow("ChooseGuildBadgePopup");
    }

    #endregion

}
