/*
 * Shows a three-tab world boss reward popup. Tab 1 shows the top three guilds and the player's own
 * guild. Tab 2 lists the kill rewards for the current boss tier in a LoopScrollView, and the
 * receive-all button claims them together. Tab 3 builds one prize row per rank reward entry, plus
 * the player's own damage and rank. LoadContent fills the object fields that OnInitialize then
 * attaches click handlers to. Every tab click ends in RefreshUI, which branches on curTagMode. A
 * "refreshWorldBossLoot" message also triggers RefreshUI, and the tab 2 new-marker follows
 * NewLogicManager's world boss loot flag.
 */
namespace IxdeZo.UI
{
    using Data;
    using FensaVel.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class WorldBossLootPopupUI : MMUIBaseWindow
    {
        private GameObject closeBtn;
        /// <summary>
        /// Tab selector: 1 is guild rank, 2 is kill rewards, 3 is rank rewards. RefreshUI sends any
        /// value other than 1 or 2 down the tab 3 branch.
        /// </summary>
        public int curTagMode = 1;
        private GameObject guildBar1;
        private GameObject guildBar2;
        private GameObject guildBar3;
        private GameObject guildRankPart;
        private GameObject myDamageBar;
        private GameObject myGuildBar;
        private GameObject optionTag1;
        private GameObject optionTag2;
        private GameObject optionTag3;
        private GameObject rankRewardPart;
        private GameObject receiveAllBtn;
        /// <summary>
        /// Cloned once per rank reward entry, so the prefab must carry a WorldBossRankPrizeLineUI
        /// component, whose Init is called on each clone.
        /// </summary>
        public GameObject PRankColumnPrefeb;
        private UIScrollView killRewardScroll;
        private GameObject killRewardPart;
        /// <summary>
        /// The "haveNew" child under the tab 2 button, shown or hidden by HandleNewLogicChange.
        /// </summary>
        private GameObject tag2New;

        public WorldBossLootPopupUI()
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Subscribes both the "Data" message channel and NewLogicEvent. OnDestroy removes both.
            this.Register("Data");
            // These handlers attach to objects found in LoadContent, so those fields must already
            // be set when this runs.
            UIEventListener.Get(this.closeBtn).onClick = new UIEventListener.VoidDelegate(this.OnCloseBtnClick);
            UIEventListener.Get(this.receiveAllBtn).onClick = new UIEventListener.VoidDelegate(this.OnReceiveAllBtnClick);
            UIEventListener.Get(this.optionTag1).onClick = new UIEventListener.VoidDelegate(this.OnTag1Click);
            UIEventListener.Get(this.optionTag2).onClick = new UIEventListener.VoidDelegate(this.OnTag2Click);
            UIEventListener.Get(this.optionTag3).onClick = new UIEventListener.VoidDelegate(this.OnTag3Click);
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Reopening always starts on tab 1, and the tab sprites and part visibility are reset
            // to match it.
            this.curTagMode = 1;
            // Calling the tab handler directly runs the same sprite, visibility and RefreshUI path
            // as a click, so the content is rebuilt on every open.
            this.OnTag1Click(this.optionTag1);
        }

        public override void LoadContent()
        {
            // Each lookup is dereferenced with .gameObject, so each child name must match the
            // prefab hierarchy exactly as written here.
            this.closeBtn = MMUIHelper.FindDeepChild(base.gameObject, "CloseButton").gameObject;
            this.receiveAllBtn = MMUIHelper.FindDeepChild(base.gameObject, "RecieveAllButton").gameObject;
            this.guildRankPart = MMUIHelper.FindDeepChild(base.gameObject, "guildRankReward").gameObject;
            this.killRewardPart = MMUIHelper.FindDeepChild(base.gameObject, "KillReward").gameObject;
            this.rankRewardPart = MMUIHelper.FindDeepChild(base.gameObject, "rankReward").gameObject;
            this.optionTag1 = MMUIHelper.FindDeepChild(base.gameObject, "tag1state").gameObject;
            this.optionTag2 = MMUIHelper.FindDeepChild(base.gameObject, "tag2state").gameObject;
            // Searched only inside optionTag2, so optionTag2 has to be assigned first, as it is on
            // the line above.
            this.tag2New = MMUIHelper.FindDeepChild(this.optionTag2, "haveNew").gameObject;
            this.optionTag3 = MMUIHelper.FindDeepChild(base.gameObject, "tag3state").gameObject;
            this.killRewardScroll = MMUIHelper.FindDeepChild(base.gameObject, "killScroll").gameObject.GetComponent<UIScrollView>();
            this.guildBar1 = MMUIHelper.FindDeepChild(base.gameObject, "guildBar1").gameObject;
            this.guildBar2 = MMUIHelper.FindDeepChild(base.gameObject, "guildBar2").gameObject;
            this.guildBar3 = MMUIHelper.FindDeepChild(base.gameObject, "guildBar3").gameObject;
            this.myGuildBar = MMUIHelper.FindDeepChild(base.gameObject, "myguild").gameObject;
            this.myDamageBar = MMUIHelper.FindDeepChild(base.gameObject, "mydamage").gameObject;
        }

