/*
 * Runs a store window with seven tabs, each pairing a button with a content page. OnWindowOpen
 * picks the page from the optional "Page" entry of the open hash, lays the tabs out in a row,
 * redraws the badges and lock masks, and reports the opening to ServerManager. SelectPage keeps
 * exactly one page active, refreshes it and presses its tab, and ChooseButton maps a tapped tab's
 * object name to a page key. Badges are redrawn on NewLogicManager's "NewStoreReward" event. Locks
 * are redrawn on a "ModuleUnlock" message on the "Data" channel while the window is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel.Guider;
using IxdeZo.UI;
namespace IxdeZo.UI
{
    public class StoreWindowUI : MMUIBaseWindow
    {


        /// <summary>
        /// The scroll view that holds the tab row; OnWindowOpen resets its position before placing
        /// the buttons.
        /// </summary>
        private UIScrollView btn_scrollView;
        // 按钮组
        private GameObject btn_store;
        private GameObject store_new;
        private GameObject btn_genius;
        private GameObject genius_new;
        /// <summary>
        /// A discount badge whose "Label" child RefreshNew rewrites.
        /// </summary>
        private GameObject genius_discount;
        private GameObject  btn_dress;
        private GameObject btn_pet;
        private GameObject pet_new;
        private GameObject pet_discount;
        private GameObject btn_petStore;
        private GameObject btn_consortia;
        private GameObject btn_worldStore;
        // 内容面板
        private GameObject storePage;
        private GameObject geniusPage;
        private GameObject dressPage;
        private GameObject petPage;
        private GameObject petStorePage;
        private GameObject guildStorePage;
        private GameObject worldStorePage;
        // 商店未解锁按钮上的遮罩物体
        private GameObject genius_lockObj;
        private GameObject pet_lockObj;
        private GameObject petStore_lockObj;
        private GameObject consortia_lockObj;
        private GameObject world_lockObj;
        // 按钮Obj缓存
        private List<GameObject> buttonList = new List<GameObject>();
        // 注册并更新数据
        public void Register(string type)
        {
            // Each call adds one more EventHandler subscription for the given type. OnInitialize
            // passes "Data".
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Messages are ignored while the window's object is inactive. The locks are rebuilt on the
        /// next OnWindowOpen anyway, so a "ModuleUnlock" message skipped here is caught up then.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            
            // Only the "ModuleUnlock" key is acted on; every other key on this channel is dropped.
            if (key == "ModuleUnlock")
            {
                RefreshBtnUnlockState();
            }
           
        }
        /// <summary>
        /// Static, so all instances share it and it keeps the last "Source" value. An opening
        /// without a "Source" entry leaves the previous value in place.
        /// </summary>
        public static string sourceWindowKey;  

        /// <summary>
        /// Relies on LoadContent having already filled buttonList, since ForEach binds only the
        /// buttons in the list at this moment.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            // 在这个界面初始化的时候向logicManager注册
            NewLogicManager.Instance.NewLogicEvent += HandleNewlogic;
            // Registered once at initialization and removed in OnDestroy, like the
            // NewLogicEvent subscription above it.
            Register("Data");
            // The tabs' taps choose their page (ChooseButton was bound to nothing).
            buttonList.ForEach(btn => UIEventListener.Get(btn).onClick = ChooseButton);
        }
        /// <summary>
        /// The channel string here must match the one passed to Register for the removal to take
        /// effect.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            NewLogicManager.Instance.NewLogicEvent -= HandleNewlogic;
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
        }
     
        /// <summary>
        /// Tab and page lookups search the whole hierarchy. Each lock mask is a direct child named
        /// "lock" of its tab, found with FindChild, and the store and dress tabs have no mask.
        /// </summary>
        public override void LoadContent()
        {
            btn_store = MMUIHelper.FindDeepChild(gameObject, "btn_store").gameObject;
            btn_genius = MMUIHelper.FindDeepChild(gameObject, "btn_genius").gameObject;
            btn_dress = MMUIHelper.FindDeepChild(gameObject, "btn_dress").gameObject;
            btn_pet= MMUIHelper.FindDeepChild(gameObject, "btn_pet").gameObject;
            btn_petStore = MMUIHelper.FindDeepChild(gameObject, "btn_petStore").gameObject;
            btn_consortia = MMUIHelper.FindDeepChild(gameObject, "btn_consortia").gameObject;
            btn_worldStore = MMUIHelper.FindDeepChild(gameObject, "btn_worldStore").gameObject;
            storePage = MMUIHelper.FindDeepChild(gameObject, "storePage").gameObject;
            geniusPage = MMUIHelper.FindDeepChild(gameObject, "geniusPage").gameObject;
            dressPage = MMUIHelper.FindDeepChild(gameObject, "dressPage").gameObject;
            petPage = MMUIHelper.FindDeepChild(gameObject, "petPage").gameObject;
            petStorePage = MMUIHelper.FindDeepChild(gameObject, "petStorePage").gameObject;
            guildStorePage = MMUIHelper.FindDeepChild(gameObject, "guildStorePage").gameObject;
            worldStorePage = MMUIHelper.FindDeepChild(gameObject, "worldStorePage").gameObject;
            store_new = MMUIHelper.FindDeepChild(btn_store, "haveNew").gameObject;
            genius_new = MMUIHelper.FindDeepChild(btn_genius, "haveNew").gameObject;
            genius_discount = MMUIHelper.FindDeepChild(btn_genius, "discount_spr").gameObject;
            pet_new = MMUIHelper.FindDeepChild(btn_pet, "haveNew").gameObject;
            pet_discount = MMUIHelper.FindDeepChild(btn_pet, "discount_spr").gameObject;
            btn_scrollView = MMUIHelper.FindDeepChild<UIScrollView>(gameObject, "topButton");
            genius_lockObj = btn_genius.transform.FindChild("lock").gameObject;
            pet_lockObj = btn_pet.transform.FindChild("lock").gameObject;
            petStore_lockObj = btn_petStore.transform.FindChild("lock").gameObject;
            consortia_lockObj = btn_consortia.transform.FindChild("lock").gameObject;
            world_lockObj = btn_worldStore.transform.FindChild("lock").gameObject;
            // This is the layout order used in OnWindowOpen, not the field order: store, dress,
            // pet, petStore, genius, consortia, worldStore.
            buttonList.Add(btn_store);
            buttonList.Add(btn_dress);
            buttonList.Add(btn_pet);
            buttonList.Add(btn_petStore);
            buttonList.Add(btn_genius);
            buttonList.Add(btn_consortia);
            buttonList.Add(btn_worldStore);
        }
        /// <summary>
        /// Expects a non-null hash, since ContainsKey is called on it directly.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Without a "Page" entry the window opens on the black store page, and an unknown key
            // does the same through SelectPage's fallback.
            if (hash.ContainsKey("Page"))
            {
                string key= hash["Page"].ToString();
                SelectPage(key);
            }
            else {
                SelectPage("BlackStore");
            }

            if (hash.ContainsKey("Source"))
            {
                sourceWindowKey = hash["Source"].ToString();
            }
            
            // 开启按钮重置位置
            btn_scrollView.ResetPosition();
            // Slot i sits at x = -280 + 110 * i, so in buttonList order the seven tabs land at
            // -280, -170, -60, 50, 160, 270 and 380.
            for (int i = 0; i < buttonList.Count; i++) {
                buttonList[i].transform.localPosition = new Vector3(-280 + 110 * i, 0, 0);

            }
            // Badges and locks are redrawn on every opening, which covers changes made while the
            // window was hidden.
            RefreshNew();
            RefreshBtnUnlockState();
            MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "商城");
        }
        // 换页刷新
        public void SelectPage(string key) {
            // All seven pages are hidden first, so each branch leaves exactly one of them active.
            geniusPage.gameObject.SetActive(false);
            storePage.gameObject.SetActive(false);
            dressPage.SetActive(false);
            petPage.SetActive(false);
            petStorePage.SetActive(false);
            guildStorePage.SetActive(false);
            worldStorePage.SetActive(false);
            // Each branch shows its page, calls that page component's RefreshUI, then releases
            // every tab and presses the matching one. "Guild" pairs with btn_consortia, and
            // "World" shows the page holding WorldBossPageUI.
            if (key == "BlackStore")
            {
                storePage.gameObject.SetActive(true);
                storePage.GetComponent<BlackStorePageUI>().RefreshUI();
                foreach (GameObject btn in buttonList) {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_store);
            }
            else if (key == "Genius")
            {
                geniusPage.gameObject.SetActive(true);
                geniusPage.GetComponent<StoreGeniusPageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_genius);
            }
            else if (key == "Dress")
            {
                dressPage.SetActive(true);
                dressPage.GetComponent<DressStorePageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_dress);
            }
            else if (key == "Pet")
            {
                petPage.gameObject.SetActive(true);
                petPage.GetComponent<PetPageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_pet);
            }
            else if (key == "PetStore")
            {
                petStorePage.gameObject.SetActive(true);
                petStorePage.GetComponent<PetStorePageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_petStore);
            }
            else if (key == "Guild")
            {
                guildStorePage.gameObject.SetActive(true);
                guildStorePage.GetComponent<GuildStorePageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_consortia);
            }
            else if (key == "World")
            {
                worldStorePage.gameObject.SetActive(true);
                worldStorePage.GetComponent<WorldBossPageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_worldStore);
            }
            else {
                storePage.gameObject.SetActive(true);
                storePage.GetComponent<BlackStorePageUI>().RefreshUI();
                foreach (GameObject btn in buttonList)
                {
                    ButtonHelper.SetButtonDisActive(btn);
                }
                ButtonHelper.SetButtonActive(btn_store);
            }
        }
        // 点击按钮，将按钮按下去并将其余按钮弹起
        public void ChooseButton(GameObject btn) {
            // The tab is pressed here and again inside SelectPage. A name other than the seven
            // listed leaves the tab pressed and the page unchanged.
            foreach (GameObject button in buttonList) {
                ButtonHelper.SetButtonDisActive(button);
            }
            ButtonHelper.SetButtonActive(btn);
            if (btn.name == "btn_store")
            {
                SelectPage("BlackStore");
            }
            else if (btn.name == "btn_genius") {
                SelectPage("Genius");
            }
            else if (btn.name == "btn_dress")
            {
                SelectPage("Dress");
            }
            else if (btn.name == "btn_pet")
            {
                SelectPage("Pet");
            }
            else if (btn.name == "btn_petStore")
            {
                SelectPage("PetStore");
            }
            else if (btn.name == "btn_consortia")
            {
                SelectPage("Guild");
            }
            else if (btn.name == "btn_worldStore")
            {
                SelectPage("World");
            }
        }
        /// <summary>
        /// Only "NewStoreReward" redraws the badges; other NewLogicManager keys are ignored.
        /// </summary>
        public void HandleNewlogic(string key) {
            if (key == "NewStoreReward")
            {
                RefreshNew();
            }
        }
        // 更新小红点
        public void RefreshNew() {
            genius_new.SetActive(NewLogicManager.Instance.HasNewStoreReward);
            pet_new.SetActive(NewLogicManager.Instance.HasNewPetDrawing);
            pet_discount.SetActive(EDActivityManager.Instance.IsInPetActivity);
            // While PetDiscountCount is below the activity limit for "btn_petTence", the label
            // shows that activity's discount value; otherwise it shows PetDiscount. The value is
            // multiplied by 10 and suffixed with 折, so 0.8 reads "8折". The label is written even
            // when the badge is hidden.
            if (EDActivityManager.Instance.GetActLimitCount("btn_petTence") > User.Me.CurHero.PetDiscountCount)
            {
                MMUIHelper.FindDeepChild<UILabel>(pet_discount, "Label").text = (EDActivityManager.Instance.GetActDiscountValue2("btn_petTence") * 10).ToString() + "折";
            }
            else {
                MMUIHelper.FindDeepChild<UILabel>(pet_discount, "Label").text = (EDActivityManager.Instance.PetDiscount * 10).ToString() + "折";
            }
            genius_discount.SetActive(EDActivityManager.Instance.IsInGeniusActivity);
            // Genius follows the same rule with LimitCount and DiscountCount, choosing
            // GeniusDiscountEx over GeniusDiscount while the limit is not reached.
            if (EDActivityManager.Instance.LimitCount > User.Me.CurHero.DiscountCount)
            {
                MMUIHelper.FindDeepChild<UILabel>(genius_discount, "Label").text = (EDActivityManager.Instance.GeniusDiscountEx * 10).ToString() + "折";
            }
            else
            {
                MMUIHelper.FindDeepChild<UILabel>(genius_discount, "Label").text = (EDActivityManager.Instance.GeniusDiscount * 10).ToString() + "折";
            }
        }
        // 刷新按钮的锁定状态
        void RefreshBtnUnlockState() {
            // Each mask's child "label" shows its module's UnlockStage as 第N关, so stage 12 gives
            // "第12关". AllModuleUnlockData must hold entries for Genius, PetCommon, Guild and
            // WorldBoss.
            genius_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.Genius].UnlockStage.ToString() + "关";
            pet_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.PetCommon].UnlockStage.ToString() + "关";
            // The pet and pet-store tabs both read the PetCommon module.
            petStore_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.PetCommon].UnlockStage.ToString() + "关";
            consortia_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.Guild].UnlockStage.ToString() + "关";
            world_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "第" + GuiderManager.Instance.AllModuleUnlockData[ModuleEnum.WorldBoss].UnlockStage.ToString() + "关"; 
            // All masks are shown first, then each is hidden if its module is in
            // UnlockedModuleList, so every call rebuilds the masks from the current list alone.
            genius_lockObj.SetActive(true);
            pet_lockObj.SetActive(true);
            petStore_lockObj.SetActive(true);
            consortia_lockObj.SetActive(true);
            world_lockObj.SetActive(true);
            if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Genius)) {
                genius_lockObj.SetActive(false);
            }
            if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetCommon))
            {
                pet_lockObj.SetActive(false);
            }
            if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetCommon))
            {
                petStore_lockObj.SetActive(false);
            }
            if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Guild))
            {
                consortia_lockObj.SetActive(false);
            }
            if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.WorldBoss))
            {
                world_lockObj.SetActive(false);
            }
        }
    }
}
