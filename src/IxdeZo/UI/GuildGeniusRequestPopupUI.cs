/*
 * Popup that lists the current hero's genius entries whose unlock type is not Unlimited as a grid
 * of cloned item prefabs, lets the player pick one, and sends a gift request for it. LoadContent
 * finds the child objects, OnInitialize subscribes to the "Data" message channel and wires the
 * buttons, and each OnWindowOpen clears the selection and rebuilds the grid. The
 * "chooseOneRequestGenius" message sets chosenID and fades every other item, and the accept button
 * sends chosenID with the request count read from GeniusManager.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace IxdeZo.UI
{
    public class GuildGeniusRequestPopupUI : MMUIBaseWindow
    {
        public GameObject geniusItem;
        private UIScrollView bigScroll;
        private GameObject itemParent;
        private GameObject btn_accept;
        private GameObject btn_close;
        private GameObject emptyInfo;
        /// <summary>
        /// Zero means nothing is chosen; the accept button does nothing while it stays 0.
        /// </summary>
        public int chosenID = 0;

        /// <summary>
        /// Tracks the spawned item instances so the next rebuild can destroy them and a selection
        /// message can fade them.
        /// </summary>
        private List<GameObject> geniusItemList = new List<GameObject>();
        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            // The button fields are filled by LoadContent, so it has to have run before this for
            // the handlers to land on the real buttons.
            UIEventListener.Get(btn_accept).onClick = OnAcceptButtonClick;
            UIEventListener.Get(btn_close).onClick = OnCloseButtonClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            chosenID = 0;
            RefreshUI();
        }

        public override void LoadContent()
        {
            btn_accept = MMUIHelper.FindDeepChild(gameObject, "acceptBtn").gameObject;
            itemParent = MMUIHelper.FindDeepChild(gameObject, "ItemParent").gameObject;
            btn_close = MMUIHelper.FindDeepChild(gameObject, "CloseButton").gameObject;
            emptyInfo = MMUIHelper.FindDeepChild(gameObject, "emptyInfo").gameObject;

        }
        public void Register(string type)
        {
            // OnDestroy removes the listener only from "Data", so any other channel passed here
            // would stay subscribed.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages arriving while the window is hidden are dropped; OnWindowOpen rebuilds the
            // grid anyway.
            if (!this.gameObject.activeSelf)
            {
                return;
            }

            if (key == "refreshGeniusRequestPopup")
            {
                RefreshUI();

            }

            if (key == "chooseOneRequest")
            {
            }

            if (key == "chooseOneRequestGenius")
            {
                // The new selection arrives as text under "newValue"; Int32.Parse throws if it is
                // not an integer.
                chosenID = System.Int32.Parse(hash["newValue"].ToString());
                foreach (GameObject geniusItem in geniusItemList)
                {
                    // Only items whose genius ID differs from the selection call BGFade; the
                    // chosen item is left as it is.
                    if (geniusItem.GetComponent<OptionalRequestGeniusItemUI>().curGeniusID != chosenID)
                    {
                        geniusItem.GetComponent<OptionalRequestGeniusItemUI>().BGFade();
                    }
                }
            }
        }

        private void OnAcceptButtonClick(GameObject btn)
        {
            // With no items the window is closed, but there is no return here, so the chosenID
            // check below still runs.
            if (geniusItemList.Count == 0)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("GuildGeniusRequestPopup");
            }
            if (chosenID == 0)
            {
                return;
            }
            Singleton<GuildDataManager>.Instance.SendGeniusRequest(chosenID, (int)(GeniusManager.Instance.GetGeniusInfoById(chosenID).RequestNum));
        }

        private void OnCloseButtonClick(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("GuildGeniusRequestPopup");
        }



        public void RefreshUI()
        {
            // Outside a guild nothing is rebuilt, so items from an earlier refresh stay on screen.
            if (!GuildDataManager.Instance.MyCurrentGuildStatus.IsInGuild)
            {
                return;
            }
            RefreshScroll();
        }




        public void RefreshScroll()
        {
            // Instances from the previous refresh are destroyed before the tracking list is
            // cleared.
            foreach (GameObject oldItem in geniusItemList)
            {
                GameObject.Destroy(oldItem);
            }
            geniusItemList.Clear();
            List<GeniusInfo> geniusInfoList = new List<GeniusInfo>();
            foreach (GeniusInfo info in User.Me.CurHero.GeniusList)
            {
                // Entries whose unlock type is Unlimited are left out of the grid.
                if (info.unlockNextLevelHonour != GeniusUnlockType.Unlimited)
                {
                    geniusInfoList.Add(info);
                }
            }

            for (int i = 0; i < geniusInfoList.Count; i++)
            {
                GameObject geniIns = GameObject.Instantiate(geniusItem) as GameObject;
                geniIns.transform.parent = itemParent.transform;
                geniIns.transform.localScale = new Vector3(1, 1, 1);
                // Items sit in rows of four spaced 145 units apart; for i = 5 the column is 1 and
                // the row is 1, giving x = -212 + 145 = -67 and y = 305 - 145 = 160.
                geniIns.transform.localPosition = new Vector3(-212 + 145 * (i % 4), 305f - 145 * (i / 4), 0f);
                geniIns.GetComponent<OptionalRequestGeniusItemUI>().InitItem(geniusInfoList[i].Id);
                geniusItemList.Add(geniIns);
            }
            // The empty-state notice shows only when no entry passed the filter.
            if (geniusItemList.Count == 0)
            {
                emptyInfo.SetActive(true);
            }
            else
            {
                emptyInfo.SetActive(false);
            }
        }
    }
}
