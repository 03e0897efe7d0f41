using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One row of the choose-jewel popup: a jewel of the bag with its count and a button that puts it
    /// into the socket; or, for the socket itself, the jewel it holds with a button that takes it out.
    /// </summary>
    public class ChangeJewelItem : MonoBehaviour
    {
        private GameObject empty;
        private GameObject equiped;
        private UISprite jewelIcon;
        private UISprite jewelFrame;
        private UILabel label_name;
        private UILabel label_des;
        private UILabel label_num;
        private GameObject btn_choose;
        private UILabel label_choose;

        private JewelBaseInfo thisJewel;
        private EquipPos thisPos;
        private int thisPosId;

        /// <summary>
        /// Loop-list payload that carries the jewel for one row.
        /// </summary>
        public class ChangeJewelItemData : LoopItemData
        {
            public JewelBaseInfo JewelData;

            public ChangeJewelItemData(JewelBaseInfo jewel)
            {
                JewelData = jewel;
            }
        }

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            if (empty != null)
            {
                return;
            }
            empty = MMUIHelper.FindDeepChild(gameObject, "empty").gameObject;
            equiped = MMUIHelper.FindDeepChild(gameObject, "equiped").gameObject;
            jewelIcon = MMUIHelper.FindDeepChild<UISprite>(equiped, "jewelIcon");
            jewelFrame = MMUIHelper.FindDeepChild<UISprite>(jewelIcon.gameObject, "frame");
            label_name = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_name");
            label_des = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_des");
            label_num = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_num");
            btn_choose = MMUIHelper.FindDeepChild(equiped, "btn_choose").gameObject;
            label_choose = MMUIHelper.FindDeepChild<UILabel>(btn_choose, "label_choose");
        }

        /// <summary>
        /// The socket posId of the piece worn at pos: its jewel with an unload button, or empty.
        /// </summary>
        public void SetGeniusInfo(EquipPos pos, int posId)
        {
            LoadContent();
            thisPos = pos;
            thisPosId = posId;
            Singleton<JewelManager>.Instance.EquipJewelDic[pos].TryGetValue(posId, out thisJewel);
            if (thisJewel == null)
            {
                empty.SetActive(true);
                equiped.SetActive(false);
                return;
            }
            empty.SetActive(false);
            equiped.SetActive(true);
            ShowJewel();
            label_num.text = string.Empty;
            label_choose.text = Localization.Get("unload");
            UIEventListener.Get(btn_choose).onClick = delegate (GameObject go)
            {
                Singleton<JewelManager>.Instance.UnEquipJewel(thisPos, thisPosId);
            };
        }

        /// <summary>
        /// A bag jewel offered for socket posId of the piece worn at pos.
        /// </summary>
        public void SetGeniusInfo(JewelBaseInfo jewel, EquipPos pos, int posId)
        {
            LoadContent();
            thisJewel = jewel;
            thisPos = pos;
            thisPosId = posId;
            empty.SetActive(false);
            equiped.SetActive(true);
            ShowJewel();
            label_num.text = "x" + Singleton<JewelManager>.Instance.JewelsBag[jewel.Id].ToString();
            JewelBaseInfo inSocket;
            Singleton<JewelManager>.Instance.EquipJewelDic[pos].TryGetValue(posId, out inSocket);
            label_choose.text = Localization.Get(inSocket == null ? "load" : "change");
            UIEventListener.Get(btn_choose).onClick = delegate (GameObject go)
            {
                if (Singleton<JewelManager>.Instance.EquipJewel(thisPos, thisJewel, thisPosId))
                {
                    MMUIManager.Instance.CloseWindow("ChooseJewelPopup");
                }
            };
        }

        private void ShowJewel()
        {
            jewelIcon.spriteName = JewelUIUtil.GetJewelSpriteName(thisJewel);
            jewelFrame.spriteName = JewelUIUtil.GetJewelFrameName(thisJewel);
            label_name.text = thisJewel.Name;
            label_des.text = thisJewel.ShowDescribe;
        }
    }
}
