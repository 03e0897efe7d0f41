/*
 * Shows one gem's icon, frame, name, description and bag count, with an action button whose
 * meaning depends on the "Type" entry of the open hash. For "Generate" the button opens the
 * JewelGeneratePopup window and shows the count. For any other type it hides the count and asks
 * JewelManager to unload every equipped gem with this gem's Id. The popup closes itself after
 * either action.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class JewelDetailPopup : MMUIBaseWindow
    {
        private GameObject btn_close = null;
        private UISprite jewelIcon;
        private UISprite frame;
        private UILabel label_des;
        private GameObject jewelNum;
        private UILabel label_num;
        private GameObject btn_jewel;
        private UILabel jewel_label;
        private UILabel jewelName;

        /// <summary>
        /// Keeps its value from the previous open when the hash has no "Type" entry, so a reopen
        /// without it reuses the old mode.
        /// </summary>
        private string thisPageType;
        private JewelBaseInfo thisJewelInfo;

        public override void LoadContent()
        {
            #region 组件初始化
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            jewelIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "jewelIcon");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            jewelNum = MMUIHelper.FindDeepChild(gameObject, "jewelNum").gameObject;
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            jewelName= MMUIHelper.FindDeepChild<UILabel>(gameObject, "jewelName");
            label_num = MMUIHelper.FindDeepChild<UILabel>(jewelNum, "label_num");
            btn_jewel = MMUIHelper.FindDeepChild(gameObject, "btn_jewel").gameObject;
            jewel_label = MMUIHelper.FindDeepChild<UILabel>(btn_jewel, "label_jewel");

            #endregion
        }

        public override void OnInitialize()
        {
            base.OnInitialize();            
            UIEventListener.Get(btn_close).onClick = ClosePage;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if(hash.Contains("Type"))
            {
                thisPageType= hash["Type"].ToString();
            }
            if(hash.Contains("JewelInfo"))
            {
                // The lines below read thisJewelInfo without a null check. This open or an earlier
                // one must have supplied a JewelBaseInfo under "JewelInfo".
                thisJewelInfo = hash["JewelInfo"] as JewelBaseInfo;              
            }
            jewelIcon.spriteName = JewelUIUtil.GetJewelSpriteName(thisJewelInfo);
            frame.spriteName = JewelUIUtil.GetJewelFrameName(thisJewelInfo);
            label_des.text = thisJewelInfo.ShowDescribe;
            jewelName.text = thisJewelInfo.Name;
            // JewelsBag is indexed by the gem's Id. The count is written even in the unload mode,
            // where its widget is hidden.
            label_num.text = Singleton<JewelManager>.Instance.JewelsBag[thisJewelInfo.Id].ToString();
            if (thisPageType == "Generate")
            {
                jewel_label.text = "宝石合成";
                jewelNum.SetActive(true);
                // Assigning onClick replaces the previous handler, so each open leaves exactly one
                // action bound, matching the current mode and gem.
                UIEventListener.Get(btn_jewel).onClick = (GameObject go) =>
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("JewelGeneratePopup");
                    ClosePage(btn_jewel);
                };
            }
            else
            {
                jewelNum.SetActive(false);
                jewel_label.text = "一键卸下";
                UIEventListener.Get(btn_jewel).onClick = (GameObject go) =>
                {
                    // The lambda reads thisJewelInfo at click time, so it acts on the gem of the
                    // latest open.
                    Singleton<JewelManager>.Instance.UnloadOneKindJewel(thisJewelInfo.Id);
                    ClosePage(btn_jewel);
                };
            }
        }        

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("JewelDetailPopup");
        }
    }
}
