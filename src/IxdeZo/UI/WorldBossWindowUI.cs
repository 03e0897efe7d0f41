/*
 * Drives the world boss window. LoadContent looks up the child widgets by name. OnInitialize wires
 * the button clicks and subscribes to the "Data" message channel and to NewLogicManager. Each
 * opening repaints the window from WorldBossManager state. RefreshUI is the single repaint path:
 * it runs on open, and again when "RefreshWorldBossData" or "RefreshEncourageData" arrives while
 * the window is active. Button handlers check limits locally before asking WorldBossManager or the
 * UI manager to act, and OnDestroy removes both subscriptions.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.UI;

namespace IxdeZo.UI
{
[XLua.Hotfix(XLua.HotfixFlag.Stateless), XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class WorldBossWindowUI : FensaVel.UI.MMUIBaseWindow {
GameObject bossModel1;
GameObject bossModel2;
GameObject bossModel3;

UISprite bossHeadIcon;
UILabel bossName;
UILabel hpremainLabel;
UISprite HPbar;
UILabel bossIns;

GameObject chanllengeBtn;
GameObject BossInfoBar;
GameObject ShopBtn;

UILabel curCourageEssence;
GameObject rankBtn;
GameObject lootBtn;
GameObject encourageBtn;
GameObject backBtn;
GameObject helpBtn;
GameObject haveNewTag;

UILabel remainChanceLabel;
UILabel encourageCostLabel;
UISprite guildIcon;
UILabel encourageCountLabel;
UILabel encourageInsLabel;

GameObject allKillTag;
GameObject shopBtn;

UILabel  bossLevel;



/// <summary>
/// The button fields read here are assigned only in LoadContent, so LoadContent must already have
/// run; otherwise UIEventListener.Get is handed null references. The listener added through
/// Register is removed in OnDestroy under the same "Data" channel name.
/// </summary>
public override void OnInitialize(){

    base.OnInitialize();

    Register("Data");

    UIEventListener.Get(rankBtn).onClick = OnRankBtnClick;
    UIEventListener.Get(lootBtn).onClick = OnLootBtnClick;
    UIEventListener.Get(encourageBtn).onClick = OnEncourageBtnClick;
    UIEventListener.Get(backBtn).onClick = OnBackBtnClick;
    UIEventListener.Get(helpBtn).onClick = OnHelpBtnClick;
    UIEventListener.Get(ShopBtn).onClick = OnShopBtnClick;
    UIEventListener.Get(chanllengeBtn).onClick = OnChanllengeBtnClick;
    // Subscribes to a singleton event; OnDestroy removes it.
    Singleton<NewLogicManager>.Instance.NewLogicEvent += HandleNewLogicChange;
}

/// <summary>
/// Repaints first and then hides the new-loot tag, so each opening starts with the tag cleared
/// until NewLogicManager raises another "NewGuild" change.
/// </summary>
public override void OnWindowOpen(Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData){
    base.OnWindowOpen(hash, windowInfoData);

    RefreshUI();
    RefreshBossScroll();

    haveNewTag.SetActive(false);
}
                                                      
/// <summary>
/// Several fields are looked up by identical names: BossInfoBar and rankBtn both find "btn_rank",
/// and ShopBtn and shopBtn both find "btn_worldShop", so each pair refers to one object.
/// </summary>
public override void LoadContent(){    
    bossModel1 = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "WorldBoss_1").gameObject;
    bossModel2 = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "WorldBoss_2").gameObject;
    bossModel3 = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "WorldBoss_3").gameObject;

    bossIns = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "bginsLable1").gameObject.GetComponent<UILabel>();

    bossHeadIcon = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "bossIcon").gameObject.GetComponent<UISprite>();
    bossName = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "bossName").gameObject.GetComponent<UILabel>();
    hpremainLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "bossHPlabel").gameObject.GetComponent<UILabel>();
    HPbar = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "fillbar").gameObject.GetComponent<UISprite>();

    chanllengeBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_challenge").gameObject;
    BossInfoBar = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_rank").gameObject;;
    ShopBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_worldShop").gameObject;

    curCourageEssence = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "goldLabel").gameObject.GetComponent<UILabel>();

    rankBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"btn_rank").gameObject;
    lootBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"btn_loot").gameObject;
    encourageBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"btn_encourage").gameObject;
    backBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"btn_back").gameObject;
    helpBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"btn_help").gameObject;
    haveNewTag = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"haveNew").gameObject;

    remainChanceLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"requestTime").gameObject.GetComponent<UILabel>();
    encourageCostLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"diamondLabel").gameObject.GetComponent<UILabel>();

    guildIcon = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"guildIcon").gameObject.GetComponent<UISprite>();
    encourageCountLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"encourageCountLabel").gameObject.GetComponent<UILabel>();
    encourageInsLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"encourageInsLabel").gameObject.GetComponent<UILabel>();

    bossLevel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject,"bossLevelLabel").gameObject.GetComponent<UILabel>();

    allKillTag = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "killAllTag").gameObject;
    shopBtn = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_worldShop").gameObject;
}


/// <summary>
/// Adds EventHandler as a MessageManager listener for the given channel; OnDestroy removes it only
/// for "Data", the one channel OnInitialize passes.
/// </summary>
public void Register(string type)
{

    Singleton<MessageManager>.Instance.AddListener(EventHandler, type);

}


public void Obsolete()
{
    Singleton<NewLogicManager>.Instance.NewLogicEvent -= HandleNewLogicChange;
}

public override void OnDestroy()
{
    Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    Singleton<NewLogicManager>.Instance.NewLogicEvent -= HandleNewLogicChange;
    base.OnDestroy();
}

/// <summary>
/// Only the "NewGuild" key matters; for it the new-loot tag mirrors IsNewWorldBossLoot, and any
/// other key leaves the tag as it is.
/// </summary>
public void HandleNewLogicChange(string key)

{

    if (key == "NewGuild")
    {
        if(Singleton<NewLogicManager>.Instance.IsNewWorldBossLoot)
        {
            haveNewTag.SetActive(true);
        }
        else
        {
            haveNewTag.SetActive(false);
        }
    }

}

/// <summary>
/// Messages are ignored while this window's GameObject is inactive, so a hidden window misses
/// updates and relies on OnWindowOpen to repaint. "CourageEssence" must carry a "newValue" entry,
/// since a missing one makes ToString run on null. The "RefreshWorldBossUI" event that RefreshUI
/// casts on this same channel matches none of these keys, so repainting does not loop back here.
/// </summary>
public void EventHandler(string key, Hashtable hash)
    {
        if (this.gameObject.activeSelf == true)
        {
            if (key == "CourageEssence")
            {
                curCourageEssence.text = hash["newValue"].ToString();
            }

            if (key == "RefreshWorldBossData" && this.gameObject.activeSelf == true)
            {
                RefreshUI();
            }

            if (key == "RefreshEncourageData" && this.gameObject.activeSelf == true)
            {
                RefreshUI();
            }
        }
    }

    private void OnRankBtnClick(GameObject btn)
    {
        // Only requests the rank data; no window is opened from this handler.
        Singleton<WorldBossManager>.Instance.AskForWorldBossRankData();
    }

    private void OnLootBtnClick(GameObject btn)
    {
        // Requests module data and guild rank data, then opens the loot popup.
        Singleton<WorldBossManager>.Instance.GetWorldBossModuleData();
        Singleton<WorldBossManager>.Instance.AskForWorldBossGuildRankData();
        Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("WorldBossLootPopup");
    }

    private void OnEncourageBtnClick(GameObject btn)
    {
        // Ten encourages is the daily cap; the same limit decides whether RefreshUI reads a cost
        // entry.
        if (Singleton<WorldBossManager>.Instance.EncourageCount == 10)
        {
            MessageHelper.ShowShortMessage("已达今天激励上限！");
            return;
        }

        // The cost table is indexed by the number of encourages already used, so it needs entries
        // 0 through 9; for example, after 3 encourages the price comes from entry 3.
        int value = MonoSingleton<LocalData>.Instance.WorldBossEncourageCostDataList[(int)Singleton<WorldBossManager>.Instance.EncourageCount].CurCost;

        // Diamond is cast to int before comparing, and the encourage request is sent only when it
        // covers the cost.
        if ((int)User.Me.CurHero.Diamond < value)
        {
            MessageHelper.ShowShortMessage("元宝不足！");
            return;
        }

        Singleton<WorldBossManager>.Instance.EncourageWorldBossFight();
    }

    private void OnBackBtnClick(GameObject btn)
    {
        // Closes this window first, then opens the castle window in its place.
        Singleton<FensaVel.UI.MMUIManager>.Instance.CloseWindow("WorldBossWindow");
        Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("CastleWindow");
    }

    private void OnShopBtnClick(GameObject btn)
    {
        Singleton<FensaVel.UI.MMUIManager>.Instance.CloseWindow("WorldBossWindow");
        // Passes the store page to show and this window's name as the source through the options
        // hash.
        Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("StoreWindow", FensaVel.UI.MMUIHelper.Hash("Page", "World","Source", "WorldBossWindow"));
    }

    private void OnChanllengeBtnClick(GameObject btn)
    {
        // Checks run in order: remaining chances, a fight already running or pending, stage
        // availability, then whether the boss is open. Each failure stops the click, and only the
        // stage check does so without a message.
        if (Singleton<WorldBossManager>.Instance.ChallengeChanceRemain == 0)
        {
            MessageHelper.ShowShortMessage("今天的挑战次数已用尽，请等待刷新！");
            return;
        }


        if (IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.m_FightingWorldBoss || IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.m_PendingWorldBoss)
        {
            MessageHelper.ShowShortMessage("请先完成当前的挑战！");
            return;
        }



        if (IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.GetChallengeAvailable() == false)
        {
            return;
        }

        if (Singleton<WorldBossManager>.Instance.IsWorldBossAvailable == false)
        {
            MessageHelper.ShowShortMessage("魔魂首领战正在结算，暂不开放！");
            return;
        }

        // The callback reads CurSelectWorldBoss when the player confirms, not when the popup
        // opens, so the level started is whatever is selected at that moment.
        System.Action callbackYes = () =>
        {
                Singleton<WorldBossManager>.Instance.StartWorldBossFight(Singleton<WorldBossManager>.Instance.CurSelectWorldBoss.LevelID);
        };

        string message = "确认开始挑战？将消耗一次挑战次数";

        // The fight starts only from the popup's "action_yes" callback, after the player confirms.
        Singleton<FensaVel.UI.MMUIManager>.Instance.OpenWindow("NormalMessagePopup",FensaVel.UI.MMUIHelper.Hash("content",message,"action_yes",callbackYes));
    }

    private void OnHelpBtnClick(GameObject btn)
    {
        MessageHelper.ShowNormalText("1.每天5:00-24:00，可参与挑战魔魂首领.\n2.每天24：00，会根据玩家对魔魂首领造成的伤害量排名结算奖励，对魔魂首领造成伤害量前三帮会的帮会成员也可获得奖励.\n3.每天可挑战3次.\n4.魔魂首领被击杀后会提升等级再次出现.\n5.可花费少量元宝进行鼓舞，鼓舞可提升角色在魔魂首领战斗中的伤害能力.",
            "魔魂首领说明");
    }
    private void RefreshUI()
    {
        // Reads all its state from WorldBossManager and LocalData on each call and overwrites
        // every label, so calling it repeatedly is harmless.
        WorldBossSimpleData data = Singleton<WorldBossManager>.Instance.CurWorldBossData;

        remainChanceLabel.text = "今日剩余挑战次数: " + Singleton<WorldBossManager>.Instance.ChallengeChanceRemain.ToString()+"/3";

        curCourageEssence.text = Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber.ToString();

        // Starts as the full-cap text and is replaced by the next cost only while fewer than ten
        // encourages are used, so at the cap no cost entry is read.
        encourageCostLabel.text = "已满";

        if(Singleton<WorldBossManager>.Instance.EncourageCount != 10)
        {
            WorldBossEncourageCostDataObscured costData = new WorldBossEncourageCostDataObscured(MonoSingleton<LocalData>.Instance.WorldBossEncourageCostDataList[(int)Singleton<WorldBossManager>.Instance.EncourageCount]);
            encourageCostLabel.text = costData.CurCost.ToString();
        }

        encourageCountLabel.text = "鼓舞(" + Singleton<WorldBossManager>.Instance.EncourageCount.ToString() + ")";

        // Each encourage adds ten percent: 4 encourages show 40%.
        encourageInsLabel.text = "当前攻击加成: " + (10 * (int)Singleton<WorldBossManager>.Instance.EncourageCount).ToString()+"%";

        // All three models are hidden before the switch shows one. A BossType outside 1 to 3
        // leaves all three hidden and keeps the previous icon, name and description.
        bossModel1.SetActive(false);
        bossModel2.SetActive(false);
        bossModel3.SetActive(false);

        switch (data.BossType)
        {
            case 1:
                bossHeadIcon.spriteName = "WBOSS_1";
                bossModel1.SetActive(true);
                bossName.text = "魔魂安达泰盛";
                bossIns.text = "召唤火雨，持续灼伤敌人";
                break;
            case 2:
                bossHeadIcon.spriteName = "WBOSS_2";
                bossModel2.SetActive(true);
                bossName.text = "魔魂蒲鲜万奴";
                bossIns.text = "召唤冰爆，伤害敌人并降低攻速";
                break;
            case 3:
                bossHeadIcon.spriteName = "WBOSS_3";
                bossModel3.SetActive(true);
                bossName.text = "魔魂太阳汗";
                bossIns.text = "召唤雷霆，伤害敌人并几率造成晕眩";
                break;
            default:
                break;
        }

        // The level wraps every 50 boss IDs: BossID 73 shows level 23, and a multiple of 50 such
        // as 100 gives 0, which the next check turns into 50.
        bossLevel.text = "等级" + (data.BossID % 50).ToString();

        if (data.BossID % 50 == 0)
        {
            bossLevel.text = "等级50";
        }


        // Both widgets are reset first, so a later refresh with HP left restores the challenge
        // button. A boss with no HP left hides the button and shows the kill tag.
        chanllengeBtn.SetActive(true);
        allKillTag.SetActive(false);
        if (data.HPRemain == 0)
        {
            chanllengeBtn.SetActive(false);
            allKillTag.SetActive(true);
        }

        // Scales the HP ratio to hundredths of a percent and truncates: 1234 of 5000 HP gives
        // 2468, shown as 24.68%.
        int tempResult = (int)(((double)data.HPRemain / data.totalHP) * 10000);

        hpremainLabel.text = "剩余生命 " + (tempResult / 100f).ToString() + "%";
        // The bar uses the untruncated ratio, so it can differ slightly from the label.
        HPbar.fillAmount = (float)((double)data.HPRemain / data.totalHP);


        // Casts "RefreshWorldBossUI" on the "Data" channel after every repaint, including repaints
        // triggered by incoming messages.
        Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshWorldBossUI");
    }

    private void RefreshBossScroll()
    {

    }
}
}
