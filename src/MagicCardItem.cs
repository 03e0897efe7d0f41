/*
 * Represents one flippable card in the magic card popup, holding its reward, a price tag and
 * whether it has been chosen. SetThisReward marks the card selected and passes the reward to its
 * RewardTurnOver child. OpenPrice shows the price only on unselected cards, and Reset returns the
 * card to face-down, unselected and without a price.
 */
using UnityEngine;
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;

public class MagicCardItem : MonoBehaviour
{
    //组件映射------------------------------------
    private GameObject RewardCardTurnOver;
    private GameObject pricebg;
    private UILabel label_price;
   //-------------------------------------------------


    //--------------------------------
    private CommonRewardData thisReward;
    //--------------------------------

    public bool IsSelected { get; private set; }



    private void LoadContent()
    {
        RewardCardTurnOver = MMUIHelper.FindDeepChild(this.gameObject, "RewardCardTurnOver").gameObject;
      
        pricebg = MMUIHelper.FindDeepChild(this.gameObject, "pricebg").gameObject;
        label_price = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_price");
    
    }

    void Awake()
    {
        LoadContent();
    }

    void Start()
    {
      
    }

 
    void Update() {

    }

    public  void SetThisReward(CommonRewardData theReward)
    {
        // A null reward is ignored, leaving IsSelected and the turn-over child unchanged.
        if (theReward!=null)
        {
            thisReward = theReward;
            RewardCardTurnOver.GetComponent<RewardTurnOver>().SetTheReward(thisReward);
            IsSelected = true;
        }
    }

    public void OpenPrice(bool needOpen)
    {
        if (needOpen)
        {
            // Shows the price only on cards not yet flipped, so after one flip the other two cards
            // show their prices.
            pricebg.SetActive(!IsSelected);
        }
        else
        {
            pricebg.SetActive(false);
        }
    }

    public void Reset()
    {
          RewardCardTurnOver.GetComponent<RewardTurnOver>().ResetPlay();
        IsSelected = false;
        pricebg.SetActive(false);
    }
}
