/*
 * Shows one red packet inside a chat row and lets a tap open it. Init stores the line and writes
 * the sent total and pack size into the label. A click then passes that line's RedPackID to
 * ChatRoomDataManager.OpenRedPack, so Init must run before the first tap.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class RedPackMsgUI : MonoBehaviour 
    {
        UILabel content;

        public ChatLineData thisdata;

        void Awake()
        {
            LoadContent();
            UIEventListener.Get(this.gameObject).onClick = TryOpenPack;
        }

        public void LoadContent()
        {
            content = MMUIHelper.FindDeepChild(this.gameObject, "infolabel").gameObject.GetComponent<UILabel>();
        }

        public void TryOpenPack(GameObject btn)
        {
            ChatRoomDataManager.Instance.OpenRedPack(thisdata.RedPackID);
        }
        public void Init(ChatLineData data)
        {
            thisdata = data;
            int total = data.RedPackTotal;
            string typeText = string.Empty;
            // A pack type outside the three listed leaves the size text empty.
            switch (data.RedPackType)
            {
                case RedPackTypeEnum.large:
                    typeText = "大";
                    break;
                case RedPackTypeEnum.middle:
                    typeText = "中";
                    break;
                case RedPackTypeEnum.small:
                    typeText = "小";
                    break;
            }
            content.text = "发出" + total.ToString() + "元宝的" + typeText + "红包";
        }
    }
}
