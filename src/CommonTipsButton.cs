/*
 * Keeps the reward set through SetThisCommonReward and, when the object is clicked, shows that
 * reward's tips through RewardHelper.
 */
using UnityEngine;
using IxdeZo.Data;

public class CommonTipsButton : MonoBehaviour
{

    CommonRewardData thisCommonReward;

    public void SetThisCommonReward(CommonRewardData reward)
    {
        thisCommonReward = reward;

    }

    void OnClick()
    {
        RewardHelper.ShowCommonRewardTips(thisCommonReward);
    }

}
