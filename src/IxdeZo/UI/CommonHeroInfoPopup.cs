/*
 * Shows another player's profile in a popup. OnInitialize wires its buttons onto objects that
 * LoadContent finds, so LoadContent must run first. OnWindowOpen takes the player, genius list and
 * button mode from the hashtable and sets up the apply and blacklist buttons. It then calls
 * RefreshUI and shows the hero model that matches the hero type. RefreshUI fills the labels and
 * rebuilds the genius items through RefreshGenius and GenerateGenius. It also resets the three pet
 * heads and selects the first pet, which goes through ChoosePetHead, ChoosePetModel and ShowPet.
 * Pet models are cached in PetsModelDic by pet ID and kept across opens; they are hidden, not
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Fashion;

namespace IxdeZo.UI
{
    public class CommonHeroInfoPopup : FensaVel.UI.MMUIBaseWindow
    {
        /// <summary>
        /// Parent of the genius items; RefreshGenius destroys all of its children before it
        /// rebuilds them.
        /// </summary>
        private Transform geniusInfo;
        private GameObject geniusPrefab;
        /// <summary>
        /// Resources folder prefix used by GenerateGenius, which appends either "emptyGenius" or
        /// "commonInfoGenius".
        /// </summary>
        private string path = "NewResource/Prefab/Common/";
        /// <summary>
        /// Keyed by genius slot number starting at 1, and the key sets the item's x position. It is
        /// replaced only when the open hashtable has "GeniusList"; otherwise the list from the
        /// previous open is kept.
        /// </summary>
        Dictionary<int, GeniusInfo> thisGeniusList = new Dictionary<int, GeniusInfo>();
        private GameObject btn_close;
        protected UILabel label_name;
        protected UILabel label_level;
        protected UILabel label_heroType;
        protected UILabel label_power;
        protected UISprite headIcon;
        protected UISprite headFrame;
        protected UILabel label_privilege;
        private UILabel label_curStage;
        private UILabel label_pvpInfo;
        private UILabel label_bonusScore;

        private UISprite userTypeIcon;
        private UILabel label_userType;
        private UISprite rebornIcon;
        private UILabel label_reborn;

        protected GameObject privilege;

        private Transform petBg;

        /// <summary>
        /// Genius slot k is placed at (k - 1) * distance + startX; for example key 3 gives 2 * 95.2
        /// - 237 = -46.6.
        /// </summary>
        float startX = -237;
        float distance = 95.2f;

        #region 公会
        private UISprite guild_spri;
        private UILabel label_guildName;
        #endregion

        private GameObject btn_apply;
        private GameObject btn_black;

        private AccountPetHeadHelper Pet1;
        private AccountPetHeadHelper Pet2;
        private AccountPetHeadHelper Pet3;
        private Wellavia.DragModel DragHeroModel;

        /// <summary>
        /// Maps pet slots 1 to 3 to their head widgets and is filled in LoadContent. RefreshUI
        /// indexes it with the keys of the player's pet slot dictionary.
        /// </summary>
        Dictionary<int, AccountPetHeadHelper> Pets = new Dictionary<int, AccountPetHeadHelper>();
        /// <summary>
        /// Cache of instantiated pet models by PetID. Entries stay for the life of the window and
        /// are only hidden between selections.
        /// </summary>
        Dictionary<int, GameObject> PetsModelDic = new Dictionary<int, GameObject>();

        /// <summary>
        /// Assigned in the inspector; OnWindowOpen shows only the model whose name is "Hero_"
        /// followed by the integer hero type.
        /// </summary>
        [SerializeField]
        GameObject[] HeroModels;
        /// <summary>
        /// Set from the "Hero" entry on open; if that entry is missing, the player from the
        /// previous open is kept.
        /// </summary>
        private PvpSimpleInfo thisHeroInfo;
        /// <summary>
        /// Every handler here targets objects that LoadContent looks up, and the pet loop is empty
        /// unless LoadContent has already filled Pets.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_black).onClick = SetOneBlack;
            // The friend request carries only the displayed player's UUID.
            UIEventListener.Get(btn_apply).onClick = go =>
            {
                var info = new FriendInfo();
                info.UUID = thisHeroInfo.HeroUUID;
                FriendsManager.Instance.SendFriendRequest(info);
            };
            foreach (var i in Pets)
            {
                UIEventListener.Get(i.Value.gameObject).onClick = ChoosePetHead;
            }
        }

        /// <summary>
        /// Child lookups are by object name, so renaming objects in the prefab breaks them. The
        /// user-type and reborn labels are searched only under their own icons. Dictionary.Add
        /// throws on a repeated key, so this may run only once per window instance.
        /// </summary>
        public override void LoadContent()
        {
            geniusInfo = MMUIHelper.FindDeepChild(gameObject, "geniusInfo");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_black = MMUIHelper.FindDeepChild(gameObject, "btn_black").gameObject;
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_pvpInfo = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_pvpInfo");
            label_curStage = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_curStage");
            label_bonusScore = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_bonusScore");
            label_heroType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_heroType");
            label_power = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");
            headIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headIcon");
            headFrame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headFrame");
            label_privilege = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_privilege");
            privilege = MMUIHelper.FindDeepChild(gameObject, "privilege").gameObject;

            userTypeIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "userTypeIcon");
            label_userType = MMUIHelper.FindDeepChild<UILabel>(userTypeIcon.gameObject, "label_userType");
            rebornIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "rebornIcon");
            label_reborn = MMUIHelper.FindDeepChild<UILabel>(rebornIcon.gameObject, "label_reborn");

            petBg = MMUIHelper.FindDeepChild(gameObject, "petBg");

            btn_apply = MMUIHelper.FindDeepChild(gameObject, "btn_apply").gameObject;

            guild_spri = MMUIHelper.FindDeepChild<UISprite>(gameObject, "guild_spri");
            label_guildName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_guildName");
            DragHeroModel = MMUIHelper.FindDeepChild<Wellavia.DragModel>(gameObject, "HeroModelBg");
            Pet1 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(gameObject, "Pet1");
            Pet2 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(gameObject, "Pet2");
            Pet3 = MMUIHelper.FindDeepChild<AccountPetHeadHelper>(gameObject, "Pet3");

            Pets.Add(1, Pet1);
            Pets.Add(2, Pet2);
            Pets.Add(3, Pet3);
        }

        public override void OnWindowOpen(Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Every open starts each hero model at a yaw of -180, however it was left before.
            foreach (var item in HeroModels)
            {
                item.transform.localEulerAngles = new Vector3(0, -180, 0);
            }

            if (hash.ContainsKey("Hero"))
            {
                thisHeroInfo = (hash["Hero"] as PvpSimpleInfo);
            }

            if (hash.ContainsKey("GeniusList"))
            {
                thisGeniusList = (hash["GeniusList"] as Dictionary<int, GeniusInfo>);
            }

            // Mode 0 hides both buttons. Mode 1 hides blacklist and centres apply, showing it only
            // when the player is not already a friend. Any other value shows both buttons at x =
            // 100 and x = -100. Without "InfoType", the buttons keep their state from the last
            // open.
            if (hash.ContainsKey("InfoType"))
            {
                // Parsing the ToString result accepts the value as either a boxed int or a numeric
                // string.
                int type = int.Parse(hash["InfoType"].ToString());
                if (type == 0)
                {
                    btn_apply.gameObject.SetActive(false);
                    btn_black.gameObject.SetActive(false);
                }
                else if (type == 1)
                {
                    btn_black.gameObject.SetActive(false);
                    // Find returns null when no friend has this UUID, which is what makes the
                    // apply button visible.
                    var data = FriendsManager.Instance.FriendsList.Find(t => t.UUID == thisHeroInfo.HeroUUID);
                    if (data == null)
                    {
                        btn_apply.SetActive(true);
                    }
                    else btn_apply.SetActive(false);
                    btn_apply.transform.localPosition = new Vector3(0, -737);
                }
                else
                {
                    btn_apply.gameObject.SetActive(true);
                    btn_black.gameObject.SetActive(true);
                    btn_apply.transform.localPosition = new Vector3(100, -737);
                    btn_black.transform.localPosition = new Vector3(-100, -737);
                }
            }

            // RefreshUI and the model loop below both read thisHeroInfo, so a "Hero" entry must
            // have been supplied on this or an earlier open.
            RefreshUI();
            foreach (var i in HeroModels)
            {
                // If no model name matches, every model is hidden and DragHeroModel keeps the
                // model it was last given.
                if (i.name == "Hero_" + (int)thisHeroInfo.HeroType)
                {
                    i.SetActive(true);
                    DragHeroModel.DragedModel = i;
                    var data = FashionManager.Instance.GetFashionCptData(thisHeroInfo);
                    // The body part of the fashion data is overridden with the player's upgrade
                    // level before the fashion is applied.
                    data.bodyID = thisHeroInfo.UpgradeLevel;
                    i.GetComponent<IxdeZo.Fashion.FashionCpt>().SetFashion(data, 0);
                }
                else
                {
                    i.SetActive(false);
                }
            }



        }

        /// <summary>
        /// Rebuilds every visible part of the popup from thisHeroInfo, so it can be called again
        /// after that field changes.
        /// </summary>
        public void RefreshUI()
        {
            label_heroType.text = FensaVel.UI.MMUIHelper.BuildString(Localization.Get("occupation"), ": ", HeroUIUtil.GetHeroTypeDes(thisHeroInfo.HeroType, thisHeroInfo.TotalLevel));
            label_power.text = FensaVel.UI.MMUIHelper.BuildString(Localization.Get("heroPower"), ": ", thisHeroInfo.FightPower);
            label_name.text = thisHeroInfo.UserHeroName;
            label_level.text = "Lv." + thisHeroInfo.CurLevel.ToString();
            // Find returns null when no stage has this ID, and the label is then left empty.
            var curStage = StageManager.Instance.StageInfoList.Find(t => t.ID == (int)(thisHeroInfo.CurMaxStage));
            label_curStage.text = curStage != null ? curStage.Name : string.Empty;
            label_pvpInfo.text = thisHeroInfo.CurrentPvpRank.ToString();
            label_bonusScore.text = thisHeroInfo.BonusScore.ToString();
            headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(thisHeroInfo.HeroType);
            headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(thisHeroInfo.FrameID);
            label_privilege.text = "VIP" + thisHeroInfo.Privilege.ToString();
            privilege.SetActive(thisHeroInfo.Privilege > 0);
            // CardType 0 hides the badge. Otherwise the sprite is "ding_10_" plus the type, so
            // type 2 gives "ding_10_2". The text is one string for type 1 and another for any
            // other nonzero type. The button's normalSprite is set as well, because NGUI's
            // UIButton restores the sprite to normalSprite when its state changes.
            if (thisHeroInfo.CardType == 0)
            {
                userTypeIcon.gameObject.SetActive(false);
            }
            else
            {
                userTypeIcon.gameObject.SetActive(true);
                userTypeIcon.spriteName = "ding_10_" + thisHeroInfo.CardType;
                userTypeIcon.GetComponent<UIButton>().normalSprite = "ding_10_" + thisHeroInfo.CardType;
                userTypeIcon.GetComponent<ButtonTips>().SetTips(thisHeroInfo.CardType == 1 ? "月卡用户" : "至尊卡用户");
                label_userType.text = thisHeroInfo.CardType == 1 ? "月卡用户" : "至尊卡用户";
            }

            // Zero or negative hides the badge; level 3, for example, shows sprite "ding_8_3" and
            // a text that begins with "3".
            if (thisHeroInfo.RebornLevel <= 0)
            {
                rebornIcon.gameObject.SetActive(false);
            }
            else
            {
                rebornIcon.gameObject.SetActive(true);
                rebornIcon.spriteName = "ding_8_" + thisHeroInfo.RebornLevel;
                rebornIcon.GetComponent<UIButton>().normalSprite = "ding_8_" + thisHeroInfo.RebornLevel;
                rebornIcon.GetComponent<ButtonTips>().SetTips(thisHeroInfo.RebornLevel + "转英雄");
                label_reborn.text = thisHeroInfo.RebornLevel + "转英雄";
            }

            RefreshGenius();

            // Clearing all three heads first leaves any slot missing from the player's data shown
            // as empty.
            foreach (var i in Pets)
            {
                i.Value.Refresh(null);
            }

            var dic = thisHeroInfo.CurrentPetSlot;

            // Reads keys 1 through Count, so the pet slot dictionary must hold consecutive keys
            // from 1 and no more than the three entries in Pets.
            for (int i = 1; i <= dic.Count; i++)
            {
                Pets[i].Refresh(dic[i]);
            }
            // Hides every cached model first, so a player with no pets shows no model.
            foreach (var i in PetsModelDic)
            {
                i.Value.SetActive(false);
            }
            // The first non-null pet in enumeration order is selected; ChoosePetHead then
            // highlights its head and shows its model.
            foreach (var i in dic)
            {
                if (i.Value != null)
                {
                    ChoosePetHead(Pets[i.Key].gameObject);
                    break;
                }
            }

            if (thisHeroInfo.MySimpleGuildData.IsInGuild)
            {
                guild_spri.gameObject.SetActive(true);

                // The guild icon sprite name is "5.8_tb_" followed by the guild icon ID.
                guild_spri.spriteName = "5.8_tb_" + (thisHeroInfo.MySimpleGuildData.GuildIconID).ToString();

                label_guildName.text = thisHeroInfo.MySimpleGuildData.GuildName;
            }
            else
            {
                guild_spri.gameObject.SetActive(false);
            }


        }

        /// <summary>
        /// Null entries in the list become empty placeholder items; each item's x position comes
        /// from its key, not from its order.
        /// </summary>
        public void RefreshGenius()
        {
            MMUIHelper.DestroyAllChildren(geniusInfo);
            foreach (var item in thisGeniusList)
            {
                var obj = GenerateGenius(item.Value);
                obj.transform.localPosition = new Vector3((item.Key - 1) * distance + startX, 0, 0);
            }
        }

        /// <summary>
        /// A head with no pet is ignored and leaves the current selection as it was. Otherwise
        /// every highlight is cleared, this head is highlighted, and its model is shown with the
        /// material that matches the pet's colour type.
        /// </summary>
        public void ChoosePetHead(GameObject btn)
        {
            var pet = btn.GetComponent<AccountPetHeadHelper>().thisPet;
            if (pet != null)
            {
                foreach (var i in Pets)
                {
                    i.Value.ChooseThis(false);
                }
                btn.GetComponent<AccountPetHeadHelper>().ChooseThis(true);
                ChoosePetModel(pet).GetComponent<PetMaterialCpt>().SetMaterial((int)pet.ColorType);
            }
        }

        /// <summary>
        /// Hides all cached models, then shows or creates this pet's model. The yaw is reset on
        /// each call: -161 for flying pets and 160 for the others.
        /// </summary>
        public GameObject ChoosePetModel(PetInfo pet)
        {
            foreach (var i in PetsModelDic)
            {
                i.Value.SetActive(false);
            }
            var obj = ShowPet(pet);
            if (pet.PetMoveType == PetMoveType.Fly)
            {
                obj.transform.localEulerAngles = new Vector3(0, -161, 0);
            }
            else
                obj.transform.localEulerAngles = new Vector3(0, 160, 0);

            return obj;
        }

        /// <summary>
        /// Reuses the cached model when one exists for this PetID. Otherwise it loads "PetModel\p"
        /// plus the ID (PetID 12 gives "PetModel\p12") and places it under petBg. The offset and
        /// scale depend on the move type, and the new model is cached.
        /// </summary>
        private GameObject ShowPet(PetInfo thisPet)
        {
            if (PetsModelDic.ContainsKey(thisPet.PetID) && PetsModelDic[thisPet.PetID] != null)
            {
                PetsModelDic[(thisPet.PetID)].SetActive(true);
            }
            else
            {
                var path = @"PetModel\" + "p" + thisPet.PetID;
                var theCpt = GameObject.Instantiate(FensaVel.ResourcesGetHelper.GetResource(path));
                // Layer 5 is Unity's built-in UI layer, so the model is drawn by the UI camera.
                MMUIHelper.SetLayer(theCpt, 5);

                theCpt.transform.SetParent(petBg.transform);

                if (thisPet.PetMoveType == PetMoveType.Fly)
                {
                    theCpt.transform.localPosition = new Vector3(7, -21, -82);
                    theCpt.transform.localScale = new Vector3(250, 250, 250);
                }
                else
                {
                    theCpt.transform.localPosition = new Vector3(-225, -252, -537);
                    theCpt.transform.localScale = new Vector3(200, 200, 200);
                }
                PetsModelDic.Add(thisPet.PetID, theCpt);
            }


            return PetsModelDic[(thisPet.PetID)];
        }

        /// <summary>
        /// Generates the genius.
        /// </summary>
        /// <returns>The genius.</returns>
        public GameObject GenerateGenius(GeniusInfo genius)
        {
            string thisPath = string.Empty;
            if (genius == null)
            {
                thisPath = path + "emptyGenius";
            }
            else
            {
                thisPath = path + "commonInfoGenius";
            }
            var obj = Instantiate(Resources.Load(thisPath)) as GameObject;
            if (obj.GetComponent<heroInfoGeniusItem>() != null)
            {
                obj.GetComponent<heroInfoGeniusItem>().RefreshUI(genius);
            }
            // Setting parent keeps the world transform, which is why the scale is set again
            // afterwards and RefreshGenius sets the local position.
            obj.transform.parent = geniusInfo;
            obj.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            return obj;
        }

        public void ClosePage(GameObject btn)
        {
            // The window is closed by its registered name, which must match the name the manager
            // opened it with.
            MMUIManager.Instance.CloseWindow("CommonHeroInfoPopup");
        }

        /// <summary>
        /// Searches the blacklist for the player's UUID. If it is found, a message is shown and
        /// nothing is added; otherwise the player is added with name and hero type, and a success
        /// message is shown.
        /// </summary>
        public void SetOneBlack(GameObject btn)
        {
            var uuid = thisHeroInfo.HeroUUID;
            foreach (var t in ChatRoomDataManager.Instance.MyBlackList)
            {
                if (t.HeroUUID == uuid)
                {
                    MessageHelper.ShowShortMessage("该玩家已在你的黑名单中！");
                    return;
                }
            }
            ChatRoomDataManager.Instance.AddToBlackList(uuid, thisHeroInfo.UserHeroName, thisHeroInfo.HeroType);
            MessageHelper.ShowShortMessage("成功将该玩家加入黑名单！");

        }


    }
}
