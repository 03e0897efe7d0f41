/*
 * Runs a turntable page backed by TurnPlateManager. RefreshUI rebuilds one reward widget per slot
 * and shows the remaining draws and the boss progress. GetReward performs a draw: it asks the
 * manager for the result, attaches a hidden tips marker to the winning slot, and starts the
 * SceneTurntable with a callback that shows the reward popup. isDrawing and the block object keep
 * draws from overlapping, and OnEnable resets both. RefreshUI runs again when a "GetPlateReward"
 * message arrives while the page is active.
 */
using System;
using System.Collections;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;
using IxdeZo.UI;

[LuaCallCSharp(GenFlag.No)]
public class PlatePageUI : BaseSecondPage
{

    private GameObject btn_go;
    private GameObject plate;
    private UILabel label_times;
    private UILabel label_boss; 
    private GameObject block;
    [SerializeField]
    private GameObject[] rewards;
    [SerializeField]
    private GameObject common;
    [SerializeField]
    private GameObject item;
    [SerializeField]
    private GameObject genius;
    [SerializeField]
    private GameObject tips;

    /// <summary>
    /// Tips marker from the latest draw; it is destroyed before the next draw and on every
    /// RefreshUI.
    /// </summary>
    private GameObject tipsObject;

    /// <summary>
    /// True from the start of a draw until the turntable callback runs, or until OnEnable resets
    /// it.
    /// </summary>
    bool isDrawing;
    public void Register(String type)
    {
        Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }

    public void Obsolete()
    {
    }

    public void EventHandler(string key, Hashtable hash)
    {
        if (key == "GetPlateReward" && gameObject.activeSelf)
        {
           
            RefreshUI();
            
        }
    }


    void Awake()
    {
        LoadContent();
        Register("Data");
        UIEventListener.Get(btn_go).onClick = GetReward;
        ActivityTips =
            "1.活动期间，每天登陆即可获得一次转盘次数，每日完成挑战首领10次（无论成败，扫荡也计入次数），即可获得一次转盘次数，每日不超过3次。\r\n2.活动每天重置。"; 
    }

    void OnEnable()
    {
        // Reopening the page clears any draw left unfinished, so the button responds again.
        isDrawing = false;
        block.SetActive(false);
    }
    void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    public void LoadContent()
    { 
        btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
        plate = MMUIHelper.FindDeepChild(gameObject, "plate").gameObject;
        label_times = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_times");
        label_boss = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_boss");
        label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");
        block = MMUIHelper.FindDeepChild(gameObject, "block").gameObject;
    }

    public override void RefreshUI()
    {
        if (tipsObject != null)
        {
            Destroy(tipsObject);
        }
        RefreshReward();
        label_times.text =  string.Format("你有[FFF088FF]{0}[-]次抽取机会，每天最多3次", Singleton<TurnPlateManager>.Instance.AvailableTimes.ToString());
        label_boss.text =   string.Format("已挑战首领[FFF088FF]({0}/10)[-]次",Singleton<TurnPlateManager>.Instance.BossKillTimes.ToString());
    }

    public void RefreshReward()
    {
        foreach (GameObject go in rewards)
        {
            MMUIHelper.DestroyAllChildren(go.transform);
        }

        // Slot i gets reward i, so AllRewardInfo may hold at most as many entries as the rewards
        // array.
        for (int i = 0; i < Singleton<TurnPlateManager>.Instance.AllRewardInfo.Count; i++)
        {
            CommonRewardData reward = Singleton<TurnPlateManager>.Instance.AllRewardInfo[i].Reward;
            GameObject go = GenerateReward(reward);
            go.transform.parent = rewards[i].transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            // reward is declared inside the loop body, so each slot's click handler keeps its own
            // reward.
            UIEventListener.Get(rewards[i]).onClick = (GameObject btn) =>
            {
                RewardHelper.ShowCommonRewardTips(reward);
            };
        }
    }

    public void GetReward(GameObject btn)
    {
        // With no draws left, a short message is shown and nothing else happens; a click while a
        // draw is running is ignored silently.
        if (Singleton<TurnPlateManager>.Instance.AvailableTimes <= 0)
        {
            MessageHelper.ShowShortMessage("次数不足！");
            return;
        }


        if (isDrawing)
        {
            return;
        }

        if (tipsObject!=null)
        {
            Destroy(tipsObject);
        }
       
        isDrawing = true;
        PlateRewardInfo reward = Singleton<TurnPlateManager>.Instance.GetPlateReward();

        GameObject temtips = Instantiate(tips);
        // Reward Id is 1-based: Id 1 goes to rewards[0].
        temtips.transform.parent = rewards[reward.Id-1].transform;
        temtips.transform.localScale = new Vector3(2,2,2);
        temtips.transform.localEulerAngles = Vector3.zero;
        temtips.transform.localPosition = new Vector3(5, -35, 0);
        temtips.gameObject.SetActive(false);
        temtips.name = "tips";
        tipsObject = temtips;

        // block stays shown until the spin callback hides it, or for at most 6 seconds because of
        // the delayed action; that timer does not clear isDrawing.
        block.gameObject.SetActive(true);

        Action action = () =>
        {
           
            RewardHelper.ShowCommonRewardPopup(new[] { reward.Reward});
            block.SetActive(false);
            isDrawing = false;
        };
        plate.GetComponent<SceneTurntable>().ClickUIButton(reward, action);
        TimeHelper.StartDelayAction(()=> { block.SetActive(false); }, 6f);
    }

    public GameObject GenerateReward(CommonRewardData reward)
    {
        // Currency, item and genius rewards each use their own prefab and item component; any
        // other type returns null.
        switch (reward.RewardType)
        {
            case CommonRewardType.Gold:
            case CommonRewardType.Diamond:
            case CommonRewardType.Honour:
                GameObject common1 = Instantiate(common);
                common1.GetComponent<CommonRewardItemUI>().SetThisRewardInfo(reward);
                return common1;
            case CommonRewardType.Item:
                GameObject comin2 = Instantiate(item);
                comin2.GetComponent<RewardItemUI>().SetThisRewardInfo(reward);
                return comin2;
            case CommonRewardType.GeniusFrag:
            case CommonRewardType.Genius:
                GameObject common3 = Instantiate(genius);
                common3.GetComponent<RewardGeniusItemUI>().SetThisRewardInfo(reward);
                return common3;
            default:
                break;
        }
        return null;
    }
}
