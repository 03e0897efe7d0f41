/*
 * Lets the player swap the fashion piece worn in one body slot of the current hero. It follows the
 * same flow as the equipment popup: OnWindowOpen reads the slot, fills a looping list with fitting
 * bag fashions and shows either the worn piece or an empty marker. Cached widgets come from
 * LoadContent. OnInitialize subscribes to the "Data" channel so that a "ChangeFashion" message
 * refreshes both views while the popup is active. Unlike the equipment list, the matching fashions
 * keep their bag order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChangeFashionPopup : MMUIBaseWindow
    {
        GameObject btn_close;

        //可更换时装的列表
        LoopScrollView changeFashionLoopScrollView;


        /// <summary>
        /// 当前部位的时装，需要更换的时装
        /// </summary>
        ChangeFashionItemUI myCurEquiped;
        GameObject notEquiped;
        /// <summary>
        /// Hint shown only when no bag fashion fits the slot.
        /// </summary>
        GameObject des_noFashion;
        /// <summary>
        /// Set in OnWindowOpen before either refresh reads it.
        /// </summary>
        FashionPos thisFashionPos;
        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            changeFashionLoopScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "availableFashionList");
            myCurEquiped = MMUIHelper.FindDeepChild<ChangeFashionItemUI>(gameObject, "curFashion");
            notEquiped = MMUIHelper.FindDeepChild(gameObject, "noCurFashion").gameObject;
            des_noFashion = MMUIHelper.FindDeepChild(gameObject, "des_noFashion").gameObject;

        }
        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go) {
                Singleton<MMUIManager>.Instance.CloseWindow("ChangeFashionPopup");
            };
        }


        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("FashionPosition"))
            {
                // Here the hashtable must hold a boxed FashionPos value, not a name string; a
                // value of any other type makes the unboxing cast throw.
                thisFashionPos = (FashionPos)(hash["FashionPosition"]);
                RefreshChangeFashionList();
                RefreshMyCurFashion();
            }
            else
            {
                Debug.LogError("必须指定换装部位");
            }
        }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Unsubscribes the handler registered in OnInitialize so the message manager stops calling
        /// into a destroyed window.
        /// </summary>
        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }
        public void EventHandler(string key, Hashtable hash)
        {
            // Ignores other keys on the shared channel and skips refreshing while the popup is
            // hidden.
            if (key == "ChangeFashion" && gameObject.activeSelf)
            {
                RefreshChangeFashionList();
                RefreshMyCurFashion();
            }
        }
        public void RefreshMyCurFashion()
        {
            // A null entry for the slot means nothing is worn there.
            if (User.Me.CurHero.BodyFashionList[thisFashionPos] == null)
            {
                notEquiped.SetActive(true);
                myCurEquiped.gameObject.SetActive(false);
            }
            else
            {
                notEquiped.SetActive(false);
                myCurEquiped.gameObject.SetActive(true);
                myCurEquiped.SetFashionToChange(User.Me.CurHero.BodyFashionList[thisFashionPos]);
            }
        }

        public void RefreshChangeFashionList()
        {
            List<LoopItemData> resultList = new List<LoopItemData>();
            // Keeps only fashions for this slot that pass the MatchCurHero flag; no sorting
            // follows, so the list shows them in bag order.
            List<FashionInfo> resultFashionList = User.Me.CurHero.BagFashionList.FindAll(delegate (FashionInfo fashion) {
                return fashion.FaPosition == thisFashionPos && fashion.MatchCurHero;
            });
            for (int i = 0; i < resultFashionList.Count; i++)
            {
                FashionInfo fashion = resultFashionList[i];
                LoopItemData data = new ChangeFashionItemUI.ChangeFashionItemData(fashion);
                resultList.Add(data);
            }
            if (resultList.Count == 0)
            {
                des_noFashion.SetActive(true);
            }
            else
            {
                des_noFashion.SetActive(false);
            }
            // OnInitEquipData binds each entry's FashionData to the ChangeFashionItemUI on the
            // widget the scroll view supplies.
            changeFashionLoopScrollView.CommonInitOrReset(resultList, OnInitEquipData);
        }
        void OnInitEquipData(LoopItemObject fashionObj, LoopItemData itemData)
        {
            ChangeFashionItemUI.ChangeFashionItemData data = itemData as ChangeFashionItemUI.ChangeFashionItemData;
            ChangeFashionItemUI changeFashionItemUI = fashionObj.widget.GetComponent<ChangeFashionItemUI>();
            changeFashionItemUI.SetFashionToChange(data.FashionData);
        }
    }

}
