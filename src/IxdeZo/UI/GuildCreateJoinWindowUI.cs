/*
 * Drives the guild window where a player either browses and joins guilds or creates one.
 * LoadContent looks up the child widgets by name, OnInitialize wires their clicks and subscribes
 * EventHandler to "Data" messages, and OnWindowOpen shows the creation cost and asks
 * GuildDataManager for a new join list. Replies arrive as messages: "RefreshGuildList" rebuilds
 * the scroll of guild bars from GuildDataManager.Instance.CurShowDataList, and "ChooseAnGuildIcon"
 * changes the chosen badge. Creating a guild reads the form and runs local checks. It then gives a
 * confirmation popup an action that calls AskToCreateGuild.
 */
namespace IxdeZo.UI {
    using System.Collections;
    using System.Collections.Generic;

    using IxdeZo.Data;

    using UnityEngine;

    using FensaVel.UI;

    public class GuildCreateJoinWindowUI : MMUIBaseWindow {

        /// <summary>
        /// Badge number sent with a create request; it starts at 1 and changes only when a
        /// "ChooseAnGuildIcon" message carries one of the eight sprite names mapped in
        /// EventHandler.
        /// </summary>
        private int curBadgeID = 1; //choose in eventhandler

        /// <summary>
        /// Prefab cloned once per guild in GuildScrollRefresh; its root must carry a
        /// GuildInfoShowBarUI component.
        /// </summary>
        public GameObject GuildInfoShowPrefeb;
        private UISprite CreateGuildBadge;

        private GameObject btn_join;
        private GameObject btn_create;

        private UIInput searchInput;
        private GameObject btn_search;         //get all searchBar field value and search
        private GameObject btn_back;
        private GameObject btn_refresh;
        private GameObject btn_chooseBadge;

		private UIInput guildNameInput;
		private UIInput guildDesInput;
		private UIInput guildPowerNeedInput;

        private GameObject btn_acceptAll;
		private GameObject btn_acceptNone;
		private GameObject btn_needPower;
        private GameObject btn_createGuild;

        private GameObject guildScroll;
        private GameObject joinPage;
        private GameObject createPage;

        private UILabel diamondNeed;

        /// <summary>
        /// Entry rule chosen by the three option toggles; until one of them is clicked it holds the
        /// enum's default value, and a create request would send that value.
        /// </summary>
        private TermsOfEntry curEntryMode;


        /// <summary>
        /// Bars now shown in the join scroll, kept so GuildScrollRefresh can destroy them before it
        /// builds new ones.
        /// </summary>
        public List<GameObject> ShowBarList;
        private static Dictionary<string, int> clb;


        /// <summary>
        /// The button fields used here are filled by LoadContent, so that lookup has to have run
        /// first. The "Data" subscription made here is removed again in OnDestroy.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            this.Register("Data");
            UIEventListener.Get(this.btn_back).onClick = this.OnBackButtonClick;
            UIEventListener.Get(this.btn_join).onClick = this.ChangeToJoinPart;
            UIEventListener.Get(this.btn_create).onClick = this.ChangeToCreatePart;
            UIEventListener.Get(this.btn_search).onClick = this.OnSearchGuildBtnClick;
            UIEventListener.Get(this.btn_refresh).onClick = this.OnRefreshGuildBtnClick;
            UIEventListener.Get(this.btn_chooseBadge).onClick = this.OnChooseBadgeBtnClick;
            UIEventListener.Get(this.btn_acceptAll).onClick = this.SetToggleA;
            UIEventListener.Get(this.btn_acceptNone).onClick = this.SetToggleB;
            UIEventListener.Get(this.btn_needPower).onClick = this.SetToggleC;
            UIEventListener.Get(this.btn_createGuild).onClick = this.OnCreateGuildBtnClick;

        }

        public override void OnWindowOpen(System.Collections.Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Cost shown to the player: 1000 unless a setting described as "CreateGuildCost"
            // exists. The loop does not stop at the first match, so with duplicates the last one
            // wins. OnCreateGuildBtnClick repeats this lookup for its diamond check.
            float tempfloat = 1000;//the default
            foreach (GuildCommonSetting gcs in LocalData.Instance.GuildCommonSettingList)
            {
                if (gcs.ValueDescribe == "CreateGuildCost")
                {
                    tempfloat = gcs.CostValue;
                }
            }
            this.diamondNeed.text = tempfloat.ToString();

            // A new join list is requested on every open; the scroll itself is rebuilt only when a
            // "RefreshGuildList" message reaches EventHandler.
            GuildDataManager.Instance.RefreshJoinGuildList();

        }

