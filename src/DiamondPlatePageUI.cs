/*
 * Diamond turntable page. It fills each slot of the serialized rewards array with a widget built
 * from a per-type prefab, shows the draw count and VIP text, and runs one draw per click. A draw
 * checks the remaining draws, an in-progress flag and the hero's diamonds. It then picks the
 * result through TurnPlateManager, places a hidden tips copy on the winning slot, shows the input
 * block and starts the SceneTurntable spin. The spin's completion callback grants the net
 * diamonds, counts the draw, broadcasts the event and saves. It then shows the reward popup and
 * clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using FensaVel.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class DiamondPlatePageUI : BaseSecondPage
{

    GameObject btn_go;
    GameObject plate;
    UILabel label_times;
    UILabel label_boss;
    UILabel label_price;

    GameObject block;



    /// <summary>
    /// These are the slot roots. Reward i goes under rewards[i], and a result with Id n is marked
    /// under rewards[n - 1], so the array needs at least as many slots as there are rewards.
    /// </summary>
    [SerializeField]
    GameObject[] rewards;

    /// <summary>
    /// GenerateReward picks among these per-type prefabs. The tips prefab is the marker copied onto
    /// the winning slot.
    /// </summary>
    [SerializeField]
    GameObject diamondActivity;
    [SerializeField]
    GameObject common;
    [SerializeField]
    GameObject item;
    [SerializeField]
    GameObject genius;
    [SerializeField]
    GameObject tips;

    /// <summary>
    /// This is the single live marker. It is destroyed before each new draw and on every RefreshUI,
    /// so at most one exists.
    /// </summary>
    GameObject tipsObject;
    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }


    public void Obsolete()
    {
        Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    #region function

    public void EventHandler(string key, Hashtable hash)
    {
        if (key == "GetDiamondPlateReward")
        {
            if (gameObject.activeSelf)
            {

            }

        }
    }

    #endregion

    void Awake()
    {
        LoadContent();
        Register("Data");
        UIEventListener.Get(btn_go).onClick = GetReward;
        ActivityTips = "1.活动期间，玩家可消耗元宝参与元宝转盘活动。\r\n2.VIP等级越高，可参与的转盘活动次数越多。\r\n3.本活动不会重置。";
    }

    void OnEnable()
    {
        // Clearing both here lets the page accept a new draw even if it was disabled before the
        // spin callback ran.
        isDrawing = false;
        block.SetActive(false);
    }

    public void LoadContent()
    {
        btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
        label_price = MMUIHelper.FindDeepChild<UILabel>(btn_go, "label_price");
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
        label_times.text = string.Format("你已经抽取[FFF088FF]{0}[-]次，当前特权最多{1}次", PurchaseActivityManager.Instance.CurrentPlateTime.ToString(), PurchaseActivityManager.Instance.MaxTimes.ToString());
        if (PurchaseActivityManager.Instance.LeftTime > 0)
        {
            label_boss.text = "当前[FFF088FF]VIP[-]可抽取";
        }
        else
        {
            // With no draws left, a NextAvailablePrivilege above 7 shows the used-up text.
            // Otherwise the text names VIP level NextAvailablePrivilege.
            if (PurchaseActivityManager.Instance.LeftTime <= 0 && PurchaseActivityManager.Instance.NextAvailablePrivilege > 7)
            {
                label_boss.text = "转盘次数已经用完";
            }
            else
            {
                label_boss.text = string.Format("[FFF088FF]VIP{0}[-]可抽取", PurchaseActivityManager.Instance.NextAvailablePrivilege.ToString());
            }
        }
    }

    public void RefreshReward()
    {
        // Old slot contents are destroyed first, so a redraw does not stack widgets.
        foreach (var item in rewards)
        {
            MMUIHelper.DestroyAllChildren(item.transform);
        }

        List<PlateRewardInfo> rewardinfolist = PurchaseActivityManager.Instance.CurrentRewardInfoList;
        for (int i = 0; i < rewardinfolist.Count; i++)
        {
            // datalist is declared inside the loop, so each slot's click delegate captures its own
            // reward rather than the last one.
            CommonRewardData datalist = rewardinfolist[i].Reward;
            GameObject go = GenerateReward(datalist);
            go.transform.parent = rewards[i].transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;

            UIEventListener.Get(rewards[i]).onClick = delegate(GameObject btn) { RewardHelper.ShowCommonRewardTips(datalist); };
        }
        label_price.text = PurchaseActivityManager.Instance.CurrentCost.ToString();
    }

    bool isDrawing = false;
    public void GetReward(GameObject btn)
    {
        // The draw count is checked before isDrawing, so an empty count is reported even while a
        // spin is running.
        if (PurchaseActivityManager.Instance.LeftTime <= 0)
        {
            MessageHelper.ShowShortMessage("次数不足！");
            return;
        }

        if (isDrawing)
        {
            return;
        }

        if (User.Me.CurHero.Diamond >= PurchaseActivityManager.Instance.CurrentCost)
        {
            // The flag is set before the spin starts, so repeated clicks return early until the
            // callback clears it.
            isDrawing = true;
            if (tipsObject != null)
            {
                Destroy(tipsObject);
            }

            // The result is chosen here, before the spin, and passed to ClickUIButton together
            // with the callback.
            PlateRewardInfo rewardInfo = TurnPlateManager.Instance.GetPlateReward(PurchaseActivityManager.Instance.CurrentRewardInfoList);

            GameObject tipsobj = GameObject.Instantiate(tips) as GameObject;
            // Id is 1-based: a result with Id 3 is marked under rewards[2].
            tipsobj.transform.parent = rewards[rewardInfo.Id - 1].transform;
            tipsobj.transform.localScale = new Vector3(2, 2, 2);
            tipsobj.transform.localEulerAngles = Vector3.zero;
            tipsobj.transform.localPosition = new Vector3(5, -35, 0);
            // The marker is created inactive, and nothing in this method activates it.
            tipsobj.gameObject.SetActive(false);
            tipsobj.name = "tips";
            tipsObject = tipsobj;

            block.gameObject.SetActive(true);

            System.Action Call = () =>
                    {
                        List<CommonRewardData> rewardlist = new List<CommonRewardData>();
                        // This grants the rolled value minus the draw cost as a single diamond
                        // reward. For example, a 500 result at cost 200 adds 300, and a 150 result
                        // at cost 200 gives -50.
                        CommonRewardData reward = new CommonRewardData(CommonRewardType.Diamond, (int)rewardInfo.Reward.Value - (int)PurchaseActivityManager.Instance.CurrentCost);

                        RewardHelper.GetReward(reward, RewardSourceType.Activity);
                        RewardHelper.RewardFigureOut("元宝转盘", IxviVexDataLog.ChangeType.DiamondPlate, reward);
                        // CurrentPlateTime is raised before the event is cast and Save is called,
                        // so listeners and the saved state see the new count.
                        PurchaseActivityManager.Instance.CurrentPlateTime++;
                        Singleton<MessageManager>.Instance.CastEvent("Data", "GetDiamondPlateReward");
                        EDActivityManager.Instance.Save();
                        // The popup lists the full rolled reward, not the net amount granted
                        // above. RefreshUI runs when the popup closes.
                        rewardlist.Add(rewardInfo.Reward);
                        RewardHelper.ShowCommonRewardPopup(rewardlist, () =>
                        {
                            RefreshUI();
                        });
                        block.SetActive(false);
                        isDrawing = false;
                    };

            plate.GetComponent<SceneTurntable>().ClickUIButton(rewardInfo, Call);

            // The block is hidden after a delay of 6 even if the callback has not run yet.
            // isDrawing stays set until the callback clears it.
            TimeHelper.StartDelayAction(() =>
            {
                block.SetActive(false);
            }, 6);
        }
        else
        {
            MessageHelper.ShowShortMessage("元宝不足");
        }


    }

    /// <summary>
    /// Builds a widget from the matching prefab for Diamond, Gold, Honour, Item, Genius and
    /// GeniusFrag rewards. Gold and Honour share the common prefab, and any other type returns
    /// null.
    /// </summary>
    public GameObject GenerateReward(CommonRewardData reward)
    {
        switch (reward.RewardType)
        {
            case CommonRewardType.Diamond:
                GameObject go1 = GameObject.Instantiate(diamondActivity) as GameObject;
                go1.GetComponent<DiamondActivityItemUI>().SetThisRewardInfo(reward);
                return go1;
            case CommonRewardType.Gold:
            case CommonRewardType.Honour:
                GameObject go2 = GameObject.Instantiate(common) as GameObject;
                go2.GetComponent<CommonRewardItemUI>().SetThisRewardInfo(reward);
                return go2;

            case CommonRewardType.Item:
                GameObject go3 = GameObject.Instantiate(item) as GameObject;
                go3.GetComponent<RewardItemUI>().SetThisRewardInfo(reward);
                return go3;
            case CommonRewardType.GeniusFrag:
            case CommonRewardType.Genius:
                GameObject go4 = GameObject.Instantiate(genius) as GameObject;
                go4.GetComponent<RewardGeniusItemUI>().SetThisRewardInfo(reward);
                return go4;
            default:
                return null;

        }
    }

    void OnDestroy()
    {
        Obsolete();
    }
}
