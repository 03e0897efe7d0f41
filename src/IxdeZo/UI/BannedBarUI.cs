/*
 * One row in the blacklist: it caches its child widgets on Awake and shows a banned hero's name
 * and class head icon in InitializeUI. Its delete button removes that hero by UUID from
 * ChatRoomDataManager's blacklist, then casts "RefreshBlackListPopup" on the "Data" channel so
 * BlackListPopupUI rebuilds every row.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class BannedBarUI : MonoBehaviour
    {
        private UISprite headicon;
        private UILabel nameLabel;
        private UILabel lvLabel;
        private GameObject deleteButton;
        private BannedUserInfo thisinfo;


        void Awake()
        {
            LoadContent();
        }

        public void LoadContent()
        {
            headicon = MMUIHelper.FindDeepChild(gameObject, "headIcon").gameObject.GetComponent<UISprite>();
            nameLabel = MMUIHelper.FindDeepChild(gameObject, "nameLabel").gameObject.GetComponent<UILabel>();
            deleteButton = MMUIHelper.FindDeepChild(gameObject, "deleteButton").gameObject;
            UIEventListener.Get(deleteButton).onClick = OnDeleteButtonClick;
        }

        /// <summary>
        /// Must run after LoadContent (called from Awake) because it writes the cached widgets; any
        /// hero type other than the four listed keeps the icon's previous sprite name.
        /// </summary>
        public void InitializeUI(BannedUserInfo info)
        {
            thisinfo = info;
            nameLabel.text = info.HeroName;
            switch (info.HeroType)
            {
                case "Knight":
                    headicon.spriteName = "ding_2_1";
                    break;
                case "Warrior":
                    headicon.spriteName = "ding_2_2";
                    break;
                case "Archer":
                    headicon.spriteName = "ding_2_3";
                    break;
                case "Mage":
                    headicon.spriteName = "ding_2_4";
                    break;
            }
            
        }

        /// <summary>
        /// The row does not remove itself; the refresh event makes the popup destroy and rebuild
        /// all rows.
        /// </summary>
        private void OnDeleteButtonClick(GameObject thisob)
        {
            ChatRoomDataManager.Instance.DeleteFromBlackList(thisinfo.HeroUUID);
            MessageManager.Instance.CastEvent("Data", 0, 0, "RefreshBlackListPopup");
        }
    }
}
