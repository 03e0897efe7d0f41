using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The mailbox: a row (MailColumnUI) per mail of MailBoxManager, a button that takes every
    /// normal mail at once, and a note when the box is empty. Rows open OpenMailPopup.
    /// </summary>
    public class MailBoxPopupUI : MMUIBaseWindow
    {
        [SerializeField]
        public GameObject MailColumnPrefab;

        private GameObject btn_close;
        private GameObject btn_receiveAll;
        private Transform itemParent;
        private UILabel label_empty;
        private UILabel label_count;

        List<GameObject> columnList = new List<GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // A change while the box is hidden is shown on the next open.
            if (gameObject.activeSelf && (key == "RecieveAMail" || key == "ZeroMail"))
            {
                RefreshUI();
            }
        }

        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_receiveAll = MMUIHelper.FindDeepChild(gameObject, "btn_receiveAll").gameObject;
            itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent");
            label_empty = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_empty");
            label_count = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_count");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_receiveAll).onClick = ReceiveAll;
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
            // The login list may be old (a newMail push only marks the box): ask for the current one.
            Singleton<MailBoxManager>.Instance.AskForServerData();
        }

        public void RefreshUI()
        {
            List<MailData> mails = Singleton<MailBoxManager>.Instance.CurrentMailDataList;
            for (int i = 0; i < columnList.Count; i++)
            {
                // hidden at once: Destroy takes effect at the end of the frame
                columnList[i].SetActive(false);
                Destroy(columnList[i]);
            }
            columnList.Clear();
            for (int i = 0; i < mails.Count; i++)
            {
                GameObject column = Instantiate(MailColumnPrefab) as GameObject;
                column.name = "mail_" + i;
                column.transform.parent = itemParent;
                column.transform.localScale = Vector3.one;
                column.transform.localPosition = new Vector3(0f, -150f * i, 0f);
                column.GetComponent<MailColumnUI>().InitializeMailColumn(mails[i]);
                columnList.Add(column);
            }
            label_empty.gameObject.SetActive(mails.Count == 0);
            label_count.text = mails.FindAll(m => !m.IsReceived).Count + "/" + mails.Count;
            btn_receiveAll.SetActive(mails.Exists(m => !m.IsReceived));
        }

        private void ReceiveAll(GameObject btn)
        {
            Singleton<MailBoxManager>.Instance.TryReceiveAllMails();
        }

        private void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("MailBoxPopup");
        }
    }
}