        public override void LoadContent()
        {
            // Every lookup searches by child name anywhere under the window, so renaming a child
            // in the prefab breaks the matching field; the refresh button is the child named
            // "ChangeBtn".
            this.CreateGuildBadge = MMUIHelper.FindDeepChild(this.gameObject, "badgeIcon").gameObject.GetComponent<UISprite>();

			this.btn_join = MMUIHelper.FindDeepChild(this.gameObject, "btn_join").gameObject;
            this.btn_create = MMUIHelper.FindDeepChild(this.gameObject, "btn_create").gameObject;

            this.searchInput = MMUIHelper.FindDeepChild(this.gameObject, "SearchGuild").gameObject.GetComponent<UIInput>();
            this.btn_search=MMUIHelper.FindDeepChild(this.gameObject, "btn_search").gameObject;
            this.btn_back =MMUIHelper.FindDeepChild(this.gameObject, "btn_back").gameObject;
            this.btn_refresh = MMUIHelper.FindDeepChild(this.gameObject, "ChangeBtn").gameObject;
            this.btn_chooseBadge = MMUIHelper.FindDeepChild(this.gameObject, "btn_chooseBadge").gameObject;

            this.guildNameInput = MMUIHelper.FindDeepChild(this.gameObject, "inputName").gameObject.GetComponent<UIInput>();
            this.guildDesInput = MMUIHelper.FindDeepChild(this.gameObject, "inputDes").gameObject.GetComponent<UIInput>();
            this.guildPowerNeedInput = MMUIHelper.FindDeepChild(this.gameObject, "needpowerinput").gameObject.GetComponent<UIInput>();

            this.btn_acceptAll = MMUIHelper.FindDeepChild(this.gameObject, "option1").gameObject;
            this.btn_acceptNone = MMUIHelper.FindDeepChild(this.gameObject, "option2").gameObject;
			this.btn_needPower = MMUIHelper.FindDeepChild(this.gameObject, "option3").gameObject;
            this.btn_createGuild = MMUIHelper.FindDeepChild(this.gameObject, "btn_createGuild").gameObject;

            this.joinPage = MMUIHelper.FindDeepChild(this.gameObject, "JoinGuild").gameObject;
            this.createPage = MMUIHelper.FindDeepChild(this.gameObject, "CreateGuild").gameObject;
            this.guildScroll = MMUIHelper.FindDeepChild(this.gameObject, "GuildScroll").gameObject;

            
            this.diamondNeed = MMUIHelper.FindDeepChild(this.gameObject, "diamondNum").gameObject.GetComponent<UILabel>();

        }

        /// <summary>
        /// Adds the listener; the manager ignores a handler that is already registered, so calling
        /// it twice still runs the handler once for every message.
        /// </summary>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Removes the "Data" subscription made in OnInitialize so the destroyed window stops
        /// receiving messages.
        /// </summary>
        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Handles every "Data" message and branches on the key; the checks are separate ifs, so
        /// each key is compared against all cases.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the window is hidden are dropped, not queued; the list
            // request in OnWindowOpen is what brings the display up to date after reopening.
            if (this.gameObject.activeSelf == false)
            {
                return;
            }

            if (key == "ChooseAnGuildIcon")
            {
                // The sprite name itself becomes the badge image, and the switch maps "5.8_tb_1"
                // through "5.8_tb_8" to badge 1 through 8. Any other name changes the image but
                // leaves curBadgeID as it was, e.g. a previous 3 stays 3.
                this.CreateGuildBadge.spriteName = hash["newValue"].ToString();

                switch (hash["newValue"].ToString())
                {
                    case "5.8_tb_1":
                        this.curBadgeID = 1;
                        break; 
                    case "5.8_tb_2":
                        this.curBadgeID = 2;
                        break; 
                    case "5.8_tb_3":
                        this.curBadgeID = 3;
                        break; 
                    case "5.8_tb_4":
                        this.curBadgeID = 4;
                        break; 
                    case "5.8_tb_5":
                        this.curBadgeID = 5;
                        break; 
                    case "5.8_tb_6":
                        this.curBadgeID = 6;
                        break; 
                    case "5.8_tb_7":
                        this.curBadgeID = 7;
                        break; 
                    case "5.8_tb_8":
                        this.curBadgeID = 8;
                        break;

                }
                
            }