        /// <summary>
        /// Removes only the NewLogicEvent subscription; the message listener added in Register
        /// stays in place.
        /// </summary>
        public void Obsolete()
        {
            Singleton<NewLogicManager>.Instance.NewLogicEvent -= new NewLogicManager.NewLogicEventHandler(this.HandleNewLogicChange);
        }

        public void Register(string type)
        {
            // OnDestroy removes the listener under "Data" only, so this is expected to be called
            // with "Data", as OnInitialize does.
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
            // Each call adds another subscription, so calling Register twice would run
            // HandleNewLogicChange twice per event.
            Singleton<NewLogicManager>.Instance.NewLogicEvent += new NewLogicManager.NewLogicEventHandler(this.HandleNewLogicChange);
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
            // A newly built delegate unsubscribes the earlier one because C# delegate equality
            // compares target and method.
            Singleton<NewLogicManager>.Instance.NewLogicEvent -= new NewLogicManager.NewLogicEventHandler(this.HandleNewLogicChange);
            base.OnDestroy();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Messages are ignored while the popup is inactive. A refresh missed while hidden is
            // made up when the popup opens, because OnWindowOpen runs RefreshUI through
            // OnTag1Click.
            if (base.gameObject.activeSelf && (key == "refreshWorldBossLoot"))
            {
                this.RefreshUI();
            }
        }

        public void HandleNewLogicChange(string key)
        {
            // Only the "NewWorldBoss" key matters, and the marker takes the value of
            // IsNewWorldBossLoot at the moment of the event.
            if (key == "NewWorldBoss")
            {
                if (Singleton<NewLogicManager>.Instance.IsNewWorldBossLoot)
                {
                    this.tag2New.SetActive(true);
                }
                else
                {
                    this.tag2New.SetActive(false);
                }
            }
        }

        private void OnCloseBtnClick(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("WorldBossLootPopup");
        }

        private void OnReceiveAllBtnClick(GameObject btn)
        {
            // RefreshUI already hides the button outside tab 2; this check also keeps a claim from
            // running in any other mode.
            if (this.curTagMode == 2)
            {
                this.ReceiveAllKillReward();
            }
        }

        private void OnTag1Click(GameObject btn)
        {
            // All three tab sprites are reset to the unselected name before the chosen one is
            // overwritten, so only one tab looks selected. The three parts follow the same
            // hide-all-then-show-one pattern below.
            this.optionTag1.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag2.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag3.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag1.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
            this.guildRankPart.SetActive(false);
            this.killRewardPart.SetActive(false);
            this.rankRewardPart.SetActive(false);
            this.guildRankPart.SetActive(true);
            // The mode must be set before RefreshUI, which branches on it.
            this.curTagMode = 1;
            this.RefreshUI();
        }

        private void OnTag2Click(GameObject btn)
        {
            this.optionTag1.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag2.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag3.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag2.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
            this.guildRankPart.SetActive(false);
            this.killRewardPart.SetActive(false);
            this.rankRewardPart.SetActive(false);
            this.killRewardPart.SetActive(true);
            this.curTagMode = 2;
            this.RefreshUI();
        }

        private void OnTag3Click(GameObject btn)
        {
            this.optionTag1.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag2.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag3.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            this.optionTag3.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
            this.guildRankPart.SetActive(false);
            this.killRewardPart.SetActive(false);
            this.rankRewardPart.SetActive(false);
            this.rankRewardPart.SetActive(true);
            this.curTagMode = 3;
            this.RefreshUI();
        }

