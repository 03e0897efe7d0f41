/*
 * Fills one guild row of a ranking list from a GuildTotalPowerInfo. Awake finds the child widgets
 * by name, SetThisGuild writes the text labels, and RefreshUI then picks the icon and how the rank
 * is shown. GuildInfoData wraps a guild record as a LoopItemData so a looping list can carry it.
 * SetThisGuild must come after Awake, since it writes to the widgets found there.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

public class GuildRankItemUI : MonoBehaviour
{
    public class GuildInfoData : LoopItemData
    {
        public GuildTotalPowerInfo ThisGuildInfo;
        public GuildInfoData(GuildTotalPowerInfo guild)
        {
            ThisGuildInfo = guild;
        }
    }

    protected GameObject sprite_honour;

    UILabel label_rank;

    UILabel label_guildMem;

    UISprite guildIcon;

    UILabel label_name;

    UILabel label_level;

    UILabel label_power;
    
    GuildTotalPowerInfo thisGuild;

    protected void Awake()
    {
        LoadContent();
    }

    void LoadContent()
    {
        // sprite_honour is kept as a GameObject, and its UISprite is fetched each time RefreshUI
        // shows a top rank.
        sprite_honour = MMUIHelper.FindDeepChild(this.gameObject, "sprite_honour").gameObject;

        label_rank = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_rank");

        label_guildMem = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_guildMem");

        guildIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "guildIcon");

        label_name = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_name");

        label_level = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_level");

        label_power = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_power");
    }

    public void SetThisGuild(GuildTotalPowerInfo guild)
    {
        thisGuild = guild;
        label_name.text = thisGuild.GuildName;
        label_power.text = "战力： " + thisGuild.Power;
        label_level.text = "Lv" + thisGuild.GuildLevel.ToString();
        label_guildMem.text = "成员： " + thisGuild.GuildMember;
        label_rank.text = thisGuild.Rank.ToString();
        RefreshUI();
    }

    void RefreshUI()
    {
        guildIcon.spriteName = "5.8_tb_" + thisGuild.GuildIcon;

        // Ranks 1 to 3 hide the numeric label and show a sprite named from the rank, e.g. rank 2
        // gives "5.5_2_2". Zero, negative ranks and ranks above 3 keep the plain number.
        if (thisGuild.Rank <= 3&&thisGuild.Rank>0)
        {
            label_rank.gameObject.SetActive(false);
            sprite_honour.gameObject.SetActive(true);
            sprite_honour.GetComponent<UISprite>().spriteName = "5.5_2_" + (thisGuild.Rank);
        }
        else
        { 
            label_rank.gameObject.SetActive(true);
            sprite_honour.gameObject.SetActive(false);
        }
    }
    
}
