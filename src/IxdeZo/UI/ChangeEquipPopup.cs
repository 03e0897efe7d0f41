/*
 * Shows a popup for swapping the gear in one equipment slot of the current hero. The slot name
 * arrives in the open hashtable. The popup then fills a looping scroll list with matching bag
 * items and shows either the item worn now or an empty-slot marker. LoadContent caches child
 * widgets by name, and OnInitialize subscribes to the "Data" message channel and wires the close
 * button. OnWindowOpen sets the slot before both refresh methods read it. A "ChangeEquip" message
 * re-runs both refreshes while the popup is active, so the list and the worn item follow a swap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
namespace IxdeZo.UI
{
    public class ChangeEquipPopup : MMUIBaseWindow
    {
        GameObject btn_close;

        //可更换装备的列表
        LoopScrollView changeEquipLoopScrollView;


        /// <summary>
        /// 当前部位的装备，需要更换的装备
        /// </summary>
        ChangeEquipItemUI myCurEquiped;
        /// <summary>
        /// Shown in place of the worn-item widget when the slot is empty.
        /// </summary>
        GameObject notEquiped;
        /// <summary>
        /// Hint shown only when no bag item fits the slot.
        /// </summary>
        GameObject des_noEquiped;
        GameObject changeEquipPrefab;
        /// <summary>
        /// Slot set in OnWindowOpen; every refresh filters and looks up by it, so it must be set
        /// before either refresh runs.
        /// </summary>
        EquipPos thisEquipPos;
        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            changeEquipLoopScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "availableEquipList");
            myCurEquiped = MMUIHelper.FindDeepChild<ChangeEquipItemUI>(gameObject, "curEquip");
            notEquiped = MMUIHelper.FindDeepChild(gameObject, "noCurEquip").gameObject;
            des_noEquiped = MMUIHelper.FindDeepChild(gameObject, "des_noEquip").gameObject;
        }
        public override void OnInitialize()
        {
            base.OnInitialize();
            // The listener stays until OnDestroy removes it, so it also hears messages while the
            // window is hidden; EventHandler filters those out through activeSelf.
            Register("Data");
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go) {
                Singleton<MMUIManager>.Instance.CloseWindow("ChangeEquipPopup");
            };
        }





        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("EquipPosition"))
            {
                string equipPosition = hash["EquipPosition"] as string;
                // The value must be a string naming an EquipPos member; Enum.Parse throws on any
                // other name, and a non-string value becomes null here.
                thisEquipPos = (EquipPos)Enum.Parse(typeof(EquipPos), equipPosition);
                RefreshChangeEquipList();
                RefreshMyCurEquip();
            }
            else
            {
                Debug.LogError("必须指定换装部位");
            }

        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
        }



        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Other keys on the same "Data" channel are ignored, and nothing refreshes while the
            // popup's object is inactive; OnWindowOpen refreshes again on the next open.
            if (key == "ChangeEquip" && gameObject.activeSelf)
            {
                RefreshChangeEquipList();
                RefreshMyCurEquip();
            }
        }
        public void RefreshMyCurEquip()
        {
            // A null entry in the hero's worn-item table marks an empty slot.
            if (User.Me.CurHero.EquipedList[thisEquipPos] == null)
            {
                notEquiped.SetActive(true);
                myCurEquiped.gameObject.SetActive(false);
            }
            else
            {
                notEquiped.SetActive(false);
                myCurEquiped.gameObject.SetActive(true);
                myCurEquiped.SetEquipToChange(User.Me.CurHero.EquipedList[thisEquipPos]);
            }
        }
        public void RefreshChangeEquipList()
        {
            List<LoopItemData> resultList = new List<LoopItemData>();
            // Keeps bag items that fit this slot and whose MatchCurHero flag is set; a weapon-slot
            // popup, for example, drops helmets and items that fail that flag.
            List<EquipInfo> resultEquipList = User.Me.CurHero.BagEquipList.FindAll(delegate (EquipInfo equip) {
                return equip.EquipPosition == thisEquipPos && equip.MatchCurHero;
            });

            // Ordered by EquipInfo's default comparison before being wrapped into scroll-list
            // entries.
            resultEquipList.Sort();

            for (int i = 0; i < resultEquipList.Count; i++)
            {
                EquipInfo equip = resultEquipList[i];
                LoopItemData data = new ChangeEquipItemUI.ChangeEquipItemData(equip);
                resultList.Add(data);
            }
            if (resultList.Count == 0)
            {
                des_noEquiped.SetActive(true);
            }
            else
            {
                des_noEquiped.SetActive(false);
            }
            // The scroll view takes the entries plus OnInitEquipData, which it calls to bind an
            // entry to each widget it shows.
            changeEquipLoopScrollView.CommonInitOrReset(resultList, OnInitEquipData);
        }
        void OnInitEquipData(LoopItemObject equipObj, LoopItemData itemData)
        {
            // The cast relies on RefreshChangeEquipList having filled the list only with
            // ChangeEquipItemData.
            ChangeEquipItemUI.ChangeEquipItemData data = itemData as ChangeEquipItemUI.ChangeEquipItemData;
            ChangeEquipItemUI changeEquipItemUI = equipObj.widget.GetComponent<ChangeEquipItemUI>();
            changeEquipItemUI.SetEquipToChange(data.EquipData);
        }
    }

}
