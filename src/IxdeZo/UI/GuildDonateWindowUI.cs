/*
 * Drives the guild donation window: three donation tiers, the guild's level and experience,
 * today's remaining donations and a log of recent donations. OnInitialize wires the buttons,
 * subscribes EventHandler to "Data" messages and caches the "Donate1", "Donate2" and "Donate3"
 * settings, which every later method reads. RefreshDonateUI fills the display from
 * GuildDataManager.Instance.MyCurrentGuildStatus. It runs on open and on the
 * "RefreshGuildDonateData" and "RefreshGuildData" messages. A donate click checks the player's
 * currency, stores the tier in donatingInfo and calls GuildDonate.
 */
namespace IxdeZo.UI {
    using System.Collections.Generic;

    using IxdeZo.Data;

    using UnityEngine;

    using FensaVel.UI;
    using System.Collections;

    public class GuildDonateWindowUI : MMUIBaseWindow
    {

        /// <summary>
        /// Prefab cloned once per log entry in RefreshDonateScoll; it needs a child named "Label".
        /// </summary>
        public GameObject DonateLogItem;

        private UISprite guildIcon;
        private UISprite expLine; 

        private UILabel guildLevel;
        private UILabel exp;
        private UILabel chanceLabel;
        private GameObject btn_help;
        private GameObject info1;
        private GameObject info2;
        private GameObject info3;
        private GameObject btn_donate1;
        private GameObject btn_donate2;
        private GameObject btn_donate3;
        private GameObject btn_back;
        private UILabel curGold;


        /// <summary>
        /// Tier settings cached in OnInitialize. A tier whose setting is absent stays null, and
        /// RefreshDonateUI and the click handlers read these without a check, so all three settings
        /// must exist.
        /// </summary>
        private GuildCommonSettingObscured donate1Info;
        private GuildCommonSettingObscured donate2Info;
        private GuildCommonSettingObscured donate3Info;
        private GameObject itemParent; 


