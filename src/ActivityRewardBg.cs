/*
 * Picks which of five serialized icon frames shows a reward. SetReward hides all of them, then
 * enables the one matching the reward type and passes the reward to that frame's
 * ActivityRewardItemUI. Gold, diamond, honour and melten share the common frame. Genius and its
 * fragments, fashion and fashion rewards, pet and its fragments share their own frames. Item has
 * its own.
 */
using UnityEngine;
using LitJson;
using FensaVel.UI;
using FensaVel;
	
public class ActivityRewardBg : MonoBehaviour 
{
    [SerializeField]
    private GameObject common;
    [SerializeField]
    private GameObject genius;
    [SerializeField]
    private GameObject pet;
    [SerializeField]
    private GameObject item;
    [SerializeField]
    private GameObject fashion;




	public void SetReward(IxdeZo.Data.CommonRewardData reward)
	{
		// Hiding every frame first leaves at most one visible when the same widget is reused for
		// another reward.
		common.SetActive(false);
		genius.SetActive(false);
		pet.SetActive(false);
		item.SetActive(false);
        fashion.SetActive(false);

        // A reward type with no case leaves all five frames hidden.
        switch (reward.RewardType)
        {
            case IxdeZo.Data.CommonRewardType.Gold:
            case IxdeZo.Data.CommonRewardType.Diamond:
            case IxdeZo.Data.CommonRewardType.Honour:
            case IxdeZo.Data.CommonRewardType.Melten:
                common.SetActive(true);
                common.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                break;
            case IxdeZo.Data.CommonRewardType.GeniusFrag:
            case IxdeZo.Data.CommonRewardType.Genius:
                genius.SetActive(true);
				genius.GetComponent<ActivityRewardItemUI>().SetReward(reward);
				break;
            case IxdeZo.Data.CommonRewardType.Item:
                item.SetActive(true);
                item.GetComponent<ActivityRewardItemUI>().SetReward(reward);
                break;
            case IxdeZo.Data.CommonRewardType.Fashion:
            case IxdeZo.Data.CommonRewardType.FashionReward:
                fashion.SetActive(true);
				fashion.GetComponent<ActivityRewardItemUI>().SetReward(reward);
				break;
            case IxdeZo.Data.CommonRewardType.PetFrag:
            case IxdeZo.Data.CommonRewardType.Pet:
                pet.SetActive(true);
				pet.GetComponent<ActivityRewardItemUI>().SetReward(reward);
				break;

        }
    }
}
