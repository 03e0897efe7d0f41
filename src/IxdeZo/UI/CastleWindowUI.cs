/*
 * Drives the castle hub screen: it finds its buttons and their badge, discount, double-reward,
 * lock and portrait child objects by name, wires their clicks, and keeps those markers in step
 * with several singleton managers. LoadContent fills every object field, and OnInitialize then
 * uses those fields to attach click handlers and to subscribe to the new-item event and the "Data"
 * message channel; OnDestroy removes both subscriptions. Each OnWindowOpen re-runs the badge, lock
 * and hero-portrait refreshes, while later changes arrive through HandleNewLogicChange and
 * EventHandler. Update polls the offline-reward countdown every frame, and ContentBtnClick routes
 * each click by the button's object name to a window or manager call.
 */
using System;
using System.Collections;
using DG.Tweening;
using IxdeZo.Data;
using IxdeZo.Stage;
using IxdeZo.Utils;
using FensaVel.Guider;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// Marked for XLua so Lua code can call into the class and its methods can be hotfixed from
    /// Lua.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class CastleWindowUI : MMUIBaseWindow
    {
        /// <summary>
        /// Button objects resolved in LoadContent; their object names matter, because
        /// ContentBtnClick picks its action by switching on button.name.
        /// </summary>
        GameObject btn_weapon;

        GameObject btn_store;

        GameObject btn_dungeon;

        GameObject btn_signIn;

        /// <summary>
        /// Found under the child named btn_map, and unlike the other buttons its click goes to
        /// OpenBigMap rather than ContentBtnClick.
        /// </summary>
        GameObject btn_bigMap;

        GameObject btn_pvp;

        GameObject btn_friend;

        GameObject btn_activity;

        GameObject btn_purchase;

        GameObject btn_monthcard;

        GameObject btn_team;

        GameObject btn_rank;

        GameObject btn_offLineReward;

        GameObject btn_sevenDay;

        GameObject btn_adventure;

        GameObject btn_worldBoss;

        /// <summary>
        /// Child of the offline-reward button that shows either the minutes:seconds countdown or
        /// the ready caption, rewritten by RefreshOfflineReward on every frame while the feature is
        /// open.
        /// </summary>
        UILabel label_time;

        GameObject btn_genius;

        /// <summary>
        /// Resolved from the child named btn_consorita, which is why ContentBtnClick matches that
        /// name for the guild case.
        /// </summary>
        GameObject btn_guild;

        //new

        GameObject weapon_new;

        /// <summary>
        /// Discount sprites carry a child UILabel named Label, whose text RefreshNewLogic rewrites
        /// with the current discount.
        /// </summary>
        GameObject weapon_discount;

        GameObject store_new;

        GameObject store_discount;

        GameObject dungeon_new;

        /// <summary>
        /// Double-reward sprites; RefreshNewLogic keeps each hidden until its module is in the
        /// unlocked list, and after that mirrors the matching double-reward flag.
        /// </summary>
        GameObject dungeon_double;

        GameObject sign_new;

        GameObject pvp_new;

        GameObject pvp_double;

        GameObject team_double;

        GameObject friend_new;

        GameObject activity_new;

        GameObject monthcard_new;

        GameObject sevenDay_new;

        GameObject purchase_new;

        GameObject genius_new;

        GameObject guild_new;

        GameObject bigMap_new;

        //unlocked
        GameObject dungeon_lockObj;
        /// <summary>
        /// Lock overlays are taken from direct children named lock. RefreshBtnUnlockState writes
        /// the unlock stage into their label child and hides each one once its module is unlocked.
        /// </summary>
        GameObject pvp_lockObj;
        GameObject team_lockObj;
        GameObject genius_lockObj;
        GameObject guild_lockObj;
        GameObject adv_lockObj;
        GameObject worldBoss_lockObj;

        /// <summary>
        /// Four alternative portrait objects, one per hero type; RefreshSpineUI leaves at most one
        /// of them active.
        /// </summary>
        GameObject lihuiSpine_1;
        GameObject lihuiSpine_2;
        GameObject lihuiSpine_3;
        GameObject lihuiSpine_4;

        /// <summary>
        /// Subscribed to NewLogicManager.NewLogicEvent in OnInitialize. Any of the listed keys
        /// triggers a full badge refresh, and a key outside both lists is ignored.
        /// </summary>
        public void HandleNewLogicChange(string key)
        {
            if (key == "NewMakeEquipDataChange" ||
                key == "NewStoreReward" ||
                key == "NewSignGet" ||
                key == "NewBigMapChest") {
                    RefreshNewLogic ();
            }

            // The two key lists share no entry, so one event causes at most one refresh.
            if (key == "NewActivity" ||
                key == "NewCard" ||
                key == "NewTaskGet" ||
                key == "NewPrivilege" ||
                key == "NewPet" ||
                key == "NewGuild") {
                    RefreshNewLogic ();
            }
        }

        /// <summary>
        /// Rebuilds every badge from scratch. It first clears or directly assigns each badge, then
        /// turns on those whose manager flags are set, so a flag that has gone false since the last
        /// call hides its badge.
        /// </summary>
        void RefreshNewLogic()
        {
            float discountTemp;
            float discountTemp2;
            float discountTemp3;
            float discountTemp4;
            // The weapon, dungeon and pvp badges are cleared here and are not switched on again
            // anywhere in this method.
            weapon_new.SetActive(false);
            store_new.SetActive(false);
            dungeon_new.SetActive(false);
            sign_new.SetActive(false);
            pvp_new.SetActive(false);
            friend_new.SetActive(false);
            activity_new.SetActive(false);
            monthcard_new.SetActive(false);
            bigMap_new.SetActive(false);
            sevenDay_new.SetActive(Singleton<NewLogicManager>.Instance.HasNewHappySeven);
            purchase_new.SetActive(Singleton<NewLogicManager>.Instance.HasNewVipReward);
            // The genius badge shows when there is either a new genius entry or an available one.
            genius_new.SetActive(Singleton<NewLogicManager>.Instance.HaveNewGenius || Singleton<NewLogicManager>.Instance.HaveAvailableGenius);
            guild_new.SetActive(Singleton<NewLogicManager>.Instance.HasNewGuild);

            // The store badge combines two sources: a store reward or a pet drawing.
            if (Singleton<NewLogicManager>.Instance.HasNewStoreReward || Singleton<NewLogicManager>.Instance.HasNewPetDrawing) {
                store_new.SetActive (true);
            }

            if (Singleton<NewLogicManager>.Instance.hasNewSign) {
                sign_new.gameObject.SetActive (true);
            }

            if (Singleton<NewLogicManager>.Instance.HasNewApply || Singleton<NewLogicManager>.Instance.HasFriendsReward) {
                friend_new.SetActive (true);
            }

            if (Singleton<NewLogicManager>.Instance.HasNewActivity) {
                activity_new.SetActive (true);
            }

            if (Singleton<NewLogicManager>.Instance.HasNewCard) {
                monthcard_new.SetActive (true);
            }

            if (Singleton<NewLogicManager>.Instance.HasNewChestInBigMap) {
                bigMap_new.SetActive (true);
            }
                
            // Discount labels show the stored discount times ten followed by a suffix character;
            // for example, a MakeDiscount of 0.85 becomes 8.5 on the label.
            weapon_discount.SetActive(Singleton<EDActivityManager>.Instance.IsMakeEquipActivity);

            if (Singleton<EDActivityManager>.Instance.IsMakeEquipActivity)
            {
                UILabel cotTemp = MMUIHelper.FindDeepChild<UILabel>(weapon_discount, "Label");
                discountTemp = (float)Singleton<EDActivityManager>.Instance.MakeDiscount * 10;
                cotTemp.text = discountTemp.ToString() + "折";
            }

            // The store discount sprite shows during either the genius or the pet activity. When
            // both are on, the genius discount is the one written to the label.
            store_discount.SetActive(Singleton<EDActivityManager>.Instance.IsInGeniusActivity || Singleton<EDActivityManager>.Instance.IsInPetActivity);

            if(Singleton<EDActivityManager>.Instance.IsInGeniusActivity)
            {
                // A positive GeniusDiscountEx overrides the base GeniusDiscount, while zero or a
                // negative value falls back to GeniusDiscount.
                if (Singleton<EDActivityManager>.Instance.GeniusDiscountEx > 0)
                {
                    UILabel cotTemp = MMUIHelper.FindDeepChild<UILabel>(store_discount, "Label");
                    discountTemp2 = (float)Singleton<EDActivityManager>.Instance.GeniusDiscountEx * 10;
                    cotTemp.text = discountTemp2.ToString() + "折";
                }
                else
                {
                    UILabel cotTemp2 = MMUIHelper.FindDeepChild<UILabel>(store_discount, "Label");
                    discountTemp3 = (float)Singleton<EDActivityManager>.Instance.GeniusDiscount * 10;
                    cotTemp2.text = discountTemp3.ToString() + "折";
                }
            }
            else
            {
                // Reached whenever the genius activity is off, including when the pet activity is
                // also off; in that case the label is written on a sprite that was just hidden.
                UILabel cotTemp = MMUIHelper.FindDeepChild<UILabel>(store_discount, "Label");
                discountTemp4 = (float)Singleton<EDActivityManager>.Instance.PetDiscount * 10;
                cotTemp.text = discountTemp4.ToString() + "折";
            }

            // A locked module never shows a double-reward marker, even while its activity flag is
            // set. The Artifact module governs the dungeon button here.
            if (!Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Artifact))
            {
                dungeon_double.SetActive(false);
            }
            else
            {
                dungeon_double.SetActive(Singleton<EDActivityManager>.Instance.IsDungeonRewardDouble);
            }
                
            if (!Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.PVP))
            {
                pvp_double.SetActive(false);
            }
            else
            {
                pvp_double.SetActive(Singleton<EDActivityManager>.Instance.IsPvpRewardDouble);
            }

            if (!Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Team))
            {
                team_double.SetActive(false);
            }
            else
            {
                team_double.SetActive(Singleton<EDActivityManager>.Instance.IsSecretRewardDouble);
            }

            // The month-card button caption depends on IsCardOpen, the same flag OnWindowOpen uses
            // to show the rank and activity buttons.
            if( Singleton<MonthCardManager>.Instance.IsCardOpen)
                MMUIHelper.FindDeepChild<UILabel>(btn_monthcard,"label").text = "月卡";
            else
                MMUIHelper.FindDeepChild<UILabel>(btn_monthcard,"label").text = "福利";
            
        }

        // 注册
        public void Register(string type)
        {
            // Adds EventHandler as a listener for the given message type. OnInitialize registers
            // "Data", and that is the type OnDestroy removes.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        /// <summary>
        /// Listens on the Data channel. Messages are ignored while the window object is inactive,
        /// so changes made while it is hidden are picked up by the refreshes in OnWindowOpen
        /// instead.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf)
            {
                if (key == "ModuleUnlock")
                {
                    RefreshBtnUnlockState();
                }
                if (key == "ReceiveSevenDay")
                {
                    // Hides the seven-day button once the manager reports that event as closed.
                    btn_sevenDay.SetActive(!Singleton<HappySevenDayManager>.Instance.IsSevenDayClose);
                }
            }
        }

        /// <summary>
        /// Runs every frame, so the offline-reward countdown label ticks and the ready state is
        /// noticed as soon as the time passes.
        /// </summary>
        void Update()
        {
            RefreshOfflineReward();
        }

        /// <summary>
        /// Resolves all object fields by child name, so the prefab hierarchy must contain every
        /// name used here. OnInitialize and all refresh methods rely on these fields being filled.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // The weapon, store and dungeon buttons are searched only under ContentBg; all other
            // buttons are searched from the window root.
            GameObject btn_contentBg = MMUIHelper.FindDeepChild(gameObject, "ContentBg").gameObject;
            btn_weapon = MMUIHelper.FindDeepChild(btn_contentBg, "btn_weapon").gameObject;
            btn_store = MMUIHelper.FindDeepChild(btn_contentBg, "btn_store").gameObject;
            btn_dungeon = MMUIHelper.FindDeepChild(btn_contentBg, "btn_dungeon").gameObject;
            btn_signIn = MMUIHelper.FindDeepChild(gameObject, "btn_signIn").gameObject;
            btn_bigMap = MMUIHelper.FindDeepChild(gameObject, "btn_map").gameObject;
            btn_pvp = MMUIHelper.FindDeepChild(gameObject, "btn_pvp").gameObject;
            btn_friend = MMUIHelper.FindDeepChild(gameObject, "btn_friend").gameObject;
            btn_genius = MMUIHelper.FindDeepChild(gameObject, "btn_genius").gameObject;
            btn_activity = MMUIHelper.FindDeepChild(gameObject, "btn_activity").gameObject;
            btn_purchase = MMUIHelper.FindDeepChild(gameObject, "btn_purchase").gameObject;
            btn_monthcard = MMUIHelper.FindDeepChild(gameObject,"btn_monthcard").gameObject;
            btn_team = MMUIHelper.FindDeepChild(gameObject, "btn_team").gameObject;
            btn_rank = MMUIHelper.FindDeepChild(gameObject, "btn_rank").gameObject;
            btn_offLineReward = MMUIHelper.FindDeepChild(gameObject, "btn_offLineReward").gameObject;
            btn_sevenDay = MMUIHelper.FindDeepChild(gameObject, "btn_sevenDay").gameObject;
            btn_adventure = MMUIHelper.FindDeepChild(gameObject, "btn_adventure").gameObject;
            btn_worldBoss = MMUIHelper.FindDeepChild(gameObject, "btn_worldBoss").gameObject;
            // The countdown label is looked up inside the offline-reward button rather than the
            // whole window.
            label_time = MMUIHelper.FindDeepChild<UILabel>(btn_offLineReward, "label_time");
            btn_guild = MMUIHelper.FindDeepChild(gameObject, "btn_consorita").gameObject;

            //new
            guild_new = MMUIHelper.FindDeepChild(btn_guild,"haveNew").gameObject;
            // Badge and discount markers are looked up inside their own button, so each button can
            // use the same child names haveNew, discount_spr and double_spr.
            weapon_new = MMUIHelper.FindDeepChild(btn_weapon, "haveNew").gameObject;
            weapon_discount = MMUIHelper.FindDeepChild(btn_weapon, "discount_spr").gameObject;
            store_new = MMUIHelper.FindDeepChild(btn_store, "haveNew").gameObject;
            store_discount = MMUIHelper.FindDeepChild(btn_store, "discount_spr").gameObject;
            dungeon_new = MMUIHelper.FindDeepChild(btn_dungeon, "haveNew").gameObject;
            dungeon_double = MMUIHelper.FindDeepChild(btn_dungeon, "double_spr").gameObject;
            sign_new = MMUIHelper.FindDeepChild(btn_signIn, "haveNew").gameObject;
            pvp_new = MMUIHelper.FindDeepChild(btn_pvp, "haveNew").gameObject;
            pvp_double = MMUIHelper.FindDeepChild(btn_pvp, "double_spr").gameObject;
            team_double = MMUIHelper.FindDeepChild(btn_team, "double_spr").gameObject;
            friend_new = MMUIHelper.FindDeepChild(btn_friend, "haveNew").gameObject;
            activity_new = MMUIHelper.FindDeepChild(btn_activity, "haveNew").gameObject;
            monthcard_new = MMUIHelper.FindDeepChild(btn_monthcard,"haveNew").gameObject;
            sevenDay_new = MMUIHelper.FindDeepChild(btn_sevenDay, "haveNew").gameObject;
            purchase_new = MMUIHelper.FindDeepChild(btn_purchase, "haveNew").gameObject;

            // lock
            dungeon_lockObj = btn_dungeon.transform.FindChild("lock").gameObject;
            // Transform.FindChild looks only at direct children (or an explicit path), unlike the
            // deep search used for the other markers.
            pvp_lockObj = btn_pvp.transform.FindChild("lock").gameObject;
            team_lockObj = btn_team.transform.FindChild("lock").gameObject;
            genius_lockObj = btn_genius.transform.FindChild("lock").gameObject;
            guild_lockObj = btn_guild.transform.FindChild("lock").gameObject;
            adv_lockObj = btn_adventure.transform.FindChild("lock").gameObject;
            worldBoss_lockObj = btn_worldBoss.transform.FindChild("lock").gameObject;

            genius_new = MMUIHelper.FindDeepChild(btn_genius,"haveNew").gameObject;

            bigMap_new = MMUIHelper.FindDeepChild(btn_bigMap, "haveNew").gameObject;

            // Portrait objects are searched from the window root.
            lihuiSpine_1 = MMUIHelper.FindDeepChild(gameObject, "lihuiSpine_1").gameObject;
            lihuiSpine_2 = MMUIHelper.FindDeepChild(gameObject, "lihuiSpine_2").gameObject;
            lihuiSpine_3 = MMUIHelper.FindDeepChild(gameObject, "lihuiSpine_3").gameObject;
            lihuiSpine_4 = MMUIHelper.FindDeepChild(gameObject, "lihuiSpine_4").gameObject;
        }

        /// <summary>
        /// Depends on the fields set in LoadContent. It wires the content buttons to one shared
        /// handler that dispatches by object name, and subscribes to NewLogicEvent; OnDestroy
        /// undoes both the subscription and the "Data" registration.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Data");

            UIEventListener.Get(btn_weapon).onClick = ContentBtnClick;
            UIEventListener.Get(btn_store).onClick = ContentBtnClick;
            UIEventListener.Get(btn_dungeon).onClick = ContentBtnClick;
            UIEventListener.Get(btn_signIn).onClick = ContentBtnClick;
            UIEventListener.Get(btn_pvp).onClick = ContentBtnClick;
            UIEventListener.Get(btn_friend).onClick = ContentBtnClick;
            UIEventListener.Get(btn_activity).onClick = ContentBtnClick;
            UIEventListener.Get(btn_purchase).onClick = ContentBtnClick;
            UIEventListener.Get(btn_monthcard).onClick = ContentBtnClick;
            UIEventListener.Get(btn_rank).onClick = ContentBtnClick;
            UIEventListener.Get(btn_offLineReward).onClick = ContentBtnClick;
            UIEventListener.Get(btn_team).onClick = ContentBtnClick;
            UIEventListener.Get(btn_sevenDay).onClick = ContentBtnClick;
            UIEventListener.Get(btn_genius).onClick = ContentBtnClick;
            UIEventListener.Get(btn_guild).onClick = ContentBtnClick;
            UIEventListener.Get(btn_adventure).onClick = ContentBtnClick;
            UIEventListener.Get(btn_worldBoss).onClick = ContentBtnClick;
            Singleton<NewLogicManager>.Instance.NewLogicEvent += this.HandleNewLogicChange;

            // The big map is the only button given its own click handler.
            UIEventListener.Get(btn_bigMap).onClick = OpenBigMap;
        }

        /// <summary>
        /// Unsubscribes both listeners so the singletons stop calling into this window once it is
        /// destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<NewLogicManager>.Instance.NewLogicEvent -= this.HandleNewLogicChange;
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }
            
        /// <summary>
        /// Refreshes all state on each open, because EventHandler skips messages while the window
        /// is inactive.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // RefreshBtnUnlockState runs after RefreshNewLogic and may hide the purchase and
            // month-card buttons that RefreshNewLogic has just labelled.
            RefreshNewLogic();
            RefreshBtnUnlockState();
            RefreshSpineUI();
            btn_sevenDay.SetActive(!Singleton<HappySevenDayManager>.Instance.IsSevenDayClose);
            // The rank and activity buttons follow the month-card flag rather than a flag of their
            // own.
            btn_rank.SetActive(Singleton<MonthCardManager>.Instance.IsCardOpen);
            btn_activity.SetActive(Singleton<MonthCardManager>.Instance.IsCardOpen);

            // Done last, once the visibility of every button above has been settled.
            MMUIHelper.FindDeepChild(gameObject, "buttonArray").GetComponent<UIGrid>().enabled = true;
        }

        // 解锁状态
        void RefreshBtnUnlockState()
        {
            // Writes each lock label from its module's unlock stage before any lock is shown, so a
            // lock left visible already has the right text. For example, an UnlockStage of 12 puts
            // 12 between the fixed prefix and suffix. Also called from EventHandler on
            // ModuleUnlock.
            this.dungeon_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Artifact].UnlockStage.ToString() + "关";
            this.pvp_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.PVP].UnlockStage.ToString() + "关";
            this.team_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Team].UnlockStage.ToString() + "关";
            this.genius_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Genius].UnlockStage.ToString() + "关";
            this.guild_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Guild].UnlockStage.ToString() + "关";
            this.adv_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Adventure].UnlockStage.ToString() + "关";
            this.worldBoss_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.WorldBoss].UnlockStage.ToString() + "关";

            // Showing every lock and then hiding the unlocked ones resets any state left from an
            // earlier call.
            this.dungeon_lockObj.SetActive(true);
            this.pvp_lockObj.SetActive(true);
            this.team_lockObj.SetActive(true);
            this.genius_lockObj.SetActive(true);
            this.guild_lockObj.SetActive(true);
            this.adv_lockObj.SetActive(true);
            this.worldBoss_lockObj.SetActive(true);

            // Each lock is hidden independently, based on whether its own module is in
            // UnlockedModuleList.
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Artifact)) { this.dungeon_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.PVP)) { this.pvp_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Team)) { this.team_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Genius)) { this.genius_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Guild)) { this.guild_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Adventure)) { this.adv_lockObj.SetActive(false); }
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.WorldBoss)) { this.worldBoss_lockObj.SetActive(false); }
            // The purchase and month-card buttons follow the payment flag; because they are set
            // here, a ModuleUnlock message re-evaluates them as well.
            btn_purchase.SetActive(Singleton<SDKPayMentManager>.Instance.IsPurchaseOpen);
            btn_monthcard.SetActive(Singleton<SDKPayMentManager>.Instance.IsPurchaseOpen);
        }

        /// <summary>
        /// Hides all four portraits, then shows the one for the current hero type. A type outside
        /// the four cases leaves none visible.
        /// </summary>
        private void RefreshSpineUI()
        {
            this.lihuiSpine_1.SetActive(false);
            this.lihuiSpine_2.SetActive(false);
            this.lihuiSpine_3.SetActive(false);
            this.lihuiSpine_4.SetActive(false);

            switch (User.Me.CurHero.HeroType)
            {
                case HeroType.Knight:
                    this.lihuiSpine_1.SetActive(true);
                    break;

                case HeroType.Warrior:
                    this.lihuiSpine_2.SetActive(true);
                    break;

                case HeroType.Archer:
                    this.lihuiSpine_3.SetActive(true);
                    break;

                case HeroType.Mage:
                    this.lihuiSpine_4.SetActive(true);
                    break;
            }
        }

        //CD时间
        public void RefreshOfflineReward()
        {
            // Called from Update. When the feature is off, the button is hidden and nothing else
            // runs. Otherwise NextRefreshTime is compared with server time: while time remains,
            // the countdown is shown and the effect and badge are hidden; once it reaches zero,
            // the ready state is shown if the window is active, and GetOfflineReward is cast on
            // the Data channel.
            if (!Singleton<OffLineRewardManager>.Instance.IsOfflineOpen)
            {
                btn_offLineReward.SetActive(false);
                return;
            }

            TimeSpan dis = Singleton<OffLineRewardManager>.Instance.NextRefreshTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            if (dis.TotalSeconds > 0)
            {
                // Minutes and Seconds are components of the TimeSpan, with seconds padded to two
                // digits; a gap of 4 min 7 s shows as 4:07, and a gap of 1 h 5 min 3 s shows as
                // 5:03.
                label_time.text = dis.Minutes.ToString() + ":" + dis.Seconds.ToString("00");
                MMUIHelper.FindDeepChild(btn_offLineReward, "UI_Castle").gameObject.SetActive(false);
                MMUIHelper.FindDeepChild(btn_offLineReward, "haveNew").gameObject.SetActive(false);
            }
            else
            {
                //处于该界面时 才显示
                if (this.gameObject.activeSelf)
                {
                    label_time.text = "离线大礼";
                    MMUIHelper.FindDeepChild(btn_offLineReward, "UI_Castle").gameObject.SetActive(true);
                    MMUIHelper.FindDeepChild(btn_offLineReward, "haveNew").gameObject.SetActive(true);
                }
                // Cast outside the activeSelf check, so it goes out whether or not the window is
                // showing, on every call once the countdown has run out.
                Singleton<MessageManager>.Instance.CastEvent("Data", "GetOfflineReward");
            }
        }

        /// <summary>
        /// Dispatches on button.name, so renaming a prefab object drops its click, and a name with
        /// no case does nothing.
        /// </summary>
        void ContentBtnClick(GameObject button)
        {
            switch (button.name)
            {
                case "btn_weapon":
                    // Opens the melt window on its Make page, with the Castle origin passed as
                    // key/value pairs.
                    Singleton<MMUIManager>.Instance.OpenWindow("MeltWindow", MMUIHelper.Hash(new object[] { "SelectPage", "Make", "From", "Castle"}));
                    break;
                case "btn_store":
                    Singleton<MMUIManager>.Instance.OpenWindow("StoreWindow");
                    break;
                case "btn_dungeon":
                    // The dungeon, pvp and team buttons do nothing unless StageShell reports that
                    // a challenge is available. The dungeon is also blocked with a short message
                    // while a dungeon boss fight is in progress.
                    if (IxdeZo.Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        if(IxdeZo.Utils.Singleton<StageShell>.Instance.m_FightingDungeonBoss)
                        {
                            MessageHelper.ShowShortMessage("您正在挑战魔塔首领！");
                        }
                        else
                        {
                            Singleton<MMUIManager>.Instance.OpenWindow("DungeonWindow");
                        }
                    }
                    break;
                case "btn_signIn":
                    Singleton<MMUIManager>.Instance.OpenWindow("SignUpWindow");
                    break;
                case "btn_pvp":
                    if (IxdeZo.Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        Singleton<PvpManager>.Instance.EnterPvp();
                    }
                    break;
                case "btn_friend":
                    Singleton<MMUIManager>.Instance.OpenWindow("FriendsWindow");
                    break;
                case "btn_activity":
                    Singleton<MMUIManager>.Instance.OpenWindow("EDActivityPopup");
                    break;
                case "btn_purchase":
                    Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup");
                    break;
                case "btn_monthcard":
                    Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup");
                    break;
                case "btn_team":
                    if (IxdeZo.Utils.Singleton<StageShell>.Instance.GetChallengeAvailable())
                    {
                        Singleton<MMUIManager>.Instance.OpenWindow("TeamWindow");
                    }
                    break;
                case "btn_rank":
                    Singleton<MMUIManager>.Instance.OpenWindow("EDTotalRankPopup");
                    break;
                case "btn_offLineReward":
                    // The offline-reward button claims the reward directly rather than opening a
                    // window.
                    Singleton<OffLineRewardManager>.Instance.GetOfflineReward();
                    break;
                case "btn_sevenDay":
                    Singleton<MMUIManager>.Instance.OpenWindow("EDSevenDayPopup");
                    break;
                case "btn_genius":
                    Singleton<MMUIManager>.Instance.OpenWindow("GeniusWindow");
                    break;
                case "btn_consorita":
                    // Players already in a guild go through InitGuildMainData; everyone else gets
                    // the create/join window.
                    if( Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.IsInGuild )
                    {
                        Singleton<GuildDataManager>.Instance.InitGuildMainData();
                    }
                    else
                    {
                        Singleton<MMUIManager>.Instance.OpenWindow("GuildCreateJoinWindow");
                    }
                    break;
                case "btn_adventure":
                    OpenAdventureWindow();
                    break;
                case "btn_worldBoss":
                    Singleton<WorldBossManager>.Instance.OpenBaseWindow();
                    break;
            }
        }

        /// <summary>
        /// Separate handler for the big map button, with the same signature UIEventListener expects
        /// for clicks.
        /// </summary>
        void OpenBigMap(GameObject button)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("BigMapWindow");
        }

        /// <summary>
        /// Called from the adventure case of ContentBtnClick.
        /// </summary>
        void OpenAdventureWindow()
        {
            Singleton<MMUIManager>.Instance.OpenWindow("AdventureWindow");
        }
    }
}