        public void RefreshUI()
        {
            if (this.curTagMode == 1)
            {
                this.receiveAllBtn.SetActive(false);
                // Each bar is shown only when the list has an entry at its index. For example,
                // with 2 entries guildBar3 is hidden, guildBar2 gets entry [1] and guildBar1 gets
                // entry [0].
                if (Singleton<WorldBossManager>.Instance.GuildRankDataList.Count > 2)
                {
                    this.guildBar3.SetActive(true);
                    this.SetGuildBar(this.guildBar3, Singleton<WorldBossManager>.Instance.GuildRankDataList[2]);
                }
                else
                {
                    this.guildBar3.SetActive(false);
                }
                if (Singleton<WorldBossManager>.Instance.GuildRankDataList.Count > 1)
                {
                    this.guildBar2.SetActive(true);
                    this.SetGuildBar(this.guildBar2, Singleton<WorldBossManager>.Instance.GuildRankDataList[1]);
                }
                else
                {
                    this.guildBar2.SetActive(false);
                }
                if (Singleton<WorldBossManager>.Instance.GuildRankDataList.Count > 0)
                {
                    this.guildBar1.SetActive(true);
                    this.SetGuildBar(this.guildBar1, Singleton<WorldBossManager>.Instance.GuildRankDataList[0]);
                }
                else
                {
                    this.guildBar1.SetActive(false);
                }
                // A rank of 0 is treated as unranked, so the bar hides then, just as it does when
                // the player has no guild.
                if (!Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.IsInGuild || (Singleton<WorldBossManager>.Instance.MyGuildCurRank == 0))
                {
                    this.myGuildBar.SetActive(false);
                }
                else
                {
                    this.myGuildBar.transform.FindChild("myGuildName").GetComponent<UILabel>().text = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildName;
                    // The damage goes to the "myGuildDamage" label, and the switch below writes
                    // the rank text to the "myGuildRank" label.
                    this.myGuildBar.transform.FindChild("myGuildDamage").GetComponent<UILabel>().text = Singleton<WorldBossManager>.Instance.MyGuildTotalDamage.ToString();
                    // Ranks 1 to 3 get fixed colour tags. Any other rank, for example 7, produces
                    // "第[54F275FF] 7 [-]名", where "[-]" closes the NGUI colour tag.
                    switch (Singleton<WorldBossManager>.Instance.MyGuildCurRank)
                    {
                        default:
                            this.myGuildBar.transform.FindChild("myGuildRank").GetComponent<UILabel>().text = "第[54F275FF] " + Singleton<WorldBossManager>.Instance.MyGuildCurRank.ToString() + " [-]名";
                            break;

                        case 1:
                            this.myGuildBar.transform.FindChild("myGuildRank").GetComponent<UILabel>().text = "第[FFC051FF] 1 [-]名";
                            break;

                        case 2:
                            this.myGuildBar.transform.FindChild("myGuildRank").GetComponent<UILabel>().text = "第[AB3AFFFF] 2 [-]名";
                            break;

                        case 3:
                            this.myGuildBar.transform.FindChild("myGuildRank").GetComponent<UILabel>().text = "第[47CAFFFF] 3 [-]名";
                            break;
                    }
                }
            }
            else if (this.curTagMode == 2)
            {
                this.receiveAllBtn.SetActive(true);
                this.RefreshKillRewardScroll();
            }
            else
            {
                this.receiveAllBtn.SetActive(false);
                this.RefreshRankRewardScroll();
                // The tab 3 bar reuses the label names "myGuildDamage" and "myGuildRank" but fills
                // them with the player's personal damage and rank.
                this.myDamageBar.transform.FindChild("myGuildDamage").GetComponent<UILabel>().text = "累积伤害: " + Singleton<WorldBossManager>.Instance.MyTotalDamage.ToString();
                this.myDamageBar.transform.FindChild("myGuildRank").GetComponent<UILabel>().text = "第" + Singleton<WorldBossManager>.Instance.MyCurRank.ToString() + "名";
            }
            // This is cast after every branch on the "Data" channel. This window's own
            // EventHandler reacts only to "refreshWorldBossLoot", so the cast does not re-enter
            // RefreshUI here.
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildBossLootUI");
        }

        private void RefreshRankRewardScroll()
        {
            GameObject gameObject = MMUIHelper.FindDeepChild(this.rankRewardPart, "ItemParent").gameObject;
            // Old rows are destroyed first, so repeated refreshes do not stack duplicate rows.
            MMUIHelper.DestroyAllChildren(gameObject.transform);
            for (int i = 0; i < MonoSingleton<LocalData>.Instance.WorldBossRankRewardDataList.Count; i++)
            {
                WorldBossRankRewardData data = MonoSingleton<LocalData>.Instance.WorldBossRankRewardDataList[i];
                GameObject child = UnityEngine.Object.Instantiate<GameObject>(this.PRankColumnPrefeb);
                child.transform.parent = gameObject.transform;
                child.transform.localScale = new Vector3(1f, 1f, 1f);
                // Rows step down 58 units from y = 400: index 0 sits at 400 and index 3 at 226.
                child.transform.localPosition = new Vector3(-155f, 400f - (i * 58), 0f);
                child.GetComponent<WorldBossRankPrizeLineUI>().Init(data, i);
            }
        }

