/*
 * Lets the player pick one of three configured red packet sizes and send it to the current chat
 * room or guild room. Each open runs Init, which shows the matching title, fills the three columns
 * with UniData's configured totals, counts and VIP levels, and selects the small size. Every
 * button click goes through OnButtonClick, which is keyed by GameObject name. The size columns set
 * currentPackMode, and the send button reads the same UniData values for that mode, checks the
 * player's diamonds and VIP level, and then asks ChatRoomDataManager to send.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo;

namespace IxdeZo.UI
{
    public class RedPackSendPopupUI : MMUIBaseWindow
    {
        private GameObject normalPackTitle;
        private GameObject guildPackTitle;
        private GameObject closeBtn;
        private GameObject smallPackColumn;
        private GameObject middlePackColumn;
        private GameObject largePackColumn;
        private UIInput InputField;
        private GameObject helpBtn;
        private GameObject sendBtn;

        /// <summary>
        /// Chosen size: 1 is small, 2 middle, 3 large. Only the ChoosePack methods change it, and
        /// Init resets it to 1 on each open.
        /// </summary>
        private int currentPackMode = 1;

        public override void OnInitialize()
        {
            base.OnInitialize();
            // All six buttons share one handler that tells them apart by name. LoadContent must
            // already have found them, and their object names must match the cases in
            // OnButtonClick.
            UIEventListener.Get(this.closeBtn).onClick = OnButtonClick;
            UIEventListener.Get(this.smallPackColumn).onClick = OnButtonClick;
            UIEventListener.Get(this.middlePackColumn).onClick = OnButtonClick;
            UIEventListener.Get(this.largePackColumn).onClick = OnButtonClick;
            UIEventListener.Get(this.helpBtn).onClick = OnButtonClick;
            UIEventListener.Get(this.sendBtn).onClick = OnButtonClick;
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            Init();
        }

        public override void LoadContent()
        {
            normalPackTitle = MMUIHelper.FindDeepChild(this.gameObject, "topTitleNormal").gameObject;
            guildPackTitle = MMUIHelper.FindDeepChild(this.gameObject, "topTitleGuild").gameObject;
            closeBtn = MMUIHelper.FindDeepChild(this.gameObject, "closebtn").gameObject;
            smallPackColumn = MMUIHelper.FindDeepChild(this.gameObject, "pack_s").gameObject;
            middlePackColumn = MMUIHelper.FindDeepChild(this.gameObject, "pack_m").gameObject;
            largePackColumn = MMUIHelper.FindDeepChild(this.gameObject, "pack_l").gameObject;
            InputField = MMUIHelper.FindDeepChild(this.gameObject, "InputField").gameObject.GetComponent<UIInput>();
            helpBtn = MMUIHelper.FindDeepChild(this.gameObject, "helpBtn").gameObject;
            sendBtn = MMUIHelper.FindDeepChild(this.gameObject, "sendBtn").gameObject;
        }

        public void OnButtonClick(GameObject btn)
        {
            switch (btn.name)
            {
                case "closebtn":
                    MMUIManager.Instance.CloseWindow("RedPackSendPopup");
                    break;
                case "pack_s":
                    ChoosePack_s();
                    break;
                case "pack_m":
                    ChoosePack_m();
                    break;
                case "pack_l":
                    ChoosePack_l();
                    break;
                case "helpBtn":
                    // The help text states the daily limit, expiry and one-share rules as a plain
                    // message.
                    MessageHelper.ShowNormalText("1.每人每天最多可以发或者抢到10次红包（5:00重置）\n2.每个红包最多存在24小时,24小时没有领取完毕则通过邮件送还发送者\n3.每个红包每人只能抢到1份\n", "红包规则");
                    break;
                case "sendBtn":
                    int totalAmount = 0;
                    int totalNumber = 0;
                    int needVipLevel = 0;

                    // The message text is read from the input's label at click time.
                    string text = this.InputField.label.text;
                    RedPackTypeEnum packType = RedPackTypeEnum.small;
                    // The VIP value and diamond balance are both read at click time, not cached
                    // when the window opens.
                    int VipValue = (int)PrivilegeManager.Instance.CurrentVipValue;
                    ObscuredInt DiamondValue = User.Me.CurHero.Diamond; 

                    // Reads the same UniData fields that Init displays, so the amounts sent match
                    // those shown for the selected column.
                    switch (currentPackMode)
                    {
                        case 1:
                            totalAmount = (int)MonoSingleton<UniData>.Instance.RedPack_S_TotalDiamond;
                            totalNumber = (int)MonoSingleton<UniData>.Instance.RedPack_S_TotalNum;
                            needVipLevel = (int)MonoSingleton<UniData>.Instance.RedPack_S_NeedVIPLevel;
                            packType = RedPackTypeEnum.small;
                            break;
                        case 2:
                            totalAmount = (int)MonoSingleton<UniData>.Instance.RedPack_M_TotalDiamond;
                            totalNumber = (int)MonoSingleton<UniData>.Instance.RedPack_M_TotalNum;
                            needVipLevel = (int)MonoSingleton<UniData>.Instance.RedPack_M_NeedVIPLevel;
                            packType = RedPackTypeEnum.middle;
                            break;
                        case 3:
                            totalAmount = (int)MonoSingleton<UniData>.Instance.RedPack_L_TotalDiamond;
                            totalNumber = (int)MonoSingleton<UniData>.Instance.RedPack_L_TotalNum;
                            needVipLevel = (int)MonoSingleton<UniData>.Instance.RedPack_L_NeedVIPLevel;
                            packType = RedPackTypeEnum.large;
                            break;
                    }
                    // Diamonds are checked before VIP, so a player short of both sees only the
                    // balance prompt. For example, a pack whose total is 500 with a balance of 300
                    // stops here.
                    if (DiamondValue < totalAmount)
                    {
                        // Only a confirm action is supplied: it closes this popup and opens the
                        // purchase window.
                        Action yesFun = delegate()
                        {
                            MMUIManager.Instance.CloseWindow("RedPackSendPopup");
                            MMUIManager.Instance.OpenWindow("EDPurchasePopup");
                        };
                        MessageHelper.ShowNormalMessage("您的元宝余额不足，是否前往充值？", yesFun);
                    }
                    else if (VipValue < needVipLevel)
                    {
                        // The VIP prompt offers the same route to the purchase window.
                        Action yesFun = delegate()
                        {
                            MMUIManager.Instance.CloseWindow("RedPackSendPopup");
                            MMUIManager.Instance.OpenWindow("EDPurchasePopup");
                        };
                        MessageHelper.ShowNormalMessage("您的VIP等级尚未达到要求，是否前往充值？", yesFun);
                    }
                    else
                    {
                        // The room type picks the send call, and both calls get the same text,
                        // count, total and pack type.
                        if (ChatRoomDataManager.Instance.isInGuildRoom)
                        {
                            ChatRoomDataManager.Instance.SendGuildRedPack(text, totalNumber, totalAmount, packType);
                        }
                        else
                        {
                            ChatRoomDataManager.Instance.SendRedPack(text, totalNumber, totalAmount, packType);
                        }
                    }
                    break;
            }
        }

        public void Init()
        {
            // Both titles are hidden first and then only the one matching the room type is shown,
            // so exactly one is active.
            normalPackTitle.SetActive(false);
            guildPackTitle.SetActive(false);
            if (ChatRoomDataManager.Instance.isInGuildRoom)
            {
                guildPackTitle.SetActive(true);
            }
            else
            {
                normalPackTitle.SetActive(true);
            }

            // Each column shows its configured total diamonds, packet count and required VIP
            // level.
            smallPackColumn.FindDeepChild("diamond_label").GetComponent<UILabel>().text = 
                "元宝数量        " + MonoSingleton<UniData>.Instance.RedPack_S_TotalDiamond.ToString();
            smallPackColumn.FindDeepChild("packNum_label").GetComponent<UILabel>().text =
                "红包数量   " + MonoSingleton<UniData>.Instance.RedPack_S_TotalNum.ToString();
            smallPackColumn.FindDeepChild("vip_label").GetComponent<UILabel>().text =
                "VIP" + MonoSingleton<UniData>.Instance.RedPack_S_NeedVIPLevel.ToString() + "可发";

            middlePackColumn.FindDeepChild("diamond_label").GetComponent<UILabel>().text =
                "元宝数量        " + MonoSingleton<UniData>.Instance.RedPack_M_TotalDiamond.ToString();
            middlePackColumn.FindDeepChild("packNum_label").GetComponent<UILabel>().text =
                "红包数量   " + MonoSingleton<UniData>.Instance.RedPack_M_TotalNum.ToString();
            middlePackColumn.FindDeepChild("vip_label").GetComponent<UILabel>().text =
                "VIP" + MonoSingleton<UniData>.Instance.RedPack_M_NeedVIPLevel.ToString() + "可发";

            largePackColumn.FindDeepChild("diamond_label").GetComponent<UILabel>().text =
                "元宝数量        " + MonoSingleton<UniData>.Instance.RedPack_L_TotalDiamond.ToString();
            largePackColumn.FindDeepChild("packNum_label").GetComponent<UILabel>().text =
                "红包数量   " + MonoSingleton<UniData>.Instance.RedPack_L_TotalNum.ToString();
            largePackColumn.FindDeepChild("vip_label").GetComponent<UILabel>().text =
                "VIP" + MonoSingleton<UniData>.Instance.RedPack_L_NeedVIPLevel.ToString() + "可发";

            // Every open starts with the small size selected, whatever was chosen before.
            ChoosePack_s();
        }
        /// <summary>
        /// Each ChoosePack method sets the mode and shows only its own column's outline, so exactly
        /// one outline is visible and it matches currentPackMode.
        /// </summary>
        public void ChoosePack_s()
        {
            currentPackMode = 1;

            smallPackColumn.FindDeepChild("outline").gameObject.SetActive(true);
            middlePackColumn.FindDeepChild("outline").gameObject.SetActive(false);
            largePackColumn.FindDeepChild("outline").gameObject.SetActive(false);
        }
        public void ChoosePack_m()
        {
            currentPackMode = 2;

            smallPackColumn.FindDeepChild("outline").gameObject.SetActive(false);
            middlePackColumn.FindDeepChild("outline").gameObject.SetActive(true);
            largePackColumn.FindDeepChild("outline").gameObject.SetActive(false);
        }
        public void ChoosePack_l()
        {
            currentPackMode = 3;

            smallPackColumn.FindDeepChild("outline").gameObject.SetActive(false);
            middlePackColumn.FindDeepChild("outline").gameObject.SetActive(false);
            largePackColumn.FindDeepChild("outline").gameObject.SetActive(true);
        }
    }
}
