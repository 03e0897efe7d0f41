/*
 * Server selection page with three views: recommended servers, the player's own servers, and one
 * view per group of ten servers. Awake finds the child nodes and wires the close, own-servers and
 * recommended buttons. Refresh builds the group buttons once and then shows the recommended view.
 * The recommended and group views reuse the fixed slots in districtObjList under districtList,
 * while the own-servers view builds rows from districtPrefab under myDistrictList. Each view shows
 * one of these two containers and hides the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class DistrictPageUI : MonoBehaviour
    {
        [SerializeField]
        private DistrictItemUI districtPrefab;
        [SerializeField]
        private DistrictAreaBtnUI areaBtnPrefab;

        /// <summary>
        /// Fixed pool of row objects shared by the recommended and group views; each one must carry
        /// a DistrictItemUI, and entries beyond the array length are not shown.
        /// </summary>
        [SerializeField]
        private GameObject[] districtObjList;

        private Transform districtList;
        private Transform districtAreaBtnList;
        private GameObject btn_close;
        private UILabel label_districtTitle;
        private Transform myDistrictList;
        private GameObject btn_myArea;
        private GameObject btn_recomArea;

        /// <summary>
        /// Makes CreateAreaBtns build the group buttons only on the first Refresh, so later calls
        /// do not add duplicate buttons.
        /// </summary>
        private bool _isInit = false;
        /// <summary>
        /// LoadContent has to run before the listeners are attached, because it fills btn_close,
        /// btn_myArea and btn_recomArea.
        /// </summary>
        void Awake()
        {
            LoadContent();

            UIEventListener.Get(btn_close).onClick = delegate(GameObject a)
            {
                gameObject.SetActive(false);
            };

            UIEventListener.Get(btn_myArea).onClick = delegate(GameObject a)
            {
                RefreshMyDistrictList();
            };

            UIEventListener.Get(btn_recomArea).onClick = delegate(GameObject a)
            {
                RefreshRecomDistrictList();
            };
        }

        void LoadContent()
        {
            districtList = MMUIHelper.FindDeepChild(gameObject, "districtList");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            label_districtTitle = MMUIHelper.FindDeepChild<UILabel>(gameObject, "title_DistrictList");

            districtAreaBtnList = MMUIHelper.FindDeepChild(gameObject, "districtAreaList");

            myDistrictList = MMUIHelper.FindDeepChild(gameObject, "myDistrictList");
            btn_myArea = MMUIHelper.FindDeepChild(districtAreaBtnList.gameObject, "btn_my").gameObject;
            btn_recomArea = MMUIHelper.FindDeepChild(districtAreaBtnList.gameObject, "btn_recom").gameObject;

        }

        /// <summary>
        /// Builds the group buttons if that has not happened yet, then always falls back to the
        /// recommended view.
        /// </summary>
        public void Refresh()
        {
            CreateAreaBtns();
            RefreshRecomDistrictList();
        }

      

        /// <summary>
        /// Resets every child of districtAreaBtnList to the normal sprite (both the shown sprite
        /// and UIButton's normal sprite), then marks btn with the selected one.
        /// </summary>
        private void SetBtnStatus(GameObject btn)
        {
            for (int i = 0; i < districtAreaBtnList.childCount; i++)
            {
                districtAreaBtnList.GetChild(i).GetComponent<UISprite>().spriteName = "3.1_button_8_1";
                districtAreaBtnList.GetChild(i).GetComponent<UIButton>().normalSprite = "3.1_button_8_1";

            }
            btn.GetComponent<UISprite>().spriteName = "3.1_button_8_2";
            btn.GetComponent<UIButton>().normalSprite = "3.1_button_8_2";
        }

        /// <summary>
        /// 创建区服按钮
        /// </summary>
        private void CreateAreaBtns()
        {
            if (!_isInit)
            {
                // 计算区服的组数 - 每十个服是一组
                int areaNum = (DistrictManager.DistrictList.Count-1) / 10+1;

                // Example: 61 servers give (61-1)/10+1 = 7 groups, which turns scrolling on, while
                // 60 give 6 and it stays off. With 0 servers, integer division truncates -1/10 to
                // 0, so one empty group is still made.
                districtAreaBtnList.GetComponent<UIScrollView>().enabled = (areaNum >= 7);

                for (int i = 0; i < areaNum; i++)
                {
                    List<DistrictData> districtDataList = new List<DistrictData>();
                    // The Count bound keeps the last group short: with 25 servers, group index 2
                    // takes indices 20 to 24.
                    for (int j = i * 10; j < (i + 1) * 10&& j < DistrictManager.DistrictList.Count; j++)
                    {
                        districtDataList.Add(DistrictManager.DistrictList[j]);
                    }

                    // The label always spans ten numbers, even for a short last group; with 25
                    // servers, group index 2 is labelled "21-30区".
                    string areaName = i*10+1+"-" + (i+1)* 10 + "区";

                    DistrictAreaData districtAreaData = new DistrictAreaData(districtDataList, areaName);


                    DistrictAreaBtnUI disBtnItem = (DistrictAreaBtnUI)Instantiate(areaBtnPrefab);

                    disBtnItem.transform.SetParent(districtAreaBtnList);
                    disBtnItem.transform.localScale = Vector3.one;


                    // disBtnItem is declared inside the loop, so each callback highlights its own
                    // button before showing that group's servers.
                    disBtnItem.SetBtnInfo(districtAreaData, delegate(DistrictAreaData disAreaData)
                    {
                        SetBtnStatus(disBtnItem.gameObject);
                        RefreshCommonList(disAreaData);
                    });

                }


                _isInit = true;
            }
           
        }


        /// <summary>
        /// 刷新 推荐服务器
        /// </summary>
        private void RefreshRecomDistrictList()
        {
            SetBtnStatus(btn_recomArea);

            // Only one of the two containers is visible at a time; the recommended view uses the
            // shared slot list.
            myDistrictList.gameObject.SetActive(false);
            // 将节点显示
            districtList.gameObject.SetActive(true);

            // 设置标题
            label_districtTitle.text = "推荐服务器";

            // 得到推荐服务器列表
            List<DistrictData> disDataList = DistrictManager.RecomDistrictList;

            // 根据数据刷新
            for (int i = 0; i < districtObjList.Length; i++)
            {
                // Slots beyond the number of servers are hidden, so stale entries from a
                // previously shown group disappear.
                if (i < disDataList.Count)
                {
                    districtObjList[i].SetActive(true);
                    districtObjList[i].GetComponent<DistrictItemUI>().SetDistrictData(disDataList[i]);

                }
                else
                {
                    districtObjList[i].SetActive(false);
                }

            }

        }

        /// <summary>
        /// 刷新 自己的区服
        /// </summary>
        private void RefreshMyDistrictList()
        {
            SetBtnStatus(btn_myArea);
            myDistrictList.gameObject.SetActive(true);

            districtList.gameObject.SetActive(false);

            label_districtTitle.text = "我的服务器";

            // Scrolling is enabled only when the player has more than ten servers.
            myDistrictList.GetComponent<UIScrollView>().enabled = (DistrictManager.MyDistrictList.Count > 10);

            // If the row count already matches, the existing rows are reused and simply rebound to
            // the data by index; otherwise every row is destroyed and rebuilt.
            if(myDistrictList.childCount == DistrictManager.MyDistrictList.Count)
            {
                for (int i = 0; i < myDistrictList.childCount; i++)
                {
                    myDistrictList.GetChild(i).GetComponent<DistrictItemUI>().SetDistrictData(DistrictManager.MyDistrictList[i]);
                }
            }
            else
            {
                // Each row is detached from its parent before Destroy, which is deferred until the
                // end of the frame, so the childCount seen by later calls counts only the new
                // rows.
                for (int i = myDistrictList.childCount - 1; i >= 0; i--)
                {
                    GameObject oldRow = myDistrictList.GetChild(i).gameObject;
                    oldRow.transform.SetParent(null);
                    Destroy(oldRow);
                }

                foreach (DistrictData item in DistrictManager.MyDistrictList)
                {
                    DistrictItemUI districtItem = (DistrictItemUI)Instantiate(districtPrefab);
                    districtItem.SetDistrictData(item);

                    districtItem.transform.SetParent(myDistrictList);
                    districtItem.transform.localScale = Vector3.one;
                }

            }
           


        }

        /// <summary>
        /// 刷新 普通的区服进入
        /// </summary>
        private void RefreshCommonList(DistrictAreaData areaData)
        {
            // There is no SetBtnStatus call here, because the group button's callback has already
            // highlighted itself before calling this.
            myDistrictList.gameObject.SetActive(false);
            // 将节点显示
            districtList.gameObject.SetActive(true);

            // 设置标题
            label_districtTitle.text = areaData.AreaName;

            // 得到该组的服务器列表
            List<DistrictData> disDataList = areaData.DistrictDataList;

            // 根据数据刷新
            for (int i = 0; i < districtObjList.Length; i++)
            {
                if (i < disDataList.Count)
                {
                    districtObjList[i].SetActive(true);
                    districtObjList[i].GetComponent<DistrictItemUI>().SetDistrictData(disDataList[i]);

                }
                else
                {
                    districtObjList[i].SetActive(false);
                }

            }
        }

    }

}
