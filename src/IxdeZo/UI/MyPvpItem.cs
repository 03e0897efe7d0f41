/*
 * Own-player card that adds the PVP rank to PlayerInfoItem and prefixes the hero-type label after
 * the base class has filled it.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

namespace IxdeZo.UI {
public class MyPvpItem : PlayerInfoItem
{
    
    UILabel label_rank;


    protected override void LoadContent()
    {
        base.LoadContent();
        
        label_rank = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_rank");
    }

    public override void RefreshUI()
    {
        base.RefreshUI();
        label_rank.text = "排名： " + thisHeroInfo.CurrentPvpRank;
        // Overwrites the hero-type text that base.RefreshUI has just set.
        label_heroType.text=MMUIHelper.BuildString("职业:  ",HeroUIUtil.GetHeroTypeDes(thisHeroInfo.HeroType,thisHeroInfo.TotalLevel));
    }
}
}
