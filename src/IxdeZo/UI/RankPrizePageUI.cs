/*
 * Builds the rank-prize page once. It turns the loaded RankPrizeData records into RankPrizeInfo
 * entries, splits them by rank type into four lists, and creates one RankPrizeLine row per entry
 * under the matching bar. RefreshUI does this work only on its first call, guarded by
 * isInitialized, so later refreshes keep the rows already built. Awake looks up the bars and
 * registers for "Data" messages, and OnDestroy removes that listener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using IxdeZo.Data;
using FensaVel.UI;
using FensaVel;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    public class RankPrizePageUI : BaseSecondPage
    {

        /// <summary>
        /// Row prefab assigned in the inspector; each instance must carry a RankPrizeLine
        /// component.
        /// </summary>
        public GameObject rankLinePrefeb;
        private GameObject topIMG;
        private UIScrollView prizeScroll;
        private GameObject scorePrizeBar;
        private GameObject powerPrizeBar;
        private GameObject levelPrizeBar;
        private GameObject arenaPrizeBar;

        /// <summary>
        /// Holds every parsed record; the four lists below hold the same RankPrizeInfo objects,
        /// split by RankType.
        /// </summary>
        private List<RankPrizeInfo> allPrizeList = new List<RankPrizeInfo>();
        private List<RankPrizeInfo> scorePrizeList = new List<RankPrizeInfo>();
        private List<RankPrizeInfo> powerPrizeList = new List<RankPrizeInfo>();
        private List<RankPrizeInfo> levelPrizeList = new List<RankPrizeInfo>();
        private List<RankPrizeInfo> arenaPrizeList = new List<RankPrizeInfo>();

        private bool isInitialized;

        public RankPrizePageUI() { }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
        }

        public void Obsolete() { }

        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf)
            {
            }
        }

        private void OnEnable()
        {
        }

        void Awake()
        {
            LoadContent();
            Register ("Data");
            // ActivityTips and label_timecount are not declared here; they come from
            // BaseSecondPage.
            ActivityTips = "1.活动期间，每天战力、比武场、闯关排行榜达到指定要求的玩家即可获得奖励。\r\n2.奖励通过邮件发放。";
        }

        void OnDestroy()
        {
            // Removes a new delegate over the same instance method under the same "Data" key that
            // Awake registered.
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
        }

        private void LoadContent()
        {
            label_timecount = this.gameObject.FindDeepChild<UILabel>("label_timecount");
            topIMG = this.gameObject.FindDeepChild("Texture").gameObject;
            scorePrizeBar = this.gameObject.FindDeepChild("scoreBar").gameObject;
            powerPrizeBar = this.gameObject.FindDeepChild("powerBar").gameObject;
            levelPrizeBar = this.gameObject.FindDeepChild("levelBar").gameObject;
            arenaPrizeBar = this.gameObject.FindDeepChild("arenaBar").gameObject;
        }

        public override void RefreshUI()
        {
            if (isInitialized) return;
            PrepareData();
            // Builds exactly 21 rows per list. Each of the four lists must hold at least 21
            // entries, or the indexer throws ArgumentOutOfRangeException, and entries past index
            // 20 are not shown. Rows step down 62 units from y = -23, so i = 3 sits at y = -209.
            for (int i = 0; i < 21; i++)
            {
                GameObject line1 = Instantiate(rankLinePrefeb);
                GameObject line2 = Instantiate(rankLinePrefeb);
                GameObject line3 = Instantiate(rankLinePrefeb);
                GameObject line4 = Instantiate(rankLinePrefeb);

                // Setting transform.parent keeps the world position, so localPosition and
                // localScale are set afterwards to place the row inside the bar.
                line1.transform.parent = powerPrizeBar.transform;
                line1.transform.localPosition = new Vector3(-155, -23 - i * 62, 0);
                line1.transform.localScale = new Vector3(1, 1, 1);
                line1.GetComponent<RankPrizeLine>().Init(powerPrizeList[i], i);

                line2.transform.parent = scorePrizeBar.transform;
                line2.transform.localPosition = new Vector3(-155, -23 - i * 62, 0);
                line2.transform.localScale = new Vector3(1, 1, 1);
                line2.GetComponent<RankPrizeLine>().Init(scorePrizeList[i], i);

                line3.transform.parent = arenaPrizeBar.transform;
                line3.transform.localPosition = new Vector3(-155, -23 - i * 62, 0);
                line3.transform.localScale = new Vector3(1, 1, 1);
                line3.GetComponent<RankPrizeLine>().Init(arenaPrizeList[i], i);

                line4.transform.parent = levelPrizeBar.transform;
                line4.transform.localPosition = new Vector3(-155, -23 - i * 62, 0);
                line4.transform.localScale = new Vector3(1, 1, 1);
                line4.GetComponent<RankPrizeLine>().Init(levelPrizeList[i], i);
            }
            // Set only after all rows are built. PrepareData appends to the lists without clearing
            // them, so it must not run a second time.
            isInitialized = true;
        }

        private void PrepareData()
        {
            foreach (RankPrizeData data in MonoSingleton<LocalData>.Instance.RankPrizeDataList)
            {
                RankPrizeInfo info = new RankPrizeInfo(data);
                allPrizeList.Add(info);
            }
            foreach (RankPrizeInfo info in allPrizeList)
            {
                // An entry whose RankType matches none of these four cases stays only in
                // allPrizeList. Within each list the order follows RankPrizeDataList, and that
                // order becomes the row order.
                switch(info.RankType)
                {
                    case RankType.score:
                        scorePrizeList.Add(info);
                        break;
                    case RankType.arena:
                        arenaPrizeList.Add(info);
                        break;
                    case RankType.power:
                        powerPrizeList.Add(info);
                        break;
                    case RankType.level:
                        levelPrizeList.Add(info);
                        break;
                }
            }
        }
    }
}