        /// <summary>
        /// Fills one bar's labels and icon from a guild rank entry. The reward row is read at
        /// GuildRank - 1, so ranks are expected to be 1-based: rank 1 reads element 0.
        /// </summary>
        private void SetGuildBar(GameObject guildBar, WorldBossGuildRankShowData data)
        {
            UILabel component = MMUIHelper.FindDeepChild(guildBar, "thisTitle").gameObject.GetComponent<UILabel>();
            UILabel label2 = MMUIHelper.FindDeepChild(guildBar, "thisGuildName").gameObject.GetComponent<UILabel>();
            UILabel label3 = MMUIHelper.FindDeepChild(guildBar, "thisGuildDamage").gameObject.GetComponent<UILabel>();
            UILabel label4 = MMUIHelper.FindDeepChild(guildBar, "thisReward").gameObject.GetComponent<UILabel>();
            UILabel label5 = MMUIHelper.FindDeepChild(guildBar, "thisReward2").gameObject.GetComponent<UILabel>();
            UISprite sprite = MMUIHelper.FindDeepChild(guildBar, "thisGuildIcon").gameObject.GetComponent<UISprite>();
            component.text = "帮会伤害榜第" + data.GuildRank.ToString() + "名";
            label2.text = "当前帮会: " + data.GuildName;
            label3.text = "当前伤害: " + data.TotalDMG.ToString();
            sprite.spriteName = "5.8_tb_" + Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID.ToString();
            WorldBossGuildRankRewardData data2 = new WorldBossGuildRankRewardData();
            data2 = MonoSingleton<LocalData>.Instance.WorldBossGuildRankRewardDataList[((int) data.GuildRank) - 1];
            label4.text = "达成奖励: " + data2.RewardNum1.ToString();
            label5.text = data2.RewardNum2.ToString();
        }

        /// <summary>
        /// Keeps the boss entries in the current tier: BossType 1 takes LevelID up to 50, type 2
        /// takes 51 to 100, and type 3 takes above 100. Both prize values must also be nonzero, and
        /// any other BossType leaves the list empty. The kept entries are wrapped and handed to the
        /// LoopScrollView, which calls OnInitMemberKRewardData to fill each row.
        /// </summary>
        public void RefreshKillRewardScroll()
        {
            List<WorldBossData> list = new List<WorldBossData>();
            foreach (WorldBossData data in MonoSingleton<LocalData>.Instance.WorldBossDataList)
            {
                if (Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 1)
                {
                    if (((data.LevelID <= 50) && (data.PrizeValue1 != 0)) && (data.PrizeValue2 != 0))
                    {
                        list.Add(data);
                    }
                    continue;
                }
                if (Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 2)
                {
                    if ((((data.LevelID > 50) && (data.LevelID <= 100)) && (data.PrizeValue1 != 0)) && (data.PrizeValue2 != 0))
                    {
                        list.Add(data);
                    }
                    continue;
                }
                if ((Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 3) && (((data.LevelID > 100) && (data.PrizeValue1 != 0)) && (data.PrizeValue2 != 0)))
                {
                    list.Add(data);
                }
            }
            List<LoopItemData> bigArray = new List<LoopItemData>();
            foreach (WorldBossData bossData in list)
            {
                WorldBossKillRewardScrollData item = new WorldBossKillRewardScrollData(bossData);
                bigArray.Add(item);
            }
            this.killRewardScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(bigArray, new LoopScrollView.ItemInitDelegate(this.OnInitMemberKRewardData));
        }

        /// <summary>
        /// Passes true when the row's level is below the current BossID, the same test
        /// ReceiveAllKillReward uses. With BossID 23, levels 1 to 22 get true and levels 23 and up
        /// get false.
        /// </summary>
        private void OnInitMemberKRewardData(LoopItemObject member, LoopItemData itemData)
        {
            // The as-cast gives null for any other LoopItemData type, and data.bdata would then
            // throw.
            WorldBossKillRewardScrollData data = itemData as WorldBossKillRewardScrollData;
            WorldBossKillRewardColumnUI component = member.widget.GetComponent<WorldBossKillRewardColumnUI>();
            if (data.bdata.LevelID < Singleton<WorldBossManager>.Instance.CurWorldBossData.BossID)
            {
                component.InitializeMailColumn(data.bdata, true);
            }
            else
            {
                component.InitializeMailColumn(data.bdata, false);
            }
        }

