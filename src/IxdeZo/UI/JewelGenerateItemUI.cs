/*
 * Displays one gem slot: a null gem shows the empty placeholder, otherwise the gem sprite and its
 * frame. Child references are found in Awake, so SetThisJewel must not run before the component
 * has awoken.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class JewelGenerateItemUI : MonoBehaviour
    {
        private GameObject jewel;
        private UISprite frame;
        private GameObject emptyJewel;
        private JewelBaseInfo thisJewelInfo;

        private void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            jewel = MMUIHelper.FindDeepChild(gameObject, "jewel").gameObject;
            frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
            // The empty placeholder is looked up by the child name "emptyGenius".
            emptyJewel = MMUIHelper.FindDeepChild(gameObject, "emptyGenius").gameObject;
        }
        public void SetThisJewel(JewelBaseInfo jewel1)
        {
            thisJewelInfo = jewel1;
            RefreshUI();
        }
        public void RefreshUI()
        {
            // frame keeps its last sprite when the slot becomes empty. Only the gem and
            // placeholder objects are toggled.
            if (thisJewelInfo == null)
            {
                jewel.gameObject.SetActive(false);
                emptyJewel.gameObject.SetActive(true);
            }
            else
            {
                jewel.gameObject.SetActive(true);
                jewel.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(thisJewelInfo);
                frame.spriteName = JewelUIUtil.GetJewelFrameName(thisJewelInfo);                
                emptyJewel.gameObject.SetActive(false);
            }            
        }

    }
}
