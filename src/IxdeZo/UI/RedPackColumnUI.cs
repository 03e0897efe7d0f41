/*
 * Lays out one chat row: sender name, VIP medal, a content bubble and, for red-packet lines, an
 * embedded RedPackMsgUI. Awake resolves the child widgets. InitializeChatColumn then clears what
 * an earlier binding left behind, fills in the name and medal, renders the content through
 * UIEmotionLabel, and sizes the bubble and the row from the measured text. The sender-name click
 * handler reads the stored line, so InitializeChatColumn must run before that click.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class RedPackColumnUI : MonoBehaviour
    {
        private GameObject senderName;
        private GameObject senderMedal;
        private GameObject contentK;
        /// <summary>
        /// Public like redPackMsg, but LoadContent overwrites it with the ContentLabel child it
        /// finds.
        /// </summary>
        public GameObject contentLabel;
        private GameObject vipLabel;
        /// <summary>
        /// Template that is instantiated once for each red-packet line, with each copy parented
        /// under contentK.
        /// </summary>
        public GameObject redPackMsg;

        private ChatLineData thisChatData;
        /// <summary>
        /// Base x from which the medal is placed beside the sender name.
        /// </summary>
        private int SenderNameAnchorX = -320;
        private int MaxContentKAnchorX = 300;

        void Awake()
        {
            LoadContent();
        }
        public void LoadContent()
        {
            senderName = MMUIHelper.FindDeepChild(this.gameObject, "SenderName").gameObject;
            senderMedal = MMUIHelper.FindDeepChild(this.gameObject, "Medal").gameObject;
            contentK = MMUIHelper.FindDeepChild(this.gameObject, "ContentK").gameObject;
            contentLabel = MMUIHelper.FindDeepChild(this.gameObject, "ContentLabel").gameObject;
            vipLabel = MMUIHelper.FindDeepChild(this.gameObject, "VipLabel").gameObject;
            UIEventListener.Get(senderName).onClick = OnSenderNameClick;
        }
        /// <summary>
        /// Sprites go one step above rootDepth and labels two steps above, so under NGUI draw order
        /// the texts sit over the bubble and medal sprites.
        /// </summary>
        public void UpdateDepth(int rootDepth)
        {
            senderName.GetComponent<UISprite>().depth = rootDepth + 1;
            senderMedal.GetComponent<UISprite>().depth = rootDepth + 1;
            contentK.GetComponent<UISprite>().depth = rootDepth + 1;
            contentLabel.GetComponent<UILabel>().depth = rootDepth + 2;
            vipLabel.GetComponent<UILabel>().depth = rootDepth + 2;
        }
        /// <summary>
        /// Opens the sender's short profile by UUID alone. It relies on thisChatData having been
        /// set by InitializeChatColumn.
        /// </summary>
        void OnSenderNameClick(GameObject button)
        {
            FriendInfo fInfo = new FriendInfo();
            fInfo.UUID = thisChatData.SenderUUID;
            FriendsManager.Instance.ShowSimpleInfo(fInfo, 2);
        }
        public void InitializeChatColumn(ChatLineData chatData)
        {
            thisChatData = chatData;
            // Newlines become spaces before the content is rendered and measured.
            chatData.Content = chatData.Content.Replace("\n", " ");

            // A row can be bound again to another line, so the children the emotion label built
            // last time are removed before it renders again.
            MMUIHelper.DestroyAllChildren(this.contentLabel.transform);
            // and so is the previous line's red packet
            foreach (RedPackMsgUI oldPack in contentK.GetComponentsInChildren<RedPackMsgUI>(true)) Destroy(oldPack.gameObject);

            //表情名字的长度 + 间距 + VIP图标宽度 + 间距
            this.senderName.GetComponent<UILabel>().text = chatData.SenderName;
            // Each listed hero type gets its own name colour. Any other type keeps the label's
            // current colour, which may come from an earlier line.
            switch (chatData.SenderHeroType)
            {
                case HeroType.Archer:
                    this.senderName.GetComponent<UILabel>().color = new Color(0.72156864f, 1f, 0.6117647f);
                    break;
                case HeroType.Knight:
                    this.senderName.GetComponent<UILabel>().color = new Color(1f, 0.91764706f, 0.36862746f);
                    break;
                case HeroType.Mage:
                    this.senderName.GetComponent<UILabel>().color = new Color(0.36862746f, 0.91764706f, 1f);
                    break;
                case HeroType.Warrior:
                    this.senderName.GetComponent<UILabel>().color = new Color(1f, 0.44313726f, 0.44313726f);
                    break;
            }
            this.senderMedal.SetActive(true);
            // Level 0 hides the medal. Any other level shows it and writes the level into the VIP
            // label, so level 3 gives VIP3.
            switch (chatData.SendUserLevel)
            {
                case 0:
                    this.senderMedal.SetActive(false);
                    break;
                default:
                    {
                        this.senderMedal.SetActive(true);
                        this.vipLabel.GetComponent<UILabel>().text = "VIP" + chatData.SendUserLevel.ToString();
                        break;
                    }
            }

            // The medal sits 5 units past the name's right edge, taking the name as centred on
            // SenderNameAnchorX. A name 120 wide gives -320 + 60 + 5 = -255.
            int medalAncorX = this.SenderNameAnchorX 
                + (int)(this.senderName.GetComponent<UILabel>().TextLength.x / 2) 
                + 5;

            this.senderMedal.transform.localPosition = new Vector3(medalAncorX, 
                this.senderMedal.transform.localPosition.y, 
                this.senderMedal.transform.localPosition.z);

            int contentKAnchorX = medalAncorX 
                + 65;

            if (chatData.SendUserLevel == 0)
            {
                contentKAnchorX -= 65;
            }

            int emotionLabelGridWidth = 410; 
            int contentToCheckWidth = chatData.Content.Length;           
            int conXWidth = emotionLabelGridWidth;

            // Content wraps to a fixed width of 410. ShowEmotionLabel renders from the text set
            // here and the text is then emptied, but TotalWidth and TotalHeight are still read
            // below as the rendered size.
            this.contentLabel.GetComponent<UIEmotionLabel>().width = conXWidth;
            this.contentLabel.GetComponent<UIEmotionLabel>().text = chatData.Content;
            this.contentLabel.GetComponent<UIEmotionLabel>().ShowEmotionLabel();
            this.contentLabel.GetComponent<UIEmotionLabel>().text = string.Empty;

            /*计算高度和宽度*/
            this.contentK.GetComponent<UISprite>().width = 
                this.contentLabel.GetComponent<UIEmotionLabel>().TotalWidth + 30;
            // The bubble pads the rendered text by 30 across and 20 down, and the row is 4 taller
            // than the bubble. Text 40 high gives a bubble of 60 in a row of 64.
            this.contentK.GetComponent<UISprite>().height =
                this.contentLabel.GetComponent<UIEmotionLabel>().TotalHeight + 20;
            this.transform.gameObject.GetComponent<UISprite>().height = 
                this.contentK.GetComponent<UISprite>().height + 4;

            //红包特殊显示方式
            if (chatData.chatLineType == ChatLineTypeEnum.redpack)
            {
                // A red-packet line gets a RedPackMsgUI copy under the bubble, below the text.
                // With empty content the bubble grows by 9. Otherwise the packet is pushed down by
                // the text height and the bubble grows by 34. In both cases the row becomes bubble
                // + 50, so text 40 high gives pack y -64.2, a bubble of 60 + 34 = 94 and a row of
                // 144.
                GameObject pack = (GameObject)GameObject.Instantiate(redPackMsg);
                pack.transform.parent = contentK.transform;
                pack.transform.localScale = new Vector3(1, 1, 1);
                pack.GetComponent<RedPackMsgUI>().Init(chatData);
                if (chatData.Content == string.Empty)
                {
                    pack.transform.localPosition = new Vector3(0, -24.2f, 0);
                    contentK.GetComponent<UISprite>().height += 9;
                    this.transform.gameObject.GetComponent<UISprite>().height = contentK.GetComponent<UISprite>().height + 50;
                }
                else
                {
                    pack.transform.localPosition = new Vector3(0, -24.2f - contentLabel.GetComponent<UIEmotionLabel>().TotalHeight, 0);
                    contentK.GetComponent<UISprite>().height += 34;
                    this.transform.gameObject.GetComponent<UISprite>().height = contentK.GetComponent<UISprite>().height + 50;
                }

                // A red-packet bubble is never narrower than 450, whatever the text width.
                if (contentK.GetComponent<UISprite>().width < 450)
                {
                    contentK.GetComponent<UISprite>().width = 450;
                }
            }

            this.contentLabel.GetComponent<UIEmotionLabel>().CheckEmotionCut();

            // The player's own lines get a separate bubble tint, matched by sender name against
            // the current hero's name rather than by UUID. Other lines are reset to white, so a
            // reused row drops an earlier tint.
            if (this.thisChatData.SenderName == User.Me.CurHero.UserHeroName)
            {
                this.contentK.GetComponent<UISprite>().color = new Color(0.7019608f, 0.827451f, 1f, 1f);
            }
            else
            {
                this.contentK.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
            }
        } 
    }
}
