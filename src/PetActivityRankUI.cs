/*
 * Shows one ranking row. Awake finds the row's labels and icon, and SetPvpInfo stores a
 * PetActivityRankInfo and redraws the row from it. RankLoopData wraps an entry so LoopScrollView
 * can hand it back to the page's init callback.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

public class PetActivityRankUI : MonoBehaviour
{
    private UILabel label_rank;
    private UILabel label_name;
    private GameObject spri_reward;
    private UILabel label_damage;

    private PetActivityRankInfo ThisPvpInfo;


    void Awake()
    {
        LoadContent();
    }

    private void LoadContent()
    {
        label_rank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rank");
        label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        spri_reward = MMUIHelper.FindDeepChild(gameObject, "spri_reward").gameObject;
        label_damage = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_damage");
    }

    public void SetPvpInfo(PetActivityRankInfo info)
    {
        ThisPvpInfo = info;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // Odd and even ranks get different row background sprites, which stripes the list.
        if (ThisPvpInfo.Rank % 2 == 0)
        {
            GetComponent<UISprite>().spriteName = string.Empty;
        }
        else
        {
            GetComponent<UISprite>().spriteName = "4.6_ban_1_2";
        }
        label_rank.text = ThisPvpInfo.Rank.ToString();
        label_name.text = ThisPvpInfo.Name;
        label_damage.text = ThisPvpInfo.Score.ToString();

        // The text is always written first; a negative score then hides the whole score label.
        if (ThisPvpInfo.Score < 0)
            label_damage.gameObject.SetActive(false);
        else
            label_damage.gameObject.SetActive(true);

        // Ranks of 3 or below show a badge whose sprite name ends in the rank number; all other
        // ranks hide it.
        if (ThisPvpInfo.Rank <= 3)
        {
            spri_reward.SetActive(true);
            spri_reward.GetComponent<UISprite>().spriteName = "5.5_2_" + ThisPvpInfo.Rank.ToString();

        }
        else
        {
            spri_reward.SetActive(false);
        }
    }

    public class RankLoopData : LoopItemData
    {

        public PetActivityRankInfo TheRankReward;
        public RankLoopData(PetActivityRankInfo info)
        {
            TheRankReward = info;

        }


    }
}
