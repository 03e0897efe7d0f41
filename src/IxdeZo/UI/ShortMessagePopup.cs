/*
 * Shows a short stacked message. Each string in "MessageList" becomes a label under the background
 * sprite, and the background is sized and raised to fit the count. Update closes the window about
 * one second after it opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class ShortMessagePopup : MMUIBaseWindow
    {
        /// <summary>
        /// For three lines, the labels sit at y -38, -82 and -126, and the background is 160 high
        /// at y 100.
        /// </summary>
        Vector3 labelStartPos = new Vector3(0, -38f, 0);
        float labelPosDeltaY = -44f;
        float bgDeltaY = 20f; 
        float bgStartY = 60f;
        int bgStartHeight = 80;
        int bgDeltaHeight = 40;

        UISprite bgSprite;
        [SerializeField]
        GameObject textLabelPrefab;
        
        float leftTime;
        bool isCoroutine;
        bool isPowerChange;

        public override void LoadContent()
        {
            base.LoadContent();
            bgSprite = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bg");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void Update()
        {
            if (isCoroutine)
            {
                leftTime -= Time.deltaTime;
                if (leftTime < 0)
                {
                    isCoroutine = false;
                    Singleton<MMUIManager>.Instance.CloseWindow("ShortPopUpWindow");
                }
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // The countdown starts before the hash is checked, so even an open without
            // "MessageList" closes itself after a second.
            isCoroutine = true;
            leftTime = 1;

            // Labels from the previous open are removed so lines do not pile up.
            MMUIHelper.DestroyAllChildren(bgSprite.transform);

            if (hash.ContainsKey("MessageList"))
            {
                // Only the key's presence matters; its value is not read. The flag is set before
                // the loop because CreateMessage reads it.
                isPowerChange = hash.ContainsKey("PowerChange") ? true : false;
                List<string> messageList = hash["MessageList"] as List<string>;

                for (int i = 0; i < messageList.Count; i++)
                {
                    CreateMessage(messageList[i], i);
                }

                bgSprite.height = bgStartHeight + bgDeltaHeight * (messageList.Count - 1);
                if(isPowerChange)
                {
                    // A power change adds 22 units of height for the first line, which
                    // CreateMessage enlarges to 1.15 scale.
                    bgSprite.height += 22;
                }

                bgSprite.transform.localPosition = new Vector3(0, bgStartY + bgDeltaY * (messageList.Count - 1), 0);
            }
            else
            {
                Debug.LogError("不能显示空消息");
                return;
            }
        }

        void CreateMessage(string text,int posId)
        {
            GameObject labelItem = Instantiate(textLabelPrefab);
            labelItem.transform.SetParent(bgSprite.transform);
            labelItem.transform.localScale = Vector3.one;
            labelItem.transform.localRotation = Quaternion.identity;
            labelItem.transform.localPosition = labelStartPos + new Vector3(0, posId * labelPosDeltaY, 0);
            labelItem.GetComponent<UILabel>().text = text;

            if (posId == 0 && isPowerChange)
            {
                labelItem.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
            }
        }
    }
}
