/*
 * Popup that shows one piece of equipment: icon, name with refine level, description, points, and
 * base and colour attributes. When it is opened from the hero detail view, it also shows jewel
 * attributes, a super-jewel line, and buttons to refine, change equipment or change jewels.
 * OnWindowOpen reads "FromWindow" and "EquipInfo" from its hash. The source window picks the
 * layout sizes and which buttons are visible, and SetEquipInfo then stores thisEquipInfo and fills
 * the text and attribute rows. While open, the popup reacts to NewLogicManager events by updating
 * its "new" badges, and to "Data" messages by updating unlock state or rebuilding jewel
 * attributes; it ignores both while inactive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel.Guider;

namespace IxdeZo.UI
{
    public class EquipDetailPopupUI : MMUIBaseWindow
    {
        #region 变量声明
        //  界面控件
        private UISprite bg;
        private GameObject btn_close;
        private GameObject btn_refine;
        private GameObject btn_changeEquip;
        private GameObject btn_jewel;
        private UILabel label_equipDes;
        private UILabel label_equipPoint;
        private UILabel label_refinePoint;
        private UILabel label_equipPos;
        private UILabel label_equipName;
        private UISprite equipIcon;
        private UISprite equipFrame;
        private UISprite colorAttri;
        /// <summary>
        /// These three parents have all their children destroyed and rebuilt on every
        /// CreateEquipAttriUI call.
        /// </summary>
        private Transform baseAttriParent;
        private Transform colorAttriParent;
        private Transform jewelAttriParent;
        private UILabel label_super;
        private GameObject jewelTitle;
        /// <summary>
        /// Looked up by the same child name, "bg", as bg above.
        /// </summary>
        private UISprite bgSprite;
        private GameObject changeEquip_isNew;
        private GameObject refine_isNew;
        private GameObject jewel_isNew;

        /// <summary>
        /// Lock overlays that are children of the refine and jewel buttons; RefreshBtnUnlockState
        /// only toggles the refine overlay.
        /// </summary>
        private GameObject refine_lockObj;
        private GameObject jewel_lockObj;

        private JewelPanelHelper jewelPanel;


        //预设
        [SerializeField]
        private GameObject baseAttriPrefab;
        [SerializeField]
        private GameObject colorAttriPrefab;

        private EquipInfo thisEquipInfo;
        /// <summary>
        /// Set from the open hash; "Bag", "HeroDetail" and "Store" each select a layout, and
        /// CreateEquipAttriUI reads this field to decide whether to build the jewel section.
        /// </summary>
        private string fromWindow;

        private static UIEventListener.VoidDelegate cgl;

        /// <summary>
        /// Local positions for up to four base attribute rows in two columns (x -207 and 14), with
        /// the second row 28 units lower; rows are placed by index, so at most four non-empty base
        /// attributes are expected.
        /// </summary>
        private Vector3[] baseAttriPos = new Vector3[4] { new Vector3(-207,0,0), new Vector3(14, 0, 0), 
                                                        new Vector3(-207, -28, 0), new Vector3(14, -28, 0) };

        /// <summary>
        /// Same two-column layout for colour attributes (x -146 and 72), with the second row 31
        /// units below the first; again at most four entries.
        /// </summary>
        private Vector3[] colorAttriPos = new Vector3[4]
        {new Vector3(-146,18.5f,0),new Vector3(72,18.5f,0),
            new Vector3(-146,-12.5f,0),new Vector3(72,-12.5f,0) };

        /// <summary>
        /// Positions for jewel attribute rows, indexed the same way as the colour rows.
        /// </summary>
        private Vector3[] jeweliPos = new Vector3[] 
        {new Vector3(-146,9,0),new Vector3(72,9,0),
            new Vector3(-146,-22,0),new Vector3(72,-22,0) };

        #endregion

        /// <summary>
        /// Subscribed to NewLogicManager.NewLogicEvent in OnInitialize; a hidden popup ignores
        /// these events, and OnWindowOpen calls RefreshNewLogic again anyway.
        /// </summary>
        public void HandleNewLogicChange(string key)
        {
            if (gameObject.activeSelf)
            {
                if (key == "NewEquipDataChange" || key == "NewRefineDataChange" || key == "NewJewel")
                {
                    RefreshNewLogic();
                }
            }
           
        }

        /// <summary>
        /// All three badges are hidden first, and then each is shown only if its condition holds
        /// for this equipment's position, so badges left over from the previous item are cleared;
        /// thisEquipInfo must already be set.
        /// </summary>
        private void RefreshNewLogic()
        {
            NewLogicManager mNewLogicManager = Singleton<NewLogicManager>.Instance;

            changeEquip_isNew.SetActive(false);
            refine_isNew.SetActive(false);
            jewel_isNew.SetActive(false);

            if (mNewLogicManager.HaveNewEquip &&
                mNewLogicManager.NewEquipPosList.Contains(thisEquipInfo.EquipPosition))
            {
                changeEquip_isNew.SetActive(true);
            }

            if (mNewLogicManager.HaveNewRefine && mNewLogicManager.RefinePosList.Contains(thisEquipInfo.EquipPosition))
            {
                refine_isNew.SetActive(true);
            }

            if (mNewLogicManager.HasNewJewelSlot(thisEquipInfo.EquipPosition))
            {
                jewel_isNew.SetActive(true);
            }
        }

        /// <summary>
        /// 绑定需要监听的主线
        /// </summary>
        /// <param name="type"></param>
        public void Register(string type)
        {
            // OnInitialize calls this with "Data", and OnDestroy removes the same listener with
            // the same type.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {


        }

        /// <summary>
        /// 处理主线消息的方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="hash"></param>
        public void EventHandler(string key, Hashtable hash)
        {
            // Messages that arrive while the popup is hidden are dropped; the state is rebuilt on
            // the next OnWindowOpen.
            if (gameObject.activeSelf)
            {
                if (key == "ModuleUnlock")
                {
                    RefreshBtnUnlockState();
                }

                if (key == "EquipJewel" || key == "UnEquipJewel" || key == "UnloadAllJewel" || key == "UnloadOneEquipJewel" || key == "UnloadOneKindJewel")
                {
                    // Rebuilds every attribute row with isHeroDetail true, so the jewel panel is
                    // filled by equipment position, while the jewel attribute section still
                    // depends on the fromWindow field.
                    CreateEquipAttriUI(true);
                }
            }
           
        }


        #region 生命周期函数
        /// <summary>
        /// The "haveNew" badges and "lock" overlays are searched under their buttons, so the
        /// buttons have to be found first.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            bg = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bg");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;

            btn_refine = MMUIHelper.FindDeepChild(gameObject, "btn_refineEquip").gameObject;
            btn_changeEquip = MMUIHelper.FindDeepChild(gameObject, "btn_changeEquip").gameObject;
            btn_jewel = MMUIHelper.FindDeepChild(gameObject, "btn_jewel").gameObject;

            equipIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "equipIcon");
            equipFrame = MMUIHelper.FindDeepChild<UISprite>(equipIcon.gameObject, "frame");

            label_equipDes = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            label_equipPoint = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_ePoint");
            label_refinePoint = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rPoint");
            label_equipPos = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_ePos");

            colorAttri = MMUIHelper.FindDeepChild<UISprite>(gameObject, "colorAttri");
            baseAttriParent = MMUIHelper.FindDeepChild(gameObject, "baseAttriList");
            colorAttriParent = MMUIHelper.FindDeepChild(gameObject, "colorAttriList");
            jewelAttriParent = MMUIHelper.FindDeepChild(gameObject, "jewelAttriList");
            jewelTitle = MMUIHelper.FindDeepChild(gameObject, "jewelTitle").gameObject;

            bgSprite = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bg");

            label_super = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_super");

            //new logic
            changeEquip_isNew = MMUIHelper.FindDeepChild(btn_changeEquip, "haveNew").gameObject;
            refine_isNew = MMUIHelper.FindDeepChild(btn_refine, "haveNew").gameObject;
            jewel_isNew = MMUIHelper.FindDeepChild(btn_jewel, "haveNew").gameObject;

            // Transform.FindChild looks only for a direct child named "lock", unlike the deep
            // searches above.
            refine_lockObj = btn_refine.transform.FindChild("lock").gameObject;
            jewel_lockObj = btn_jewel.transform.FindChild("lock").gameObject;

            label_equipName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "equipName");

            // The jewel panel sits under the equipment icon, so it is searched from equipIcon.
            jewelPanel = MMUIHelper.FindDeepChild<JewelPanelHelper>(equipIcon.gameObject, "jewelPanel");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(btn_close).onClick = delegate(GameObject a)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("EquipDetailPopup");
            };


            UIEventListener.Get(btn_changeEquip).onClick = GotoChangeEquipWindow;
            UIEventListener.Get(btn_refine).onClick = GotoRefineWindow;
            UIEventListener.Get(btn_jewel).onClick = GotoChangeJewelWindow;

            // Both subscriptions are undone in OnDestroy.
            Singleton<NewLogicManager>.Instance.NewLogicEvent += HandleNewLogicChange;
            Register("Data");
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Singleton<NewLogicManager>.Instance.NewLogicEvent -= HandleNewLogicChange;
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Bag and Store use the same compact layout, with every action button and the jewel
            // section hidden, and differ only in the tween target (y 222 or y 170). HeroDetail
            // shows the refine and change buttons, and CreateEquipAttriUI later decides whether
            // the jewel button shows.
            if (hash.ContainsKey("FromWindow"))
            {
                fromWindow = hash["FromWindow"] as string;

                if (fromWindow == "Bag")
                {
                    btn_refine.SetActive(false);
                    btn_changeEquip.SetActive(false);
                    btn_jewel.SetActive(false);

                    //resize bg
                    bgSprite.height = 350;

                    //make jewel title
                    jewelTitle.SetActive(false);

                    //make colorAttri
                    colorAttri.height = 83;

                    //whole bg
                    bg.height = 358;

                    //label super
                    label_super.gameObject.SetActive(false);

                    MMUIHelper.FindDeepChild<TweenPosition>(gameObject, "bg").to = new Vector3(0, 222, 0);
                }
                else if (fromWindow == "HeroDetail")
                {
                    // btn_jewel is left untouched here; CreateEquipAttriUI shows it only when the
                    // equipment has jewels.
                    btn_refine.SetActive(true);
                    btn_changeEquip.SetActive(true);

                    //resize bg
                    bgSprite.height = 431;

                    MMUIHelper.FindDeepChild<TweenPosition>(gameObject, "bg").to = new Vector3(0, 222, 0);
                }
                else if (fromWindow == "Store")
                {
                    btn_refine.SetActive(false);
                    btn_changeEquip.SetActive(false);
                    btn_jewel.SetActive(false);

                    //resize bg
                    bgSprite.height = 350;

                    //make jewel title
                    jewelTitle.SetActive(false);

                    //make colorAttri
                    colorAttri.height = 83;

                    //whole bg
                    bg.height = 358;

                    //label super
                    label_super.gameObject.SetActive(false);

                    MMUIHelper.FindDeepChild<TweenPosition>(gameObject, "bg").to = new Vector3(0, 170, 0);
                }
            }
            else
            {
                // A missing source is only logged, so fromWindow keeps whatever value it had from
                // an earlier open.
                Debug.LogError("这个窗口必须指定来源");
            }

            // Without an "EquipInfo" entry, thisEquipInfo keeps its earlier value, and
            // RefreshNewLogic below reads it.
            if (hash.ContainsKey("EquipInfo"))
            {
                EquipInfo equipInfo = hash["EquipInfo"] as EquipInfo;
                SetEquipInfo(equipInfo, fromWindow);
            }

            // Runs after SetEquipInfo because the badges depend on thisEquipInfo.EquipPosition.
            RefreshNewLogic();
            RefreshBtnUnlockState();

        }
        #endregion

        public void SetEquipInfo(EquipInfo equip, string fromWindow)
        {
            // Has to be stored before the refresh calls below, which all read thisEquipInfo.
            thisEquipInfo = equip;
            RefreshPopupUI();
            // The parameter fromWindow hides the field inside this method only; the jewel section
            // in CreateEquipAttriUI still checks the field.
            CreateEquipAttriUI(fromWindow == "HeroDetail");
        }

        /// <summary>
        /// 创建装备详情上的装备属性UI，和宝石
        /// </summary>
        private void CreateEquipAttriUI(bool isHeroDetail)
        {
            //生成基础属性
            Dictionary<SLAttri, float> attriDic = thisEquipInfo.BaseAttribute.GetNonEmptyAttriList();

            //create jewel panel
            if (isHeroDetail)
            {
                // The hero detail view fills the panel from the hero's jewels at this equipment
                // position; other views use only the item's JewelNum.
                jewelPanel.SetJewels(thisEquipInfo.EquipPosition);
            }
            else
            {
                jewelPanel.SetJewels(thisEquipInfo.JewelNum);
            }

            int index = 0;

            // Old rows are cleared first, so repeated calls from EventHandler replace the rows
            // instead of stacking them.
            MMUIHelper.DestroyAllChildren(baseAttriParent);
            MMUIHelper.DestroyAllChildren(colorAttriParent);
            MMUIHelper.DestroyAllChildren(jewelAttriParent);

            //create base attri list
            foreach (var pair in attriDic)
            {
                SLAttri attri = pair.Key;
                float value = pair.Value;
                GameObject baseAttriObj = (GameObject)GameObject.Instantiate(baseAttriPrefab);

                baseAttriObj.transform.SetParent(baseAttriParent);
                baseAttriObj.transform.localScale = Vector3.one;
                baseAttriObj.transform.localRotation = Quaternion.identity;
                baseAttriObj.transform.localPosition = baseAttriPos[index];

                baseAttriObj.GetComponent<BaseAttriUI>().SetAttri(attri, value);
                baseAttriObj.GetComponent<BaseAttriUI>().SetDepth(15);

                index++;
            }

            Dictionary<FLAttri, float> faAttriDic = thisEquipInfo.ColorAttribute.GetNonEmptyAttriList();
            index = 0;

            //create color attri list
            foreach (var pair in faAttriDic)
            {
                FLAttri attri = pair.Key;
                float value = pair.Value;

                GameObject colorAttriObj = (GameObject)GameObject.Instantiate(colorAttriPrefab);

                colorAttriObj.transform.SetParent(colorAttriParent);
                colorAttriObj.transform.localScale = Vector3.one;
                colorAttriObj.transform.localRotation = Quaternion.identity;
                colorAttriObj.transform.localPosition = colorAttriPos[index];
               
                colorAttriObj.GetComponent<ColorAttriUI>().SetAttri(attri, value);
                colorAttriObj.GetComponent<ColorAttriUI>().SetDepth(15);

                index++;
            }

            // This checks the field, not the isHeroDetail argument, so Bag and Store keep the
            // jewel section hidden even when EventHandler passes true.
            if (fromWindow == "HeroDetail")
            {
                //get jewel attri dict
                Dictionary<FLAttri, float> jewelAttriDic = Singleton<JewelManager>.Instance.GetJewelPosAttribute(thisEquipInfo.EquipPosition).GetNonEmptyAttriList();

                // When the jewel button is visible at x -90, the refine button moves to x 90;
                // otherwise the refine button sits centred at x 0.
                float dXOffset;
                //refine btn position offset if necessary
                if (thisEquipInfo.JewelNum > 0)
                {
                    btn_jewel.gameObject.SetActive(true);
                    dXOffset = 90;
                }
                else
                {
                    btn_jewel.gameObject.SetActive(false);
                    dXOffset = 0;
                }

                //set jewel attri panel
                int rowCountNoSuperJewel = (jewelAttriDic.Count+1) / 2;
              

                //set super jewel
                SuperJewelInfo superJewelInfo = Singleton<JewelManager>.Instance.GetSuperJewelPos(thisEquipInfo.EquipPosition);

                // With no jewel attributes and no super jewel, the base heights of 88 and 436 are
                // used and the buttons sit at y -383. Otherwise one 45-unit row is added per two
                // attributes: three attributes give (3+1)/2 = 2 rows, so colorAttri becomes 178
                // and bg becomes 526.
                if (jewelAttriDic.Count == 0 && superJewelInfo == null)
                {
                    jewelTitle.SetActive(false);
                    colorAttri.height = 88;
                    bg.height = 436;

                    btn_refine.transform.localPosition = new Vector3(dXOffset, -383, 0);
                    btn_jewel.transform.localPosition = new Vector3(-90, -383, 0);
                }
                else
                {
                    jewelTitle.SetActive(true);
                    colorAttri.height = 88 + ((jewelAttriDic.Count+1) / 2) * 45;
                    bg.height = 436 + ((jewelAttriDic.Count + 1) / 2) * 45;

                    // Clamped to 0 when there are no jewel attributes but a super jewel exists;
                    // with 2 rows, i is 1 and the buttons sit at y -476.
                    int i = rowCountNoSuperJewel - 1<0?0:rowCountNoSuperJewel - 1;
                    btn_refine.transform.localPosition = new Vector3(dXOffset, -436, 0) + new Vector3(0, i * -40, 0);
                    btn_jewel.transform.localPosition = new Vector3(-90, -436, 0) + new Vector3(0, i * -40, 0);
                }


                // The super-jewel label sits 30 units lower per jewel row, starting at y -98; for
                // example, 2 rows put it at y -158.
                if (superJewelInfo != null)
                {
                    jewelTitle.SetActive(true);
                    label_super.transform.localPosition = new Vector3(-148, -98, 0) + new Vector3(0, rowCountNoSuperJewel * -30, 0);
                    label_super.gameObject.SetActive(true);
                    label_super.text = superJewelInfo.ShowDescribe;

                    

                    // The heights set in the branch above are captured so the super-jewel space is
                    // added on top of them: 60 extra when jewel attributes exist, 75 when there
                    // are none.
                    int initBgHeight = bg.height;
                    int initColorAttriHeight = colorAttri.height;
                    if (jewelAttriDic.Count != 0)
                    {
                        colorAttri.height = initColorAttriHeight + 60;
                        bg.height = initBgHeight + 60;
                        btn_refine.transform.localPosition = btn_refine.transform.localPosition + new Vector3(0, -60, 0);
                        btn_jewel.transform.localPosition = btn_jewel.transform.localPosition + new Vector3(0, -60, 0);
                    }
                    else
                    {
                        colorAttri.height = initColorAttriHeight + 75;
                        bg.height = initBgHeight + 75;
                        btn_refine.transform.localPosition = btn_refine.transform.localPosition + new Vector3(0, -25, 0);
                        btn_jewel.transform.localPosition = btn_jewel.transform.localPosition + new Vector3(0, -25, 0);
                    }
                }
                else
                {
                    label_super.gameObject.SetActive(false);
                }

                //create jewel attri list
                index = 0;
                foreach (var pair in jewelAttriDic)
                {
                    FLAttri attri = pair.Key;
                    float value = pair.Value;

                    // Jewel rows reuse the colour attribute prefab and are placed from jeweliPos
                    // by index.
                    GameObject jewelAttriObj = (GameObject)GameObject.Instantiate(colorAttriPrefab);

                    jewelAttriObj.transform.SetParent(jewelAttriParent);
                    jewelAttriObj.transform.localScale = Vector3.one;
                    jewelAttriObj.transform.localRotation = Quaternion.identity;
                    jewelAttriObj.transform.localPosition = jeweliPos[index];

                    jewelAttriObj.GetComponent<ColorAttriUI>().SetAttri(attri, value);
                    jewelAttriObj.GetComponent<ColorAttriUI>().SetDepth(15);

                    index++;
                }
                
            }
        }

        /// <summary>
        /// 刷新装备详情的所有文本UI
        /// </summary>
        private void RefreshPopupUI()
        {
            //icon logic
            equipIcon.spriteName = EquipUIUtil.GetEquipSpriteName(thisEquipInfo);
            equipFrame.spriteName = EquipUIUtil.GetEquipFrameSpriteName(thisEquipInfo);

            // Builds "+<refine level> <name> Lv<level>", for example "+3 <name> Lv20". The refine
            // level comes from the current hero's refine data for this equipment position,
            // whichever window opened the popup.
            label_equipName.text = MMUIHelper.BuildString("+", User.Me.CurHero.PosRefineData[thisEquipInfo.EquipPosition].CurLevel, " ", thisEquipInfo.Name, " Lv", thisEquipInfo.DisplayLevel);

            label_equipDes.text = thisEquipInfo.Description;

            label_equipPoint.text = thisEquipInfo.Point.ToString();

            label_equipPos.text = EquipUIUtil.GetEquipPosString(thisEquipInfo);

            // Refine points are computed by EquipManager from the same per-position refine data
            // used for the name.
            label_refinePoint.text = Singleton<EquipManager>.Instance.GetPoint(User.Me.CurHero.PosRefineData[thisEquipInfo.EquipPosition]).ToString();
        }

        private void RefreshBtnUnlockState()
        {
            //refine btn
            refine_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = MMUIHelper.BuildString("通过第", Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Refine].UnlockStage, "关");
            refine_lockObj.SetActive(true);
            if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Refine))
            {
                refine_lockObj.SetActive(false);
            }
        }

        private void GotoRefineWindow(GameObject button)
        {
            //must close first otherwise the recorded view order will be wrong
            gameObject.SetActive(false);

            Singleton<MMUIManager>.Instance.OpenWindow("RefinePopup", MMUIHelper.Hash("EquipInfo", thisEquipInfo));
        }

        /// <summary>
        /// Unlike the refine and jewel handlers, this one leaves the popup active and passes the
        /// position as a string.
        /// </summary>
        private void GotoChangeEquipWindow(GameObject button)
        {
            Singleton<MMUIManager>.Instance.OpenWindow("ChangeEquipPopup", MMUIHelper.Hash("EquipPosition", thisEquipInfo.EquipPosition.ToString()
                 ));
        }

        /// <summary>
        /// 跳转到宝石更换界面
        /// </summary>
        /// <param name="btn"></param>
        private void GotoChangeJewelWindow(GameObject btn)
        {
            //must close first otherwise the recorded view order will be wrong
            gameObject.SetActive(false);

            // The position is passed under "EquipPos" as the value itself, not as a string as in
            // GotoChangeEquipWindow.
            Singleton<MMUIManager>.Instance.OpenWindow("JewelEquipDetailPopup", MMUIHelper.Hash("EquipPos", thisEquipInfo.EquipPosition));
        }
    }
}
