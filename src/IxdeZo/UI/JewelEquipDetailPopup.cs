/*
 * Shows the gems set into one equipment position: the equipment's icon, refine level and name, one
 * slot widget per gem, the summed gem attributes and an optional highlight line. On open it reads
 * the position from the hash and takes that position's gem dictionary from JewelManager. It then
 * picks a tall or short layout by gem count and draws the equipment and the gems. The close,
 * unload-this-position and unload-all buttons are wired once in OnInitialize. JewelManager's equip
 * and unload messages on the "Data" channel redraw the gems while the window is active.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{
    public class JewelEquipDetailPopup : MMUIBaseWindow
    {
        #region expand
        /// <summary>
        /// Template cloned once per attribute entry in GenerateDes. It must carry a ColorAttriUI
        /// component.
        /// </summary>
        public GameObject colorAttriPrefab;
        [SerializeField()]
        private JewelItemHelper[] jewels;
        #endregion
        #region 组件
        private GameObject btn_close;
        private GameObject jewelIcon;
        private UILabel equipName;
        private GameObject jewelBg;
        private Transform panel;
        private Transform jewelDes;
        private GameObject btn_all;
        private GameObject btn_oneKey;
        private UILabel label_super;
        private UISprite bg;
        #endregion
        /// <summary>
        /// Local positions under jewelDes, used in order by GenerateDes: the n-th attribute entry
        /// goes to the n-th position.
        /// </summary>
        Vector3[] jeweliPos = new Vector3[4]{new Vector3(63, 0, 0),new Vector3(186,0,0),new Vector3(-315,0,0),
                                            new Vector3(63,-30,0)};
        /// <summary>
        /// Assigned the dictionary object JewelManager holds for the current position. No copy is
        /// made here.
        /// </summary>
        private Dictionary<ObscuredInt, JewelBaseInfo> jewelDic = new Dictionary<ObscuredInt, JewelBaseInfo>();
        private EquipPos thisPos;

        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }
        public void Obsolete()
        {
        }
        public  void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf)
            {
                // Covers single equips and every unload path, including the one-key and unload-all
                // buttons of this window.
                if (key == "EquipJewel" || key == "UnEquipJewel" || key == "UnloadAllJewel" || key == "UnloadOneEquipJewel" || key == "UnloadOneKindJewel")
                {
                    //刷新相关宝石
                    RefreshJewel();
                }
            }
        }

        public override void LoadContent()
        {
            #region 组件初始化
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            jewelIcon = MMUIHelper.FindDeepChild(gameObject, "jewelIcon").gameObject;
            jewelBg = MMUIHelper.FindDeepChild(gameObject, "jewelBg").gameObject;
            panel = MMUIHelper.FindDeepChild(gameObject, "panel");
            bg = MMUIHelper.FindDeepChild<UISprite>(gameObject, "bg");
            equipName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "equipName");
            jewelDes = MMUIHelper.FindDeepChild(gameObject, "jewelDes");
            btn_all = MMUIHelper.FindDeepChild(gameObject, "btn_all").gameObject;
            btn_oneKey = MMUIHelper.FindDeepChild(gameObject, "btn_oneKey").gameObject;
            label_super = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_super");
            #endregion
        }

        public override void OnInitialize()
        {
            base.OnInitialize();            
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_oneKey).onClick = (GameObject go) =>
            {
                Singleton<JewelManager>.Instance.UnloadOneEquipJewel(thisPos);
            };
            UIEventListener.Get(btn_all).onClick = UnLoadAll;
            Register("Data");
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("JewelEquipDetailPopup");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if(hash.Contains("EquipPos"))
            {
                thisPos=(EquipPos)hash["EquipPos"];
                // Without an "EquipPos" entry, both thisPos and jewelDic stay as they were on the
                // previous open.
                jewelDic = Singleton<JewelManager>.Instance.EquipJewelDic[thisPos];
            }
            // More than four gems selects the tall layout: panel at y -152, buttons at y -558, gem
            // background 333 and window background 600 high. Four or fewer selects the short
            // values.
            if(jewelDic.Count>4)
            {
                panel.localPosition=new Vector3(0,-152,0);
                btn_all.transform.localPosition=new Vector3(-100,-558,0);
                btn_oneKey.transform.localPosition=new Vector3(100,-558,0);
                jewelBg.GetComponent<UIWidget>().height=333;
                bg.GetComponent<UIWidget>().height=600;
            }
            else
            {
                panel.localPosition=new Vector3(0,-88,0);
                btn_all.transform.localPosition=new Vector3(-100,-413,0);
                btn_oneKey.transform.localPosition=new Vector3(100,-413,0);
                jewelBg.GetComponent<UIWidget>().height=190;
                bg.GetComponent<UIWidget>().height=466;
            }
            RefreshEquip();            
            RefreshJewel();
        }
        private void RefreshEquip()
        {
            // Requires the current hero to have equipment at thisPos. The refine level for the
            // same position prefixes the name, so level 5 gives "+5 " before it.
            var equip = User.Me.CurHero.EquipedList[thisPos];
            jewelIcon.GetComponent<UISprite>().spriteName = EquipUIUtil.GetEquipSpriteName(equip);
            MMUIHelper.FindDeepChild<UISprite>(jewelIcon, "frame").spriteName = EquipUIUtil.GetEquipFrameSpriteName(equip);            
            equipName.text = "+" + User.Me.CurHero.PosRefineData[thisPos].CurLevel.ToString() + " " + equip.Name;
        }

        private void GenerateDes()
        {
            // Old attribute entries are destroyed first, so redraws after an unload do not stack
            // copies.
            MMUIHelper.DestroyAllChildren(jewelDes);
            var listAttri = Singleton<JewelManager>.Instance.GetJewelPosAttribute(thisPos);
            var listAttQualified = listAttri.GetNonEmptyAttriList();
            // Attribute rows of three, rounded up: 4 attributes give (4+2)/3 = 2 rows, 3 give 1,
            // and 0 give 0.
            var lineNumber = (listAttQualified.Count + 2) / 3;
            var n = 0;
            foreach (var item in listAttQualified)
            {
                var att = item.Key;
                var attValue = item.Value;                
                var attaboveComp = GameObject.Instantiate<GameObject>(colorAttriPrefab);
                attaboveComp.transform.SetParent(jewelDes);
                attaboveComp.transform.localScale = Vector3.one;
                attaboveComp.transform.localRotation = Quaternion.identity;
                // n counts the entries placed so far and indexes jeweliPos, which holds four
                // positions.
                attaboveComp.transform.localPosition = jeweliPos[n];
                attaboveComp.GetComponent<ColorAttriUI>().SetAttri(att, attValue);
                attaboveComp.GetComponent<ColorAttriUI>().SetDepth(15);
                n++;
            }

            //镶嵌宝石高光
            var highlightInfo = Singleton<JewelManager>.Instance.GetSuperJewelPos(thisPos);
            if (highlightInfo != null)
            {
                label_super.gameObject.SetActive(true);
                // The highlight label moves 30 units lower per attribute row. With 2 rows it lands
                // at (-84, -168, 0).
                label_super.transform.localPosition = new Vector3(-84, -108, 0)+new Vector3(0,-30 * lineNumber, 0);
                label_super.text = highlightInfo.ShowDescribe;
            }
            else
            {
                label_super.gameObject.SetActive(false);
            }
        }

        private void RefreshJewel()
        {            
            // All slot widgets are hidden first so slots left over from a previous item or a
            // removed gem do not stay visible.
            foreach (var item in jewels)
            {
                item.gameObject.SetActive(false);
            }
            var index = 0;
            foreach (var jewel in jewelDic)
            {
                var jewelModel = jewel.Value;
                // index walks the dictionary in enumeration order, and index + 1 is passed as the
                // 1-based slot number.
                jewels[index].gameObject.SetActive(true);
                jewels[index].SetThisJewel(jewelModel, thisPos, index + 1);
                index++;
            }
            panel.GetComponent<UIGrid>().enabled = true;
            GenerateDes();
        }

        private void UnLoadAll(GameObject btn)
        {            
            // With no equipped gem records, a short notice is shown and nothing else happens.
            if (Singleton<JewelManager>.Instance.EquipedJewelRecords.Count == 0)
            {
                MessageHelper.ShowShortMessage("没有装备宝石！");
                return;
            }
            // The equipment detail window and this window are closed first, and only then does the
            // confirmation popup open.
            if(MMUIManager.Instance.IsWindowOpen("EquipDetailPopup"))
            {
                MMUIManager.Instance.CloseWindow("EquipDetailPopup");
            }
            if(MMUIManager.Instance.IsWindowOpen("JewelEquipDetailPopup"))
            {
                MMUIManager.Instance.CloseWindow("JewelEquipDetailPopup");
            }
            ShowWashMessage();
        }
        void ShowWashMessage()
        {
            // The unload is handed to the confirmation popup as its "action_yes" entry instead of
            // running here.
            Action UnloadAll = delegate
            {                
                Singleton<JewelManager>.Instance.UnloadAllJewel();
            };            
            string content = "是否将装备上所有宝石全部卸下？";
            MMUIManager.Instance.OpenWindow("NormalMessagePopup",
                                            MMUIHelper.Hash("content", content, "action_yes", UnloadAll));
        }
    }
}