            if (key == "RefreshCreateJoinWindow") { 
			
			
}

            if (key == "RefreshGuildData") {



            }
            // Rebuilds the join scroll from the data manager's current show list.
            if (key == "RefreshGuildList")
            {
                this.GuildScrollRefresh();

            }
        }

        /// <summary>
        /// Returns to the castle by closing this window and then opening "CastleWindow".
        /// </summary>
        private void OnBackButtonClick(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("GuildCreateJoinWindow");
            MMUIManager.Instance.OpenWindow("CastleWindow");
        }

        /// <summary>
        /// Tab switch: shows the join page, hides the create page and highlights the join tab;
        /// ChangeToCreatePart does the reverse.
        /// </summary>
        private void ChangeToJoinPart(GameObject btn)
        {
            this.joinPage.SetActive(true);
            this.createPage.SetActive(false);
            this.SetButtonState(this.btn_join,true);
            this.SetButtonState(this.btn_create,false);
        }

        private void ChangeToCreatePart(GameObject btn)
        {
            this.joinPage.SetActive(false);
            this.createPage.SetActive(true);
            this.SetButtonState(this.btn_join,false);
            this.SetButtonState(this.btn_create,true);
        }

        /// <summary>
        /// The three option handlers act as a radio group. Each shows the "tik" child of its own
        /// option, hides the other two and records the matching TermsOfEntry. Every option object
        /// must have a child named "tik".
        /// </summary>
        private void SetToggleA(GameObject btn)
        {
            this.btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(true);
            this.btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(false);
			this.btn_needPower.transform.FindChild("tik").gameObject.SetActive(false);
            this.curEntryMode = TermsOfEntry.ReceiveAll;
        }

        private void SetToggleB(GameObject btn)
        {
            this.btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(false);
            this.btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(true);
			this.btn_needPower.transform.FindChild("tik").gameObject.SetActive(false);
            this.curEntryMode = TermsOfEntry.ReceiveNone;
        }

        private void SetToggleC(GameObject btn)
        {
            this.btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(false);
            this.btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(false);
			this.btn_needPower.transform.FindChild("tik").gameObject.SetActive(true);
            this.curEntryMode = TermsOfEntry.NeedPower;
        }

        private void OnCreateGuildBtnClick(GameObject btn)
        {
			// The name is read from UIInput.value. The description reads the label text, which may
			// hold the placeholder text when the field is empty.
			string inputName = this.guildNameInput.value;
			string inputDes  = this.guildDesInput.label.text;
            // The entry mode is copied into a local now, so a toggle change while the confirmation
            // popup is open does not alter the request.
            TermsOfEntry entryway = this.curEntryMode;
			int needpower;
			// TryParse leaves needpower at 0 when the text is not a whole number: "abc" or ""
			// gives 0 and "500" gives 500.
			int.TryParse(this.guildPowerNeedInput.label.text, out needpower);

            // Same cost lookup as OnWindowOpen: 1000 unless a "CreateGuildCost" setting overrides
            // it.
            float tempfloat = 1000;//the default
            foreach (GuildCommonSetting gcs in LocalData.Instance.GuildCommonSettingList)
            {
                if (gcs.ValueDescribe == "CreateGuildCost")
                {
                    tempfloat = gcs.CostValue;
                }
            }

            // Checks run in a fixed order and the first failure shows a short message and stops.
            // The order is forbidden words in the name, forbidden words in the description, blanks
            // or symbols in the name, an empty name, then too few diamonds.
            if (RandomNameManager.Instance.IsNameContainForbiddenWord(inputName))
            {
                MessageHelper.ShowShortMessage("帮会名不能包含敏感字符哟");

                return;
            }

            if (RandomNameManager.Instance.IsNameContainForbiddenWord(inputDes))
            {
                MessageHelper.ShowShortMessage("帮会简介不能包含敏感字符哟");
                return;
            }

            if (RandomNameManager.Instance.IsNameContainBlankOrSomeOhterSymbol(inputName))
            {
                MessageHelper.ShowShortMessage("帮会名不能包含空格符号哟");
                return;
            }

            if (inputName == string.Empty)
            {
                MessageHelper.ShowShortMessage("帮会名不能为空");
                return;
            }

            // Diamonds are only compared with the cost here, nothing is spent: 999 against a cost
            // of 1000 is refused and 1000 passes.
            if (User.Me.CurHero.Diamond < tempfloat)
            {
                MessageHelper.ShowShortMessage("您的剩余元宝不足！");
                return;
            }

            // The delegate captures the name, description, entry mode and power as read above. It
            // reads this.curBadgeID only when it runs, so a badge picked while the popup is open
            // is the one sent.
            System.Action action = delegate
            {
                GuildDataManager.Instance.AskToCreateGuild(inputName,this.curBadgeID, entryway, needpower, inputDes);
            };

            string message = "确认要以这些设置创建帮会吗？";

            // This method sends nothing itself; the request goes out only through the action given
            // to the popup under "action_yes".
            MMUIManager.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", message, "action_yes", action));

        }

        private void OnSearchGuildBtnClick(GameObject btn)
        {
            // The search text is taken from the input's label rather than its value. Only the
            // forbidden-word check is applied before the text goes to SearchGuild.
            string inputName = this.searchInput.label.text;

            if (RandomNameManager.Instance.IsNameContainForbiddenWord(inputName))
            {
                MessageHelper.ShowShortMessage("不能搜索敏感字符哟");

                return;
            }

            GuildDataManager.Instance.SearchGuild(inputName);
        }

        private void OnRefreshGuildBtnClick(GameObject btn)
        {
            // Asks for a new join list; the scroll changes when a "RefreshGuildList" message
            // arrives.
            GuildDataManager.Instance.RefreshJoinGuildList();

        }

        private void OnChooseBadgeBtnClick(GameObject btn)
        {
            // EventHandler updates the badge when a "ChooseAnGuildIcon" message arrives.
            MMUIManager.Instance.OpenWindow("ChooseGuildBadgePopup");

        }



        /// <summary>
        /// Discards every shown bar and builds one per entry in CurShowDataList. Unity's Destroy
        /// takes effect at the end of the frame, but the list is cleared at once so the old bars
        /// are not touched again.
        /// </summary>
        private void GuildScrollRefresh() 
        {
            for (int i = 0; i < this.ShowBarList.Count; i++)
            {
                Destroy(this.ShowBarList[i]); 

            }
            this.ShowBarList.Clear();

            for (int i = 0; i < GuildDataManager.Instance.CurShowDataList.Count; i++)
            {
                // Each bar gets its data before it is parented under the scroll's "itemParent"
                // child.
                GameObject tempBar = Instantiate(this.GuildInfoShowPrefeb) as GameObject;

                tempBar.GetComponent<GuildInfoShowBarUI>().InitGuildInfoShowBar(GuildDataManager.Instance.CurShowDataList[i]);
                tempBar.transform.parent = this.guildScroll.transform.FindChild("itemParent");
                // Assigning transform.parent keeps the world scale, so the local scale is reset to
                // 1 after reparenting.
                tempBar.transform.localScale = new Vector3(1, 1, 1);
               
                // Bars stack downward 210 units apart from y = 186: i = 0 sits at 186, i = 1 at
                // -24, i = 2 at -234.
                tempBar.transform.localPosition = new Vector3(-324,186-210*i, 0);

                this.ShowBarList.Add(tempBar);

            }
        }



        /// <summary>
        /// Styles a tab as selected or not. Both the sprite and the UIButton's normal sprite are
        /// set, so the button keeps this look after a hover or press ends. The child "Label" turns
        /// white when active and a muted colour otherwise.
        /// </summary>
        private void SetButtonState(GameObject obj, bool isActive) 
        {

            if (isActive)
            {
                obj.GetComponent<UISprite>().spriteName = "5.7_button_1";
                obj.GetComponent<UIButton>().normalSprite = "5.7_button_1";
                obj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().color= new Color(1,1,1,1);
            }
            else
            {
                obj.GetComponent<UISprite>().spriteName = "5.7_button_2";
                obj.GetComponent<UIButton>().normalSprite = "5.7_button_2";
                obj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().color=new Color(0.494117647f,0.560784314f,0.694117647f,1);
            }


        }


    }



}
