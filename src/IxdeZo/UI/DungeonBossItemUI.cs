/*
 * Shows one dungeon's boss entry: name, level and a 3D model on a platform, with lock text while
 * the dungeon is unavailable. SetDungeonId picks which level's boss to show from the current
 * hero's progress, then RefreshUI fills the labels and rebuilds the model. Boss models come from
 * bossPrefabList, matched by GameObject name against the level's ModelName.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// 副本左侧Boss条目逻辑
    /// </summary>
    public class DungeonBossItemUI : MonoBehaviour
    {
        private UILabel label_name;
        private UILabel label_level;
        private GameObject lockInfo;
        private Transform platForm;
        private UILabel label_unlockStage;

        /// <summary>
        /// Assigned in the inspector. Each entry's name must match some level's ModelName, or
        /// CreateBossShowModel finds no prefab.
        /// </summary>
        [SerializeField] private List<GameObject> bossPrefabList;

        private DungeonInfo thisDungeonInfo;

        /// <summary>
        /// Resolves the child references once, so SetDungeonId can fill them when it is called
        /// later.
        /// </summary>
        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            lockInfo = MMUIHelper.FindDeepChild(gameObject, "lockInfo").gameObject;
            label_unlockStage = MMUIHelper.FindDeepChild<UILabel>(lockInfo, "label_need");
            platForm = MMUIHelper.FindDeepChild(gameObject, "platform");
        }

        public int dungeonId { get; private set; }

        /// <summary>
        /// Unlocked means CurMaxStage is strictly greater than the first level's UnlockStageId.
        /// Reaching that stage exactly still counts as locked.
        /// </summary>
        public void SetDungeonId(int id)
        {
            dungeonId = id;
            //设置显示的内容
            List<DungeonInfo> dgIList = DungeonManager.Instance.AllDungeonList[dungeonId];
            
            DungeonInfo firstDungeon = dgIList[0];//副本的首关
            if (User.Me.CurHero.CurMaxStage > firstDungeon.UnlockStageId)
            {
                //解锁
                lockInfo.SetActive(false);

                //根据玩家已经进度得到Boss
                int curLevelId = User.Me.CurHero.DungeonPassList[dungeonId];
                // DungeonPassList holds the level the hero has reached. Once it runs past the
                // level count, the last level's boss is shown: with 5 levels and a value of 6,
                // dgIList[4] is chosen.
                if (curLevelId <= dgIList.Count)
                    thisDungeonInfo = dgIList.Find(d => d.LevelId == curLevelId);
                else
                    thisDungeonInfo = dgIList[dgIList.Count - 1];
            }
            else
            {
                //未解锁
                lockInfo.SetActive(true);
                // Names the unlock stage by searching StageInfoList for the first level's
                // UnlockStageId, and puts the localized "pass" text in front of it.
                label_unlockStage.text = Localization.Get("pass") + StageManager.Instance.StageInfoList.Find(s => s.ID == firstDungeon.UnlockStageId).Name;
                
                //若未解锁，默认为首关
                thisDungeonInfo = firstDungeon;
            }
            //刷新显示
            RefreshUI();
        }

        private void RefreshUI()
        {
            label_name.text = thisDungeonInfo.Name;
            label_level.text = "Lv" + thisDungeonInfo.BossLevel;
            CreateBossShowModel();
        }

        /// <summary>
        /// Clears the platform first so repeated refreshes don't stack models. The clone's position
        /// and scale are copied from the prefab's own local values, so each prefab's offsets carry
        /// over under the platform. The yaw is fixed at -180, the same facing the hero-creation
        /// models use.
        /// </summary>
        private void CreateBossShowModel()
        {
            //删除现有的模型,然后实例化对应的模型
            FensaVel.UI.MMUIHelper.DestroyAllChildren(platForm);
            var bossPrefab = bossPrefabList.Find(bp => bp.name == thisDungeonInfo.ModelName);
            var bossShow = Object.Instantiate(bossPrefab);
            bossShow.transform.SetParent(platForm);
            bossShow.transform.localPosition = bossPrefab.transform.localPosition;
            bossShow.transform.localRotation = Quaternion.Euler(0, -180, 0);
            bossShow.transform.localScale = bossPrefab.transform.localScale;
        }
    }
}