        public override void OnInitialize()
        {
            base.OnInitialize();
            this.Register("Data");

            UIEventListener.Get(this.btn_help).onClick = OnHelpButtonClick;
            UIEventListener.Get(this.btn_back).onClick = OnBackButtonClick;
            UIEventListener.Get(this.btn_donate1).onClick = this.OnDonate1Click;
            UIEventListener.Get(this.btn_donate2).onClick = this.OnDonate2Click;
            UIEventListener.Get(this.btn_donate3).onClick = this.OnDonate3Click;


            // If a description appears more than once, the last matching setting is the one kept.
            foreach (GuildCommonSetting gcs in LocalData.Instance.GuildCommonSettingList)
            {
                if (gcs.ValueDescribe == "Donate1")
                {
                    this.donate1Info = new GuildCommonSettingObscured(gcs);
                }
                else if (gcs.ValueDescribe == "Donate2")
                {
                    this.donate2Info = new GuildCommonSettingObscured(gcs);
                }
                else if (gcs.ValueDescribe == "Donate3")
                {
                    this.donate3Info = new GuildCommonSettingObscured(gcs);
                }
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            
            // The display is rebuilt on every open, because messages sent while the window was
            // hidden were ignored.
            this.RefreshDonateUI();
                      
        }

        public override void LoadContent()
        {
            this.guildIcon = MMUIHelper.FindDeepChild(this.gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
            this.expLine = MMUIHelper.FindDeepChild(this.gameObject, "fillbar").gameObject.GetComponent<UISprite>();
            this.guildLevel = MMUIHelper.FindDeepChild(this.gameObject, "guildLevel").gameObject.GetComponent<UILabel>();
            this.exp = MMUIHelper.FindDeepChild(this.gameObject, "explabel").gameObject.GetComponent<UILabel>();
            this.chanceLabel = MMUIHelper.FindDeepChild(this.gameObject, "chanceLabel").gameObject.GetComponent<UILabel>();
            this.btn_help = MMUIHelper.FindDeepChild(this.gameObject, "btn_help").gameObject;
            this.info1 = MMUIHelper.FindDeepChild(this.gameObject, "info1").gameObject;
            this.info2 = MMUIHelper.FindDeepChild(this.gameObject, "info2").gameObject;
            this.info3 = MMUIHelper.FindDeepChild(this.gameObject, "info3").gameObject;
            this.btn_donate1 = MMUIHelper.FindDeepChild(this.gameObject, "btn_donate1").gameObject;
            this.btn_donate2 = MMUIHelper.FindDeepChild(this.gameObject, "btn_donate2").gameObject;
            this.btn_donate3 = MMUIHelper.FindDeepChild(this.gameObject, "btn_donate3").gameObject;
            this.itemParent = MMUIHelper.FindDeepChild(this.gameObject, "itemParent").gameObject;
            this.btn_back = MMUIHelper.FindDeepChild(this.gameObject, "btn_back").gameObject;
            // The gold label is nested under "btn_curGuildGold" and is found with a direct
            // FindChild after the deep search.
            this.curGold = MMUIHelper.FindDeepChild(this.gameObject, "btn_curGuildGold").FindChild("goldLabel").gameObject.GetComponent<UILabel>();
        }


        public void Register(string type)
        {
            MessageManager.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Hidden windows ignore messages. "GuildGold" overwrites only the gold label, using the
        /// message's "newValue".
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf == false)
            {
                return;
            }

            if (key == "RefreshGuildDonateData")
            {
                this.RefreshDonateUI();
            }

            if (key == "RefreshGuildData")
            {
                this.RefreshDonateUI();

            }

            if (key == "GuildGold")
            {
                this.curGold.text = hash["newValue"].ToString();
            }

        }

        private void OnHelpButtonClick(GameObject button)
        {
            // Shows a fixed help text under a title; the text is not built from the settings.
            MessageHelper.ShowNormalText("1.帮会成员每日可捐献1次，次数在5:00刷新.\n2.帮会经验达到当前等级上限时会自动升级,帮会升级后可提升帮会成员容量和解锁各种帮会福利.", "帮会捐献");
        }

        /// <summary>
        /// Tier 1 is paid in gold and tiers 2 and 3 in diamonds. Each handler compares the balance
        /// with CostValue, so a balance of 499 against a cost of 500 is refused. The amounts go
        /// through float and are truncated to int, so 12.9 would be sent as 12. The remaining daily
        /// count is not checked here.
        /// </summary>
        private void OnDonate1Click(GameObject button)
        {
            float costValue = (float)this.donate1Info.CostValue;
            if (User.Me.CurHero.Gold < costValue)
            {
                MessageHelper.ShowShortMessage("你的银币不足！");
                return;
            }

            float donateValue = (float)this.donate1Info.GetValue1;
            float expValue = (float)this.donate1Info.GetValue2;

            // donatingInfo is assigned before GuildDonate, so it already names this tier when that
            // call runs.
            GuildDataManager.Instance.donatingInfo = this.donate1Info;
            GuildDataManager.Instance.GuildDonate(1, (int)donateValue, (int)expValue);       

        }

        private void OnDonate2Click(GameObject button)
        {
            // Same flow as OnDonate1Click for tier 2, paid in diamonds.
            float costValue = (float)this.donate2Info.CostValue;
            if (User.Me.CurHero.Diamond < costValue)
            {
                MessageHelper.ShowShortMessage("你的元宝不足！");
                return;
            }

            float donateValue = (float)this.donate2Info.GetValue1;
            float expValue = (float)this.donate2Info.GetValue2;

            GuildDataManager.Instance.donatingInfo = this.donate2Info;
            GuildDataManager.Instance.GuildDonate(2, (int)donateValue, (int)expValue);


        }

        private void OnDonate3Click(GameObject button)
        {
            // Same flow as OnDonate1Click for tier 3, paid in diamonds.
            float costValue = (float)this.donate3Info.CostValue;
            if (User.Me.CurHero.Diamond < costValue)
            {
                MessageHelper.ShowShortMessage("你的元宝不足！");
                return;
            }

            float donateValue = (float)this.donate3Info.GetValue1;
            float expValue = (float)this.donate3Info.GetValue2;

            GuildDataManager.Instance.donatingInfo = this.donate3Info;
            GuildDataManager.Instance.GuildDonate(3, (int)donateValue, (int)expValue);

        }

        private void OnBackButtonClick(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("GuildDonateWindow");
            MMUIManager.Instance.OpenWindow("GuildMainWindow");
        }

        /// <summary>
        /// Leaves every label as it is when the player is not in a guild. Otherwise it writes the
        /// badge, the level and experience, each tier's cost and reward, the guild gold, the log
        /// and the remaining count.
        /// </summary>
        public void RefreshDonateUI()
        {
            if (GuildDataManager.Instance.MyCurrentGuildStatus.IsInGuild == false)
            {
                return;
            }
            
            GuildStatusInfo mgsi = GuildDataManager.Instance.MyCurrentGuildStatus;

            // The badge sprite is built from the icon ID, e.g. ID 4 gives "5.8_tb_4", the same
            // names the creation window maps to badge numbers.
            this.guildIcon.spriteName = "5.8_tb_" + mgsi.BasicGuildData.GuildIconID.ToString();
            this.guildLevel.text = "Lv" + mgsi.BasicGuildData.GuildLevel.ToString();
            this.exp.text = mgsi.CurrentGuildEXP.ToString() + "/" + mgsi.EXPNeeded.ToString();
            // Both values are cast to int and divided in float, e.g. 300/1200 gives 0.25. An
            // EXPNeeded of 0 gives infinity or NaN instead of an exception.
            this.expLine.fillAmount = (float)((int)mgsi.CurrentGuildEXP)/((int)mgsi.EXPNeeded);

            this.btn_donate1.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate1Info.CostValue.ToString();
            this.btn_donate2.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate2Info.CostValue.ToString();
            this.btn_donate3.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate3Info.CostValue.ToString();

            this.info1.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate1Info.GetValue1.ToString();
            this.info1.transform.FindChild("expLabel").GetComponent<UILabel>().text = this.donate1Info.GetValue2.ToString();
            this.info2.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate2Info.GetValue1.ToString();
            this.info2.transform.FindChild("expLabel").GetComponent<UILabel>().text = this.donate2Info.GetValue2.ToString();
            this.info3.transform.FindChild("goldLabel").GetComponent<UILabel>().text = this.donate3Info.GetValue1.ToString();
            this.info3.transform.FindChild("expLabel").GetComponent<UILabel>().text = this.donate3Info.GetValue2.ToString();

            // At max level the experience text and bar are overwritten, and each tier's gold
            // reward is shown as 1.5 times GetValue1, truncated: 100 shows 150 and 15 shows 22.
            // Only the label changes; the click handlers still send GetValue1.
            if (mgsi.IsMaxLevel)
            {
                this.exp.text = "MAX";
                this.expLine.fillAmount = 1.0f;
                this.info1.transform.FindChild("goldLabel").GetComponent<UILabel>().text = ((int)(1.5*(float)this.donate1Info.GetValue1)).ToString();
                this.info2.transform.FindChild("goldLabel").GetComponent<UILabel>().text = ((int)(1.5 * (float)this.donate2Info.GetValue1)).ToString();
                this.info3.transform.FindChild("goldLabel").GetComponent<UILabel>().text = ((int)(1.5 * (float)this.donate3Info.GetValue1)).ToString();

            }

            this.curGold.text = GuildDataManager.Instance.MyGuildGoldNumber.ToString();
            
            this.RefreshDonateScoll();

            // The remaining count is shown against a fixed maximum of 1.
            this.chanceLabel.text = "今日剩余捐献次数: " + GuildDataManager.Instance.MyCurrentGuildStatus.DonateInfo.RemainChance.ToString() + "/1";
        }

        /// <summary>
        /// Rows built by RefreshDonateScoll. Old rows are removed through itemParent's children,
        /// not through this list.
        /// </summary>
        private List<GameObject> DonateLogList = new List<GameObject>();
        public void RefreshDonateScoll()
        {
            // Every child of itemParent is destroyed, not only rows from this list, so the
            // container must hold nothing else.
            MMUIHelper.DestroyAllChildren(this.itemParent.transform);

            this.DonateLogList.Clear();
            for (int i = 0; i < GuildDataManager.Instance.MyCurrentGuildStatus.DonateInfo.DonateLogDataList.Count; i++)
            {
                GameObject tempObj = Instantiate(this.DonateLogItem) as GameObject;
                tempObj.transform.parent = this.itemParent.transform;
                // Assigning transform.parent keeps the world scale, so the local scale is reset to
                // 1 after reparenting.
                tempObj.transform.localScale = new Vector3(1, 1, 1);
                // Rows stack downward 28 units apart from y = 70.6: i = 0 sits at 70.6, i = 1 at
                // 42.6, i = 2 at 14.6.
                tempObj.transform.localPosition = new Vector3(-64, 70.6f-28*i, 0);

                int tempLevel=GuildDataManager.Instance.MyCurrentGuildStatus.DonateInfo.DonateLogDataList[i].DonateLevel;
                string tempName=GuildDataManager.Instance.MyCurrentGuildStatus.DonateInfo.DonateLogDataList[i].Name;
                // Levels 1 to 3 choose the wording for that tier, with a colour tag around the
                // tier name. Any other level leaves the prefab's label text unchanged.
                switch (tempLevel)
                {
                    case 1:
                        tempObj.transform.FindChild("Label").GetComponent<UILabel>().text=tempName+"进行了一次[56B8E9FF]初级捐献[-].";
                        break;
                    case 2:
                        tempObj.transform.FindChild("Label").GetComponent<UILabel>().text=tempName+"进行了一次[56B8E9FF]高级捐献[-].";
                        break;
                    case 3:
                        tempObj.transform.FindChild("Label").GetComponent<UILabel>().text=tempName+"进行了一次[56B8E9FF]精英捐献[-].";
                        break;

                }
                this.DonateLogList.Add(tempObj);
            }


        }

    }
}
