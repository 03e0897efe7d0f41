/*
 * Shows the child "Tip" object only while this widget is held down and hides it on release.
 * SetTips writes the text of the child label "label_content". Both children are found by name in
 * Awake.
 */
using UnityEngine;
using FensaVel.UI;

public class ButtonTips : MonoBehaviour {
    #region 组件变量
    private GameObject Tip;
    private UILabel tips;
    #endregion
    void Awake()
    {
        LoadContent();
    }

    private void LoadContent( )
    {
        Tip = MMUIHelper.FindDeepChild(gameObject, "Tip").gameObject;
        tips = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
    }

    public void SetTips(string tip)
    {
        tips.text = tip;
    }

    /// <summary>
    /// NGUI sends OnPress with true when the press starts and false when it is released.
    /// </summary>
    private void OnPress(bool isPress)
    {
        if (isPress)
        {
            Tip.SetActive(true);
        }
        else
        {
            Tip.SetActive(false);
        }
    }
}
