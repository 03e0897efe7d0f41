/*
 * Fills a player account popup from several global managers. LoadContent looks up each widget once
 * by child name and maps the three pet head helpers to slot keys 1 to 3. OnInitialize wires the
 * close and rename buttons and subscribes to the "Data" message channel. Each window open
 * repopulates the labels and rebuilds the genius row. While the popup is active, a "ChangeName"
 * message on that channel refreshes the text and icons but not the genius row, and OnDestroy
 * removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class AccountDetailPopupUI : MMUIBaseWindow
    {
        private GameObject baseInfo;
        private GameObject detailInfo;
        private GameObject closeButton;
        private UISprite headIcon;
        private UISprite headFrame;

        private GameObject privilege;
        private UILabel label_privilege;
        private UILabel label_nameTitle;
        private UILabel label_level;
        private UILabel label_guildName;
        private UISprite guild_spri;
        private GameObject btn_changeName;
        private GameObject btn_changeFrame;

        private UISprite userTypeIcon;
        private UILabel label_userType;
        private UISprite rebornIcon;
        private UILabel label_reborn;
        private UILabel label_heroType;
        private UILabel label_power;

        private UILabel label_curStage;
        private UILabel label_rebornInfo;
        private UILabel label_bonusScore;
        private UILabel label_pvpInfo;
        private UILabel label_friendInfo;
        private UILabel label_geniusInfo;
        private UILabel label_dungeonInfo;
        private UILabel label_secretStageInfo;

        private UILabel label_id;

        private Transform geniusPanel;

        /// <summary>
        /// Prefabs that GenerateGenius clones, one for a filled genius slot and one for an empty
        /// slot; they are public so Unity serializes them on the window.
        /// </summary>
        public GameObject commonInfoGenius;
        public GameObject emptyGenius;
        /// <summary>
        /// Layout of the genius row: slot key k is placed at x = (k - 1) * distance + startX, so
        /// key 1 sits at -237 and key 3 at -46.6.
        /// </summary>
        private float startX = -237.0f;
        private float distance = 95.2f;

        private AccountPetHeadHelper Pet1;
        private AccountPetHeadHelper Pet2;
        private AccountPetHeadHelper Pet3;
        /// <summary>
        /// Maps pet slot keys 1, 2 and 3 to their head widgets, matching the one-based indices
        /// RefreshUI reads from the current pet slot list.
        /// </summary>
        private Dictionary<int, AccountPetHeadHelper> Pets=new Dictionary<int,AccountPetHeadHelper>(); 
        #region Override
        /// <summary>
        /// Subscribes EventHandler to a message channel; OnInitialize passes "Data", the same
        /// channel OnDestroy unsubscribes from.
        /// </summary>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Messages are ignored while the popup is hidden, so a rename made elsewhere only redraws
        /// the labels when this window is showing; every key other than "ChangeName" is ignored.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf)
            {
                if (key == "ChangeName")
                {
                    RefreshUI();
                }
            }
        }

        public override void LoadContent()
        {
            // Widgets under baseInfo, detailInfo and privilege are searched relative to those
            // containers, so the containers must be resolved first.
            base.LoadContent();
            baseInfo = MMUIHelper.FindDeepChild(this.gameObject, "baseInfo").gameObject;
            detailInfo = MMUIHelper.FindDeepChild(this.gameObject, "detailInfo").gameObject;
            closeButton = MMUIHelper.FindDeepChild(this.gameObject, "closeButton").gameObject;
            headIcon = MMUIHelper.FindDeepChild<UISprite>(baseInfo, "headIcon");
            headFrame = MMUIHelper.FindDeepChild<UISprite>(baseInfo, "headFrame");
            privilege = MMUIHelper.FindDeepChild(baseInfo, "privilege").gameObject;
            label_privilege = MMUIHelper.FindDeepChild<UILabel>(privilege, "label_privilege");
            label_nameTitle = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_nameTitle");
            label_level = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_level");
            btn_changeName = MMUIHelper.FindDeepChild(this.gameObject, "btn_changeName").gameObject;
            btn_changeFrame = MMUIHelper.FindDeepChild(this.gameObject, "btn_changeFrame").gameObject;
            userTypeIcon = MMUIHelper.FindDeepChild<UISprite>(baseInfo, "userTypeIcon");
            label_userType = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_userType");
            rebornIcon = MMUIHelper.FindDeepChild<UISprite>(baseInfo, "rebornIcon");
            label_reborn = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_reborn");
            label_heroType = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_heroType");
            label_power = MMUIHelper.FindDeepChild<UILabel>(baseInfo, "label_power");
            label_curStage = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_curStage");
            label_rebornInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_rebornInfo");
            label_bonusScore = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_bonusScore");
            label_pvpInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_pvpInfo");
            label_friendInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_friendInfo");
            label_geniusInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_geniusInfo");
            label_dungeonInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_dungeonInfo");
            label_secretStageInfo = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_secretStageInfo");
            label_id = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_id");
            guild_spri = MMUIHelper.FindDeepChild<UISprite>(detailInfo, "guild_spri");
            label_guildName = MMUIHelper.FindDeepChild<UILabel>(detailInfo, "label_guildName");

            geniusPanel = MMUIHelper.FindDeepChild(this.gameObject, "geniusPanel");

            Pet1 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(this.gameObject, "Pet1");
            Pet2 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(this.gameObject, "Pet2");
            Pet3 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(this.gameObject, "Pet3");

            // Keys start at 1 to line up with the PetManager slot indices used in RefreshUI.
            Pets.Add(1,Pet1);
            Pets.Add(2,Pet2);
            Pets.Add(3,Pet3);
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Assigning onClick replaces any earlier handler on the button rather than adding
            // another one.
            UIEventListener.Get(closeButton).onClick = ClosePage;
            UIEventListener.Get(btn_changeName).onClick = ChangeName;
            UIEventListener.Get(btn_changeFrame).onClick = ChangeFrame;
            Register("Data");
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Text and icons are refreshed before the genius row is rebuilt; both read the current
            // hero from User.Me.
            RefreshUI();
            RefreshGenius();
        }

        #endregion

        #region Function

        /// <summary>
        /// Everything is read from global state on each call, so the method can be rerun at any
        /// time, as EventHandler does after a rename.
        /// </summary>
        private void RefreshUI()
        {
            //Base Info
            headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(User.Me.CurHero);
            headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(User.Me.CurHero.FrameID);
            label_privilege.text = "VIP" + PrivilegeManager.Instance.UserPrivilege.ToString();
            // The VIP badge is hidden only for PrivilegeVip.None; its label text is still written
            // first.
            privilege.SetActive(!(PrivilegeManager.Instance.UserPrivilege == PrivilegeVip.None));
            label_nameTitle.text = User.Me.CurHero.UserHeroName;
            label_level.text = "Lv" + User.Me.CurHero.CurLevel.ToString();

            if (MonthCardManager.Instance.CurrentUserType == PrivilegeType.Normal)
            {
                userTypeIcon.gameObject.SetActive(false);
            }
            else
            {
                userTypeIcon.gameObject.SetActive(true);
                // The sprite suffix is the user type's integer value minus one, so a type with
                // value 2 gives "ding_10_1". The caption has one text for MonthCard and another
                // for every other non-Normal type.
                userTypeIcon.spriteName = "ding_10_" +
                                      ((int) (MonthCardManager.Instance.CurrentUserType - 1)).ToString();
                label_userType.text = MonthCardManager.Instance.CurrentUserType == PrivilegeType.MonthCard
                                          ? "月卡用户"
                                          : "至尊卡用户";
            }

            // A reborn level of zero or below hides the icon; level 3 would show sprite "ding_8_3"
            // with a matching caption.
            if (UpgradeManager.Instance.ReBornLevel <= 0)
            {
                rebornIcon.gameObject.SetActive(false);
            }
            else
            {
                rebornIcon.gameObject.SetActive(true);
                rebornIcon.spriteName = "ding_8_" + (UpgradeManager.Instance.ReBornLevel).ToString();
                label_reborn.text = UpgradeManager.Instance.ReBornLevel.ToString() + "转英雄";
            }

            label_heroType.text = HeroUIUtil.GetHeroTypeDes(User.Me.CurHero.HeroType, (int)UpgradeManager.Instance.currentLevel);
            label_power.text = User.Me.CurHero.TotalPower.ToString();

            //Detail Info
            label_curStage.text = StageManager.Instance.CurrentStage.Name;
            label_rebornInfo.text = UpgradeManager.Instance.UpgradeLevel.ToString();
            label_bonusScore.text = User.Me.CurHero.BonusScore.ToString();
            label_pvpInfo.text = User.Me.CurHero.TopPvpRank.ToString();
            // The friend count is shown against a fixed 100.
            label_friendInfo.text = FriendsManager.Instance.FriendsList.Count.ToString() + "/100"; 
            label_geniusInfo.text = User.Me.CurHero.GeniusList.Count.ToString();
            label_dungeonInfo.text = DungeonManager.Instance.GetFarthestDungeonName();
            // The label is cleared first so text from an earlier open does not persist when the
            // current secret stage ID is 0.
            label_secretStageInfo.text = string.Empty;
            if (SecretStageManager.Instance.CurrentSecretInfo.ID != 0)
            {
                label_secretStageInfo.text = SecretStageManager.Instance.CurrentSecretInfo.ToString();
            }

            label_id.text = "id: " + User.Me.CurHero.HeroUUID;

            // Every pet head is first reset with null, then only slots 1 through the slot count
            // are filled; with two current slots, Pet3 stays empty.
            foreach (var item in Pets)
            {
                item.Value.Refresh(null);
            }
            for (int i = 1; i <= PetManager.Instance.CurrentPetSlot.Count; i++)
            {
                Pets[i].Refresh(PetManager.Instance.CurrentPetSlot[i]);
            }
            // The guild icon and name are shown only for a player in a guild; otherwise the icon
            // is hidden and label_guildName keeps its previous text.
            if (GuildDataManager.Instance.MyCurrentGuildStatus.IsInGuild)
            {
                guild_spri.gameObject.SetActive(true);
                guild_spri.spriteName = "5.8_tb_" + GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID;
                label_guildName.text = GuildDataManager.Instance.MyCurrentGuildStatus.BasicGuildData.GuildName;
            }
            else
            {
                guild_spri.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Rebuilds the genius row from scratch. Existing children are destroyed, then one item is
        /// created for each entry in GeniusSlotInfo and placed by its slot key; for example, key 5
        /// goes to 4 * 95.2 - 237 = 143.8.
        /// </summary>
        public void RefreshGenius()
        {
            MMUIHelper.DestroyAllChildren(geniusPanel);
            foreach (KeyValuePair<int,GeniusInfo> each in User.Me.CurHero.GeniusSlotInfo)
            {
                GameObject geniusItem = GenerateGenius(each.Value);
                geniusItem.transform.localPosition = new Vector3((each.Key - 1) * distance + startX, 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// A null GeniusInfo marks an empty slot and gets the empty prefab. Both branches parent
        /// the clone to geniusPanel and scale it to 0.85.
        /// </summary>
        public GameObject GenerateGenius(GeniusInfo genius)
        {
            if (genius == null)
            {
                GameObject empty = (GameObject)Instantiate(emptyGenius);
                empty.transform.parent = geniusPanel;
                empty.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                return empty;
            }
            GameObject i = (GameObject)Instantiate(commonInfoGenius);
            i.GetComponent<heroInfoGeniusItem>().RefreshUI(genius);
            i.transform.parent = geniusPanel;
            i.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
            return i;
        }

        private void ClosePage(GameObject button)
        {
            // Closes this popup through the UI manager by its window name.
            MMUIManager.Instance.CloseWindow("AccountDetailPopup");
        }

        private void ChangeName(GameObject btn)
        {
            MMUIManager.Instance.OpenWindow("ChangeNamePopup");
        }

        private void ChangeFrame(GameObject btn)
        {
        }
        #endregion
    }
}
