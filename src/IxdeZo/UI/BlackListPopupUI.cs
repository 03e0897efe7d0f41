/*
 * Window that lists blacklisted heroes: RefreshUI clears the scroll's "itemParent" and spawns one
 * BannedBarUI row per ChatRoomDataManager.Instance.MyBlackList entry, with a count shown against
 * 100. It rebuilds on open and whenever a "RefreshBlackListPopup" key arrives on the "Data"
 * channel, which a row's delete button casts; the listener is added in OnInitialize and removed in
 * OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class BlackListPopupUI : MMUIBaseWindow
    {
        [SerializeField]
        public GameObject BannedBarPrefeb;

        private GameObject closebtn;
        public UIScrollView Scroll;
        private UILabel countLabel;
        List<GameObject> bannerBarList = new List<GameObject>();

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(closebtn).onClick = OnCloseBtnClick;
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (Scroll.gameObject.activeSelf)
            {
                RefreshUI();
            }
            
        }

        public override void LoadContent()
        {
            closebtn = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            Scroll = MMUIHelper.FindDeepChild(gameObject, "banedScroll").gameObject.GetComponent<UIScrollView>();
            countLabel = MMUIHelper.FindDeepChild(gameObject, "countLabel").gameObject.GetComponent<UILabel>();
        }

        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Events that arrive while the window object is inactive are dropped; the rebuild in
        /// OnWindowOpen catches up the next time it opens.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf)
            {
                if (key == "RefreshBlackListPopup")
                {
                    RefreshUI();
                }
            }
        }

        public void RefreshUI()
        {
            // Old rows are destroyed and the list cleared first, so a rebuild after a deletion
            // leaves no stale or duplicate rows.
            MMUIHelper.DestroyAllChildren(Scroll.transform.FindChild("itemParent"));
            bannerBarList.Clear();
            for (int i = 0; i < ChatRoomDataManager.Instance.MyBlackList.Count; i++)
            {
                var obj = UnityEngine.Object.Instantiate(BannedBarPrefeb) as GameObject;
                obj.transform.parent = Scroll.transform.FindChild("itemParent");
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                // Rows stack downward 130 units apart from the parent's origin: the third entry (i
                // = 2) sits at y = -260.
                obj.transform.localPosition = new Vector3(0f, 0f - (130 * i),0f);
                obj.GetComponent<BannedBarUI>().InitializeUI(ChatRoomDataManager.Instance.MyBlackList[i]);
                bannerBarList.Add(obj);
            }
            // For example, 7 entries show "7/100".
            countLabel.text = ChatRoomDataManager.Instance.MyBlackList.Count.ToString() + "/100";
        }

        private void OnCloseBtnClick(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("BlackListPopup");
        }

    }
}
