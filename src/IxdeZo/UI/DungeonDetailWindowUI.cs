/*
 * Runs the dungeon detail window: a vertical list of level entries plus the remaining rush count
 * and the boss name. Opening with a "DungeonId" builds one DungeonLevelItemUI per level and opens
 * the one matching the hero's progress. The open level and the item list are static, so
 * DungeonLevelItemUI can set CurLevelId directly. Each assignment relays out every item and
 * expands only the matching one. The static layout constants decide each item's height offset.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// 副本详细窗口界面逻辑
    /// </summary>
    public class DungeonDetailWindowUI : MMUIBaseWindow
    {
        private GameObject btn_back;
        private UILabel label_leftTime;
        private GameObject btn_addLeftTime;
        private Transform levelList;
        private UILabel label_bossName;
        [SerializeField] private GameObject levelItemPrefab;

        /// <summary>
        /// Level whose entry is expanded. int.MaxValue matches no level, so that value collapses
        /// them all.
        /// </summary>
        private static int curLevelId;

        /// <summary>
        /// Each assignment immediately relays out every item in levelItemList, so setting it also
        /// redraws.
        /// </summary>
        public static int CurLevelId
        {
            get { return curLevelId; }
            set
            {
                curLevelId = value;
                UpdateLevelItemPos();
            }
        }

        private int dungeonId;

        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Acts only while the window's GameObject is active, and only for the rush and
        /// purchase-success keys. Other keys on the "Stage" and "Data" channels are ignored.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf)
            {
                if (key == "DungeonStageRush" ||
                    key == "purchaseTimeSuccess")
                {
                    RefreshUI();
                }
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();
            levelList = MMUIHelper.FindDeepChild(gameObject, "levelList");
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            GameObject optionContent = MMUIHelper.FindDeepChild(gameObject, "leftTime").gameObject;
            label_leftTime = MMUIHelper.FindDeepChild<UILabel>(optionContent, "valueLabel");
            btn_addLeftTime = MMUIHelper.FindDeepChild(optionContent, "add").gameObject;
            label_bossName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "bossName");
        }

        /// <summary>
        /// Subscribes to the "Stage" and "Data" channels once at initialization. OnDestroy removes
        /// both with the same handler.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_back).onClick = BackToDungeonWindow;
            UIEventListener.Get(btn_addLeftTime).onClick = AddRushTime;
            Register("Stage");
            Register("Data");
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Stage");
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// Without a "DungeonId" in the hash, the previous dungeon's items and layout are left as
        /// they were.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            //刷新副本窗口信息
            if (hash.ContainsKey("DungeonId"))
            {
                dungeonId = (int) hash["DungeonId"];
                //动态创建关卡条目内容
                CreateAllLevelUI();
                RefreshUI();
                // The setter runs twice here. The second assignment caps the value at 5: progress
                // 7 becomes 5, so a finished dungeon opens its fifth entry.
                CurLevelId = User.Me.CurHero.DungeonPassList[dungeonId];
                CurLevelId = CurLevelId > 5 ? 5 : CurLevelId;
            }
        }

        private void RefreshUI()
        {
            label_leftTime.text = DailyDataManager.Instance.LeftDungeonStageRushTime.ToString();
            List<DungeonInfo> dgIList = DungeonManager.Instance.AllDungeonList[dungeonId];
            // The boss name always comes from the first level's BossId, whichever level is
            // expanded.
            MonsterInfo boss = MonsterManager.Instance.GetMonsterCopyByID(dgIList[0].BossId);
            label_bossName.text = boss.ShowName;
        }

        /// <summary>
        /// 构建所有关卡内容
        /// </summary>
        private void CreateAllLevelUI()
        {
            // Destroys the old entries and empties the static list, so relayouts only touch this
            // dungeon's items.
            MMUIHelper.DestroyAllChildren(levelList);
            List<DungeonInfo> dgIList = DungeonManager.Instance.AllDungeonList[dungeonId];
            levelItemList.Clear();
            foreach (DungeonInfo tdgI in dgIList)
            {
                var levelItem = Instantiate(levelItemPrefab);
                levelItem.transform.SetParent(levelList);
                // Position depends on LevelId, not on list order: level 1 sits at y 340, level 2
                // at 220, level 3 at 100.
                levelItem.transform.localPosition = LevelItemInitPos + new Vector3(0, LevelItemYSpace*(tdgI.LevelId - 1), 0);
                levelItem.transform.localRotation = Quaternion.identity;
                levelItem.transform.localScale = Vector3.one;
                levelItem.GetComponent<DungeonLevelItemUI>().SetDungeonInfo(tdgI);//关卡本体静态信息
                levelItemList.Add(levelItem.GetComponent<DungeonLevelItemUI>());
            }
        }

        /// <summary>
        /// 更新副本中心点高亮条目
        /// </summary>
        private static void UpdateLevelItemPos()
        {
            // Example with curLevelId 2: level 1 at 340, level 2 at 220 and expanded, level 3 at
            // 100 - 106 = -6. The -106 matches the expanded height 224 minus the collapsed 118 in
            // DungeonLevelItemUI.SetDetailState.
            foreach (DungeonLevelItemUI levelItem in levelItemList)
            {
                //更新每个item的位置
                levelItem.transform.localPosition = LevelItemInitPos + new Vector3(0, LevelItemYSpace*(levelItem.thisDungeonInfo.LevelId - 1), 0);
                if (levelItem.thisDungeonInfo.LevelId == curLevelId)
                {
                    levelItem.SetDetailState(true);
                }
                else
                {
                    levelItem.SetDetailState(false);
                }
                //大于当前关卡的需要额外上移一些来紧凑排版
                if (levelItem.thisDungeonInfo.LevelId > curLevelId)
                {
                    levelItem.transform.localPosition += new Vector3(0, LevelItemOpenExtraY, 0);
                }
            }
        }

        private void BackToDungeonWindow(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("DungeonWindow");
        }

        private void AddRushTime(GameObject button)
        {
            DailyDataManager.Instance.PurchaseTimes(PurchaseTimesType.Dungeon);
        }

        private static List<DungeonLevelItemUI> levelItemList = new List<DungeonLevelItemUI>();
        private static Vector3 LevelItemInitPos = new Vector3(0, 340, 0);
        private static float LevelItemYSpace = -120;
        /// <summary>
        /// Extra downward shift applied to every item below the expanded one.
        /// </summary>
        private static float LevelItemOpenExtraY = -106;
    }
}
