/*
 * A PlayerInfoItem that also shows a rank. RefreshUI picks which rank field of the hero to show
 * from the key string set by the caller, then replaces ranks 1 to 3 with an honour sprite.
 * Clicking the item opens the hero's simple info through FriendsManager, but only if the object
 * has a UIButton. sprite_npc is optional and is shown only for hero UUIDs shorter than 7
 * characters.
 */
using UnityEngine;
using IxdeZo.UI;
using IxdeZo.Data;
using FensaVel.UI;

public class RankInfoItem : PlayerInfoItem {
    protected GameObject sprite_honour;
    UILabel label_rank;
    Transform sprite_npc;

    protected override void Awake()
    {
        // Calls the overridden LoadContent, which runs the base lookups before finding this
        // class's extra children.
        LoadContent();
        if (GetComponent<UIButton>() != null)
        {
            UIEventListener.Get(gameObject).onClick = (o) =>
            {
                // Reads thisHeroInfo when clicked, so it uses whatever hero was set most recently.
                Singleton<FriendsManager>.Instance.ShowSimpleInfo(thisHeroInfo.HeroUUID);
            };
        }
    }

    protected override void LoadContent()
    {
        base.LoadContent();
        sprite_honour = MMUIHelper.FindDeepChild(gameObject, "sprite_honour").gameObject;
        label_rank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rank");
        sprite_npc = MMUIHelper.FindDeepChild(gameObject, "sprite_npc");
    }

    public override void RefreshUI()
    {
        base.RefreshUI();
        int rank = 0;
        // The match is case-sensitive. Any key not listed, including "Pvp" and the empty string,
        // falls to the CurrentPvpRank default.
        switch (key)
        {
            case "Power":
                rank = thisHeroInfo.PowerRank;
                break;
            case "PVP":
                rank = thisHeroInfo.CurrentPvpRank;
                break;
            case "Stage":
                rank = thisHeroInfo.StageRank;
                break;
            case "Bonus":
                rank = thisHeroInfo.BonusRank;
                break;
            default:
                rank =  thisHeroInfo.CurrentPvpRank;
                break;
        }

        label_rank.text = rank.ToString();

        if (sprite_npc != null)
        {
            sprite_npc.gameObject.SetActive(thisHeroInfo.HeroUUID.Length < 7);
        }

        // Only ranks 1 to 3 get the honour sprite, named from the rank; rank 2 gives "5.5_2_2". A
        // rank of 0, a negative rank, or a rank above 3 shows the numeric label instead.
        if (rank <= 3 && rank > 0)
        {
            label_rank.gameObject.SetActive(false);
            sprite_honour.gameObject.SetActive(true);
            sprite_honour.GetComponent<UISprite>().spriteName = "5.5_2_" + rank.ToString();
        }
        else
        {
            label_rank.gameObject.SetActive(true);  
            sprite_honour.gameObject.SetActive(false);
        }
    }
}
