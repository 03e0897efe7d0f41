/*
 * Runs the guild tech window. Two columns of tech items, health and damage, are instantiated from
 * the TechInfo lists of GuildDataManager's current guild status. The selected item's details and
 * cost appear on the right, and the learn button checks gold, guild level, purchase state and the
 * prior level before asking GuildDataManager to learn it. Updates arrive as "Data" messages
 * through EventHandler, registered in OnInitialize and removed in OnDestroy. RefreshScrollView
 * builds or re-binds the items, scrolls toward the next learnable level when nothing is selected,
 * and ends by repainting through ChooseATech or RefreshUI. curTechData is shared by every path and
 * survives reopening the window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using IxdeZo.Data;
using Pathfinding.Serialization.JsonFx;
using FensaVel.UI;

using FensaVel;
using IxdeZo;

namespace IxdeZo.UI
{
    public class GuildTechWindowUI : MMUIBaseWindow
    {
        /// <summary>
        /// Item objects per column in creation order, so index i pairs with index i of the matching
        /// TechInfo data list; an empty list makes RefreshScrollView build the column from scratch.
        /// </summary>
        public List<GameObject> HPTechObjList = new List<GameObject>();
        public List<GameObject> DMGTechObjList = new List<GameObject>();

        /// <summary>
        /// Prefabs cloned for each tech entry (techItem) and for the connector drawn between
        /// consecutive entries (downArrow).
        /// </summary>
        public GameObject techItem;
        public GameObject downArrow;

        UIScrollView techScroll;
        GameObject itemParent;

        UISprite guildIcon;
        UILabel HPbonusLabel;
        UILabel DMGbonusLabel;

        GameObject btn_help;
        GameObject btn_learn;
        UILabel learnCost;

        GameObject emptyInfo;

        GameObject btn_back;
        GameObject btn_guildGold;
        UILabel curGuildGold;

        GameObject rightPart;
        UISprite curTech;
        UISprite curTechK;
        UILabel curTechName;
        UILabel curTechDes;

        /// <summary>
        /// Current selection. While it is null, rightPart is hidden and emptyInfo shown, learning
        /// does nothing, and RefreshScrollView auto-scrolls.
        /// </summary>
        public GuildTechItemData curTechData;

        #region 初始化
        public override void OnInitialize()
        {
            base.OnInitialize();

            // Wires buttons that LoadContent looked up, so those fields must already be set.
            // "Data" must match the channel name removed in OnDestroy.
            Register("Data");
            UIEventListener.Get(btn_back).onClick = OnBackButtonClick;
            UIEventListener.Get(btn_help).onClick = OnHelpButtonClick;
            UIEventListener.Get(btn_learn).onClick = OnLearnButtonClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Refreshes on every open so items reflect changes made while the window was hidden,
            // since EventHandler drops messages while inactive.
            RefreshScrollView();

            Debug.Log("ScrollViewRefreshed");

        }

        /// <summary>
        /// 加载图片
        /// </summary>
        public override void LoadContent()
        {
            techScroll = MMUIHelper.FindDeepChild(gameObject, "techScroll").gameObject.GetComponent<UIScrollView>();
            itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent").gameObject;

            guildIcon = MMUIHelper.FindDeepChild(gameObject, "guildIcon").gameObject.GetComponent<UISprite>();
            HPbonusLabel = MMUIHelper.FindDeepChild(gameObject, "hplabel").gameObject.GetComponent<UILabel>();
            DMGbonusLabel = MMUIHelper.FindDeepChild(gameObject, "dmglabel").gameObject.GetComponent<UILabel>();
            
            learnCost = MMUIHelper.FindDeepChild(gameObject, "goldLabel").gameObject.GetComponent<UILabel>();

            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_guildGold = MMUIHelper.FindDeepChild(gameObject, "btn_curGuildGold").gameObject;
            curGuildGold = MMUIHelper.FindDeepChild(gameObject, "ggoldLabel").gameObject.GetComponent<UILabel>();

            curTech = MMUIHelper.FindDeepChild(gameObject, "selectedIcon").gameObject.GetComponent<UISprite>();
            curTechK = MMUIHelper.FindDeepChild(gameObject, "selectedK").gameObject.GetComponent<UISprite>();
            curTechName = MMUIHelper.FindDeepChild(gameObject, "name").gameObject.GetComponent<UILabel>();
            curTechDes = MMUIHelper.FindDeepChild(gameObject, "des").gameObject.GetComponent<UILabel>();

            btn_help = MMUIHelper.FindDeepChild(gameObject, "btn_help").gameObject;
            btn_learn = MMUIHelper.FindDeepChild(gameObject, "btn_learn").gameObject;
            rightPart = MMUIHelper.FindDeepChild(gameObject, "rightPart").gameObject;
            emptyInfo = MMUIHelper.FindDeepChild(gameObject, "emptyInfo").gameObject;
        }

        /// <summary>
        /// 注册
        /// </summary>
        public void Register(string type)
        {
            // Only "Data" is passed in the shown calls; EventHandler receives every message on
            // that channel and filters by key.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 取消注册
        /// </summary>
        public void Obsolete()
        {
        }

        public override void OnDestroy()
        {
            // The channel name is hard-coded here, so it has to change together with the Register
            // call in OnInitialize.
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        /// <summary>
        /// 通过传来的KEY和Hash对不同信息进行处理
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            // An inactive window drops every message; the full refresh in OnWindowOpen catches up
            // later.
            if (!gameObject.activeSelf)
            {
                return;
            }
            else if (key == "ChooseAnTech")
            {
                // The payload under "newValue" is the chosen item's GuildTechItemData.
                ChooseATech(hash["newValue"] as GuildTechItemData);
            }
            else if (key == "learnNewGuildTech") //学习天赋
            {
                // Learning changes purchase flags and levels across the trees, so every item is
                // re-bound, not just the selected one.
                RefreshScrollView();
            }
            else if (key == "RefreshGuildData")
            {
                RefreshUI();
            }
            else if (key == "GuildGold")
            {
                curGuildGold.text = hash["newValue"].ToString();
            }
        }
        #endregion

        #region ui刷新
        void ChooseATech(GuildTechItemData data)
        {
            curTechData = data;

            // Every item first loses its highlight, then only items matching both techLevel and
            // bonusType shine. Both columns are scanned because the match is by value, not by
            // object reference.
            foreach (GameObject go in DMGTechObjList)
            {
                go.GetComponent<GuildTechItemUI>().FadeK();
                if (go.GetComponent<GuildTechItemUI>().thisData.techLevel == curTechData.techLevel)
                {
                    if (go.GetComponent<GuildTechItemUI>().thisData.bonusType == curTechData.bonusType)
                    {
                        go.GetComponent<GuildTechItemUI>().ShineK();
                    }
                }
            }
            foreach (GameObject go in HPTechObjList)
            {
                go.GetComponent<GuildTechItemUI>().FadeK();
                if (go.GetComponent<GuildTechItemUI>().thisData.techLevel == curTechData.techLevel)
                {
                    if (go.GetComponent<GuildTechItemUI>().thisData.bonusType == curTechData.bonusType)
                    {
                        go.GetComponent<GuildTechItemUI>().ShineK();
                    }
                }
            }

            RefreshUI();
        }
        #endregion

        #region 按键反馈
        void OnBackButtonClick(GameObject btn)
        {
            // Closes this window before opening the guild main window.
            Singleton<MMUIManager>.Instance.CloseWindow("GuildTechWindow");
            Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
        }

        void OnHelpButtonClick(GameObject btn)
        {
            MessageHelper.ShowNormalText("1.你学习过的帮会天赋在离开或更换帮会后也会保留\n"
                                            +"2.你不能从帮会尚未解锁的科技中获得收益，即使你已经在其他帮会学习了它", "帮会天赋");
        }

        void OnLearnButtonClick(GameObject btn)
        {
            //检查
            if (curTechData == null)
            {
                return;
            }
            // Checks run in order: gold, guild level, already learned, then prerequisite. The
            // first failure shows its message and stops the request.
            if (Singleton<GuildDataManager>.Instance.MyGuildGoldNumber < curTechData.costGold)
            {
                MessageHelper.ShowShortMessage("你的帮贡不足！");
                return;
            }
            if (Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildLevel < curTechData.techLevel)
            {
                MessageHelper.ShowShortMessage("帮会需要更高等级才能解锁此科技！");
                return;
            }
            if (curTechData.isPurchased)
            {
                MessageHelper.ShowShortMessage("已经学习该科技！");
                return;
            }
            if (curTechData.bonusType == GuildTechBonusType.Health)
            {
                // The prerequisite is the entry at index techLevel - 2 of the same tree, e.g.
                // level 3 checks index 1, and level 1 needs none. The else branch applies the same
                // test to the damage list for any non-Health type.
                if (curTechData.techLevel > 1 && 
                    !Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPTechDataList[curTechData.techLevel - 2].isPurchased)
                {
                    MessageHelper.ShowShortMessage("必须先学习该科技树中前置的科技！");
                    return;
                }
            }
            else if (curTechData.techLevel > 1 &&
                !Singleton<IxdeZo.Data.GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGTechDataList[curTechData.techLevel - 2].isPurchased)
            {
                MessageHelper.ShowShortMessage("必须先学习该科技树中前置的科技！");
                return;
            }
            // LearningTech is stored before the request, and the bonus type is sent as its enum
            // name string.
            Singleton<GuildDataManager>.Instance.LearningTech = curTechData;
            Singleton<GuildDataManager>.Instance.LearnNewGuildTech(curTechData.techLevel, curTechData.bonusType.ToString());
        }
        #endregion

        #region 工具方法
        void RefreshUI()
        {
            GuildStatusInfo tempInfo = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus;
            // The sprite name is built from the guild's icon id.
            guildIcon.spriteName = "5.8_tb_" + tempInfo.BasicGuildData.GuildIconID.ToString();
            // Bonus values are fractions shown as percentages, e.g. 0.05 becomes "+5%".
            HPbonusLabel.text = "+" + (Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPbonusValue*100).ToString() + "%";
            DMGbonusLabel.text = "+" + (Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGbonusValue * 100).ToString() + "%";
            curGuildGold.text = Singleton<GuildDataManager>.Instance.MyGuildGoldNumber.ToString();

            // Defaults to the empty state, then switches to the detail panel only when something
            // is selected.
            rightPart.SetActive(false);
            emptyInfo.SetActive(true);

            if (curTechData != null)
            {
                rightPart.SetActive(true);
                emptyInfo.SetActive(false);

                if (curTechData.bonusType == GuildTechBonusType.Health)
                {
                    // The sprite set is chosen by tree: 1 for Health and 2 for any other type,
                    // followed by the level.
                    curTech.spriteName = "kj_1_" + curTechData.techLevel.ToString();
                }
                else
                {
                    curTech.spriteName = "kj_2_" + curTechData.techLevel.ToString();
                }
                // The frame is picked by level band: 1–3 use kuang_2, 4–6 use kuang_3, and 7 and
                // up use kuang_4.
                if (curTechData.techLevel < 4)
                {
                    curTechK.spriteName = "kuang_2";
                }
                else if (curTechData.techLevel < 7)
                {
                    curTechK.spriteName = "kuang_3";
                }
                else
                {
                    curTechK.spriteName = "kuang_4";
                }

                // Only Health and Damage set a name and description; any other type keeps the
                // previous text.
                if (curTechData.bonusType == GuildTechBonusType.Health)
                {
                    curTechName.text = "生命之光 等级" + curTechData.techLevel.ToString();
                    curTechDes.text = "角色的生命值+" + ((float)curTechData.value * 100).ToString() + "%";
                }
                else if (curTechData.bonusType == GuildTechBonusType.Damage)
                {
                    curTechName.text = "炽热之火 等级" + curTechData.techLevel.ToString();
                    curTechDes.text = "角色造成的伤害+" + ((float)curTechData.value * 100).ToString() + "%";
                }

                // A purchased tech shows its learned label instead of a cost.
                if (curTechData.isPurchased)
                {
                    learnCost.text = "已学";
                }
                else
                {
                    learnCost.text = curTechData.costGold.ToString();
                }
            }
        }

        /// <summary>
        /// 刷新scrollview
        /// </summary>
        void RefreshScrollView()
        {
            // The first call builds each column. Later calls re-bind the existing objects to fresh
            // data, assuming the lists keep their length.
            if (HPTechObjList.Count == 0)
            {

                for (int i = 0; i < Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPTechDataList.Count; i++)
                {
                    GameObject go = GameObject.Instantiate(techItem) as GameObject;
                    go.transform.parent = itemParent.transform;
                    go.transform.localScale = new Vector3(1, 1, 1);
                    // Items are laid out 200 units apart going down from y=230; the health column
                    // sits at x=-218.
                    go.transform.localPosition = new Vector3(-218, 230 - i * 200, 0);

                    go.GetComponent<GuildTechItemUI>().InitThisItem(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPTechDataList[i]);

                    // From row 1 on, an arrow sits 100 units above its item, between it and the
                    // previous one. For example, the row 1 item is at y=30, its arrow at 130, and
                    // row 0 at 230.
                    if (i > 0)
                    {
                        GameObject go2 = GameObject.Instantiate(downArrow) as GameObject;
                        go2.transform.parent = itemParent.transform;
                        go2.transform.localScale = new Vector3(1, 1, 1);
                        go2.transform.localPosition = new Vector3(-218, 330 - i * 200, 0);
                    }

                    HPTechObjList.Add(go);
                }
            }
            else
            {
                // Re-binding indexes the data list by object count, so the data list must have at
                // least as many entries as there are objects.
                for (int i = 0; i < HPTechObjList.Count; i++)
                {
                    HPTechObjList[i].GetComponent<GuildTechItemUI>().InitThisItem(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPTechDataList[i]);
                }
            }

            if (DMGTechObjList.Count == 0)
            {

                for (int i = 0; i < Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGTechDataList.Count; i++)
                {
                    GameObject go = GameObject.Instantiate(techItem) as GameObject;
                    go.transform.parent = itemParent.transform;
                    go.transform.localScale = new Vector3(1, 1, 1);
                    // The damage column uses the same layout at x=-18.
                    go.transform.localPosition = new Vector3(-18, 230 - i * 200, 0);

                    go.GetComponent<GuildTechItemUI>().InitThisItem(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGTechDataList[i]);

                    if (i > 0)
                    {
                        GameObject go2 = GameObject.Instantiate(downArrow) as GameObject;
                        go2.transform.parent = itemParent.transform;
                        go2.transform.localScale = new Vector3(1, 1, 1);
                        go2.transform.localPosition = new Vector3(-18, 330 - i * 200, 0);
                    }

                    DMGTechObjList.Add(go);
                }
            }
            else
            {
                for (int i = 0; i < DMGTechObjList.Count; i++)
                {
                    DMGTechObjList[i].GetComponent<GuildTechItemUI>().InitThisItem(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGTechDataList[i]);
                }
            }

            // Only runs when nothing is selected: it scrolls to the lowest of next health level,
            // next damage level and guild level.
            if (curTechData == null)
            {
                int avail = 1;
                int hpa = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.myHPTechLevel + 1;
                int dmgA = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.myDMGTechLevel + 1;
                int guilda = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildLevel;

                // Worked example: health level 2 gives 3, damage level 4 gives 5, and guild level
                // 6 gives 6, so avail is 3 and the target y is -220 + 600 = 380.
                avail = hpa;
                if (dmgA < avail)
                {
                    avail = dmgA;
                }
                if (guilda < avail)
                {
                    avail = guilda;
                }
                

                // A SpringPanel is added if missing, then given its target and enabled so NGUI
                // animates the scroll toward that target.
                if (techScroll.gameObject.GetComponent<SpringPanel>() == null)
                {
                    techScroll.gameObject.AddComponent<SpringPanel>();
                }
                techScroll.gameObject.GetComponent<SpringPanel>().target = new Vector3(0, -220 + 200 * avail, 0);

                techScroll.gameObject.GetComponent<SpringPanel>().enabled = true;
            }

            // With a selection, ChooseATech re-applies the highlights from the stored data and
            // calls RefreshUI itself.
            if (curTechData != null)
            {
                ChooseATech(curTechData);
            }
            else
            {
                RefreshUI();
            }
        }

        #endregion
    }
}
