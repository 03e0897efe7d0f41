/*
 * Arena opponent card that adds a challenge button, a rank label and an optional marker sprite to
 * PlayerInfoItem. Clicking the button starts a PVP match against the card's current hero.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

public class OpponentInfoItem : IxdeZo.UI.PlayerInfoItem
{
    GameObject btn_challenge;

    UILabel label_rank;

    Transform sprite_npc;

    protected override void Awake()
    {
        base.Awake();
        // base.Awake runs LoadContent first, so btn_challenge is found before this handler is
        // attached.
        UIEventListener.Get(btn_challenge).onClick = delegate(GameObject go)
        {
            Singleton<PvpManager>.Instance.StartPvp(thisHeroInfo);
        };
    }

    protected override void LoadContent()
    {
        base.LoadContent();

        btn_challenge = MMUIHelper.FindDeepChild(this.gameObject, "btn_challenge").gameObject;

        label_rank = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_rank");

        sprite_npc = MMUIHelper.FindDeepChild(this.gameObject, "sprite_npc");
 
    }

    public override void RefreshUI()
    {
        base.RefreshUI();
        label_rank.text = "排名： " + thisHeroInfo.CurrentPvpRank;
        label_heroType.text = MMUIHelper.BuildString("职业:  ", HeroUIUtil.GetHeroTypeDes(thisHeroInfo.HeroType, thisHeroInfo.TotalLevel));
        if (sprite_npc != null)
        {
            // The sprite_npc marker shows when the HeroUUID has fewer than 7 characters, e.g.
            // "12345".
            sprite_npc.gameObject.SetActive(thisHeroInfo.HeroUUID.Length < 7);
        }
    }
}
