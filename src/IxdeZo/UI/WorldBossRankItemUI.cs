/*
 * Displays one entry of a world-boss damage ranking by copying the fields of a WorldAttenderInfo
 * into cached NGUI widgets. Awake runs LoadContent, which finds each child by name once and stores
 * it. RefreshUI then writes only into those stored references, so it can only work after Awake has
 * run.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class WorldBossRankItemUI: MonoBehaviour
    {
        protected GameObject HeroName;

        protected UILabel label_damage;

        protected UISprite headIcon;

        protected UISprite headFrame;

        protected UISprite honorSprite;

        protected UILabel label_privilege;

        protected GameObject privilege;

        protected UILabel label_rank;

        protected UILabel label_power;

        protected UILabel label_guildName;


        protected virtual void Awake()
        {
            this.LoadContent();
        }

        /// <summary>
        /// Virtual so a subclass can look up extra children. An override that skips this base call
        /// leaves these fields unassigned for RefreshUI.
        /// </summary>
        protected virtual void LoadContent()
        {
            this.HeroName = MMUIHelper.FindDeepChild(base.gameObject, "HeroName").gameObject;
            this.label_damage = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_damage");
            this.headIcon = MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "headIcon");
            this.headFrame = MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "headFrame");
            this.label_privilege = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_privilege");
            this.privilege = MMUIHelper.FindDeepChild(base.gameObject, "privilege").gameObject;
            this.honorSprite = MMUIHelper.FindDeepChild<UISprite>(base.gameObject, "sprite_honour");
            this.label_rank = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_rank");
            this.label_guildName = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_guildName");
            this.label_power = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_power"); 
        }

        /// <summary>
        /// Every widget is rewritten on each call, so one row object can be reused for a different
        /// player without being cleared first.
        /// </summary>
        public virtual void RefreshUI(WorldAttenderInfo info)
        {
            label_damage.text = "伤害量: " + info.WorldBossDamage.ToString();
            // The HeroName child must carry a HeroNameUI component, which is fetched again on
            // every refresh.
            this.HeroName.GetComponent<HeroNameUI>().RefreshName(info.UserHeroName, info.RebornLevel, info.CardType, (int)info.CurLevel);
            this.headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(info.HeroType);
            this.headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(info.FrameID);
            this.label_privilege.text = "VIP" + info.Privilege.ToString();
            // The badge shows only for a privilege above zero. The label text is still set for
            // zero, for example "VIP0", but stays hidden.
            privilege.SetActive(info.Privilege>0);
            label_power.text = "战力: "+info.FightPower.ToString();
            label_guildName.text = info.guildName;
            // Start from the medal view, which ranks 1 to 3 keep. Only the else branch below
            // switches to the numeric label.
            label_rank.gameObject.SetActive(false);
            honorSprite.gameObject.SetActive(true);
            // Only ranks 1, 2 and 3 get their own medal sprite. Any other value, including 0 or a
            // negative number, falls through to the numeric label; for example, rank 7 shows "7".
            if (info.damageRank == 1)
            {
                honorSprite.spriteName = "5.5_2_1";
            }
            else if (info.damageRank == 2)
            {
                honorSprite.spriteName = "5.5_2_2";
            }
            else if (info.damageRank == 3)
            {
                honorSprite.spriteName = "5.5_2_3";
            }
            else
            {
                label_rank.gameObject.SetActive(true);
                honorSprite.gameObject.SetActive(false);
                label_rank.text = info.damageRank.ToString();
            }
        }
    }
}
