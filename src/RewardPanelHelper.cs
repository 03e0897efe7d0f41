/*
 * Lays out a row of reward icons. SetCurrentReward clears the existing children, stores the list
 * and calls RefreshUI. RefreshUI creates one prefab per reward through GenerateReward, makes each
 * icon open a tip when clicked, and spaces the icons along x. GenerateReward picks a prefab by
 * reward type and hands the reward to its ActivityRewardItemUI.
 */
using UnityEngine;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;

public class RewardPanelHelper : MonoBehaviour {

    private List<CommonRewardData> CurrentRewardList;

    /// <summary>
    /// Sets the x of the first icon and the step between icons. Icon i sits at StartX + Distance *
    /// i, so StartX = -100 and Distance = 80 put the third icon (i = 2) at x = 60.
    /// </summary>
    public float StartX;
    public float Distance;

    [SerializeField]
    private GameObject common;
    [SerializeField]
    private GameObject item;
    [SerializeField]
    private GameObject genius;
    [SerializeField]
    private GameObject pet;
    [SerializeField]
    private GameObject fashion;
    [SerializeField]
    private GameObject jewel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetCurrentReward(List<CommonRewardData> theList)
    {
        // RefreshUI only adds children, so clearing first keeps a new list from stacking icons on
        // top of the old ones.
        this.transform.DestroyAllChildren();
        CurrentRewardList = theList;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // CurrentRewardList must be set before this runs; an empty list leaves the panel with no
        // icons.
        for(int i = 0;i<CurrentRewardList.Count;i++)
        {
            GameObject go = GenerateReward(CurrentRewardList[i]);
            go.transform.parent = this.transform;
            go.transform.localScale = Vector3.one;

            // Each missing component is added so that every icon, whatever its prefab, can be
            // clicked, can drag the enclosing scroll view, and opens a tip for its own reward.
            if(go.GetComponent<UIButton>() == null)
            {
                go.AddComponent<UIButton>();
            }
            if(go.GetComponent<UIDragScrollView>() == null)
            {
                go.AddComponent<UIDragScrollView>();
            }
            if(go.GetComponent<CommonTipsButton>() == null)
            {
                go.AddComponent<CommonTipsButton>();
            }
            go.GetComponent<CommonTipsButton>().SetThisCommonReward(CurrentRewardList[i]);
            go.transform.localPosition = new Vector3(StartX + Distance * i, 0, 0);
        }
    }

    public GameObject GenerateReward(CommonRewardData reward)
    {
        // Several types share a prefab: the four currencies, fragments with their full items, and
        // both fashion types. Each prefab needs an ActivityRewardItemUI. Any other type returns
        // null, which RefreshUI uses without a check, so the list should hold only these types.
        switch(reward.RewardType)
        {
            case CommonRewardType.Gold:
            case CommonRewardType.Diamond:
            case CommonRewardType.Honour:
            case CommonRewardType.Melten:
                GameObject go1 = (GameObject)Instantiate(common);
                go1.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go1;
            case CommonRewardType.Item:
                GameObject go2 = (GameObject)Instantiate(item);
                go2.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go2;
            case CommonRewardType.GeniusFrag:
            case CommonRewardType.Genius:
                GameObject go3 = (GameObject)Instantiate(genius);
                go3.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go3;
            case CommonRewardType.Fashion:
                GameObject go4 = (GameObject)Instantiate(fashion);
                go4.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go4;
            case CommonRewardType.FashionReward:
                GameObject go4_1 = (GameObject)Instantiate(fashion);
                go4_1.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go4_1;
            case CommonRewardType.PetFrag:
            case CommonRewardType.Pet:
                GameObject go5 = (GameObject)Instantiate(pet);
                go5.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go5;
            case CommonRewardType.Jewel:
                GameObject go6 = (GameObject)Instantiate(jewel);
                go6.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                return go6;
            default:
                return null;
        }
    }
}
