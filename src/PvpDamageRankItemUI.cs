/*
 * Displays one row of a PvP damage ranking. SetPvpInfo stores the entry and redraws the rank, the
 * name, the formatted damage, a striped background and a medal sprite for top ranks. RankLoopData
 * wraps an entry as a LoopItemData.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

public class PvpDamageRankItemUI : MonoBehaviour {

    private UILabel label_rank;
    private UILabel label_name;
    private GameObject spri_reward;
    private UILabel label_damage;
    private PvpDamageAccountInfo ThisPvpInfo;

    void Awake()
    {
        LoadContent();
    }

    private void LoadContent()
    {
        label_rank = this.gameObject.FindDeepChild<UILabel>("label_rank");
        label_name = this.gameObject.FindDeepChild<UILabel>("label_name");
        spri_reward = this.gameObject.FindDeepChild("spri_reward").gameObject;
        label_damage = this.gameObject.FindDeepChild<UILabel>("label_damage");
    }

    public void SetPvpInfo(PvpDamageAccountInfo info)
    {
        ThisPvpInfo = info;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // Odd ranks get the stripe sprite and even ranks get an empty sprite name, so consecutive
        // rows alternate.
        if (ThisPvpInfo.Rank % 2 == 0)
        {
            this.gameObject.GetComponent<UISprite>().spriteName = string.Empty;
        }
        else
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "4.6_ban_1_2";
        }
        label_rank.text = ThisPvpInfo.Rank.ToString();
        label_name.text = ThisPvpInfo.Name;
        label_damage.text = TaskDataHelper.TaskValueStringHelper(ThisPvpInfo.PvpDamageAccount);
        // Any rank of 3 or less, including zero or a negative rank, shows the medal whose name
        // ends in the rank: rank 2 gives "5.5_2_2". Other ranks hide it.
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
        public PvpDamageAccountInfo TheRankReward;
        public RankLoopData(PvpDamageAccountInfo info)
        {
            TheRankReward = info;
        }
    }
}