        private void ReceiveAllKillReward()
        {
            List<CommonRewardData> dataList = new List<CommonRewardData>();
            List<WorldBossData> list2 = new List<WorldBossData>();
            // Uses the same tier and nonzero-prize filter as RefreshKillRewardScroll, and adds
            // LevelID < BossID so that only levels below the current boss qualify.
            foreach (WorldBossData data in MonoSingleton<LocalData>.Instance.WorldBossDataList)
            {
                if (Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 1)
                {
                    if ((((data.LevelID <= 50) && (data.PrizeValue1 != 0)) && (data.PrizeValue2 != 0)) && (data.LevelID < Singleton<WorldBossManager>.Instance.CurWorldBossData.BossID))
                    {
                        list2.Add(data);
                    }
                    continue;
                }
                if (Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 2)
                {
                    if ((((data.LevelID > 50) && (data.LevelID <= 100)) && (data.PrizeValue1 != 0)) && ((data.PrizeValue2 != 0) && (data.LevelID < Singleton<WorldBossManager>.Instance.CurWorldBossData.BossID)))
                    {
                        list2.Add(data);
                    }
                    continue;
                }
                if ((((Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType == 3) && (data.LevelID > 100)) && ((data.PrizeValue1 != 0) && (data.PrizeValue2 != 0))) && (data.LevelID < Singleton<WorldBossManager>.Instance.CurWorldBossData.BossID))
                {
                    list2.Add(data);
                }
            }
            foreach (WorldBossData wbData in list2)
            {
                int iLevel = wbData.LevelID;
                // The record is indexed by LevelID - 1, so level 1 is index 0. Levels already
                // marked true are skipped, so a repeated click grants nothing twice.
                if (!Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList[iLevel - 1])
                {
                    if (wbData.PrizeValue1 != 0)
                    {
                        // The prize type string goes through Enum.Parse, which throws
                        // ArgumentException for a name not in CommonRewardType. That happens
                        // before this level is marked.
                        CommonRewardData cData = new CommonRewardData((CommonRewardType) Enum.Parse(typeof(CommonRewardType), wbData.PrizeType1), wbData.PrizeID1, wbData.PrizeValue1);
                        dataList.Add(cData);
                        // Each prize is granted and logged on its own, while dataList collects
                        // them all for one popup.
                        RewardHelper.GetReward(cData, RewardSourceType.Guild);
                        RewardHelper.RewardFigureOut("领取魔魂首领奖励", IxviVexDataLog.ChangeType.GuildBossReward, new CommonRewardData[] { cData });
                    }
                    if (wbData.PrizeValue2 != 0)
                    {
                        CommonRewardData cData2 = new CommonRewardData((CommonRewardType) Enum.Parse(typeof(CommonRewardType), wbData.PrizeType2), wbData.PrizeID2, wbData.PrizeValue2);
                        dataList.Add(cData2);
                        RewardHelper.GetReward(cData2, RewardSourceType.Guild);
                        RewardHelper.RewardFigureOut("领取魔魂首领奖励", IxviVexDataLog.ChangeType.GuildBossReward, new CommonRewardData[] { cData2 });
                    }
                    // The record is marked and saved per level, so every level finished before a
                    // later failure stays recorded.
                    Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList[iLevel - 1] = true;
                    Singleton<WorldBossManager>.Instance.SaveWorldBossModuleCommonData();
                }
            }
            // The popup and the scroll rebuild run only when something was granted; otherwise a
            // short message is shown.
            if (dataList.Count > 0)
            {
                RewardHelper.ShowCommonRewardPopup(dataList, 0f, 0f);
                this.RefreshKillRewardScroll();
            }
            else
            {
                MessageHelper.ShowShortMessage(new string[] { "没有可领取的奖励" });
            }
        }

        /// <summary>
        /// Wraps a WorldBossData as a LoopItemData so LoopScrollView can carry it.
        /// OnInitMemberKRewardData reads it back through bdata.
        /// </summary>
        public class WorldBossKillRewardScrollData : LoopItemData
        {
            public WorldBossData bdata;

            public WorldBossKillRewardScrollData(WorldBossData data)
            {
                this.bdata = data;
            }
        }
    }
}
