/*
 * Shows the popup that follows an upgrade. It compares the hero's title, level cap and pet slot
 * count before and after, and shows any unlocked skill and the new head frame. OnWindowOpen reads
 * the level from the open arguments, then RefreshUI fills the widgets that LoadContent found, and
 * the sound plays. A separate component fills one skill entry once SetSkillInfo is called.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class UpgradeRewardPopup : MMUIBaseWindow
    {
        UITexture bg;

        UILabel initialOccupation;
        UILabel currentOccupation;

        UILabel initialLimit;
        UILabel currentLimit;

        GameObject label_petSlot;
        UILabel initialSlot;
        UILabel currentSlot;

        GameObject label_unlockSkill;
        GameObject label_headFrame;
        UILabel label_skillName;
        UISprite skillIcon;

        UISprite headFrame;

        /// <summary>
        /// Kept between openings, so an open call without an UpgradeLevel entry reuses the last
        /// value, which is 0 before the first.
        /// </summary>
        int upgradeLevel = 0;
        public AudioSource Sound;

        public UpgradeRewardPopup()
            : base()
        {

        }

        public override void OnInitialize()
        {
            base.OnInitialize();
        }

        public override void LoadContent()
        {
            bg = MMUIHelper.FindDeepChild<UITexture>(gameObject, "bg");

            initialOccupation = MMUIHelper.FindDeepChild<UILabel>(gameObject, "initialOccupation");
            currentOccupation = MMUIHelper.FindDeepChild<UILabel>(gameObject, "currentOccupation");

            initialLimit = MMUIHelper.FindDeepChild<UILabel>(gameObject, "initialLimit");
            currentLimit = MMUIHelper.FindDeepChild<UILabel>(gameObject, "currentLimit");

            label_petSlot = MMUIHelper.FindDeepChild(gameObject, "label_petSlot").gameObject;
            initialSlot = MMUIHelper.FindDeepChild<UILabel>(gameObject, "initialSlot");
            currentSlot = MMUIHelper.FindDeepChild<UILabel>(gameObject, "currentSlot");

            label_skillName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_skillName");
            skillIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "skillIcon");

            headFrame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headFrame");

            label_unlockSkill = MMUIHelper.FindDeepChild(gameObject, "label_unlockSkill").gameObject;
            label_headFrame = MMUIHelper.FindDeepChild(gameObject, "label_headFrame").gameObject;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            if(hash.Contains("UpgradeLevel"))
            {
                // The value is parsed from its string form, so a boxed int or a numeric string
                // both work; anything else makes int.Parse throw.
                upgradeLevel = int.Parse(hash["UpgradeLevel"].ToString());
            }

            RefreshUI();
            this.Sound.Play();
        }

        void RefreshUI()
        {
            // Indexes UpgradeMaxLevelList directly, so upgradeLevel must be at least 1 and below
            // that list's count. Titles use odd levels: for upgradeLevel 2, indexPre is 1, so
            // titles come from levels 1 and 3 and caps from list entries 1 and 2.
            int indexPre = upgradeLevel - 1;

            initialOccupation.text = UpgradeManager.Instance.GetHeroNickName(User.Me.CurHero.HeroType, 2*indexPre-1);
            currentOccupation.text = UpgradeManager.Instance.GetHeroNickName(User.Me.CurHero.HeroType, 2*upgradeLevel - 1);

            initialLimit.text = LocalData.Instance.UpgradeMaxLevelList[indexPre].MaxLevel.ToString();
            currentLimit.text = LocalData.Instance.UpgradeMaxLevelList[upgradeLevel].MaxLevel.ToString();

            // The pet slot gain shows only up to level 2, as level to level+1; level 2 shows 2 to
            // 3.
            if (upgradeLevel > 2)
            {
                label_petSlot.SetActive(false);
            }
            else
            {
                label_petSlot.SetActive(true);
                initialSlot.text = upgradeLevel.ToString();
                currentSlot.text = (upgradeLevel+1).ToString();
            }

            // Picks this hero type's reward entry whose Level is the same odd level used for the
            // current title.
            SkillInfo skillInfo = UpgradeManager.Instance.HeroTypeRewardLabelDic[User.Me.CurHero.HeroType].Find(t => t.Level == (2 * upgradeLevel - 1)).RewardSkill;
             if (skillInfo != null)
             {
                 label_unlockSkill.gameObject.SetActive(true);

                 // With a skill, the background is taller and the head frame row sits below the
                 // skill block; without one, the shorter background and higher position are used.
                 bg.height = 730;

                 this.skillIcon.spriteName = SkillUIUtil.GetSkillIconSprite(skillInfo);

                 label_skillName.text = skillInfo.SkillName;

                 label_headFrame.transform.localPosition = new Vector3(-226,-126, 0);
             }
             else
             {
                 label_unlockSkill.SetActive(false);

                 bg.height = 605;

                 label_headFrame.transform.localPosition = new Vector3(-226, 18, 0);
             }

             headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(upgradeLevel);
        }
    }
}

/// <summary>
/// Awake finds the child widgets. SetSkillInfo stores a skill and draws its icon, rank icon, name
/// and description.
/// </summary>
public class UpgradeRewardSkillReward : MonoBehaviour
{
    UISprite skillIcon;
    UILabel label_sTitle;
    UILabel label_des;
    UISprite SkillRankIcon;
    IxdeZo.Data.SkillInfo thisSkillInfo;

    void Awake()
    {
        LoadContent();
    }

    void LoadContent()
    {
        skillIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(gameObject, "skillIcon");
        SkillRankIcon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(gameObject, "SkillRankIcon");
        label_sTitle = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_sTitle");
        label_des = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");

    }

    /// <summary>
    /// The skill must be non-null, since RefreshUI reads its fields unchecked. Each call replaces
    /// the previous skill.
    /// </summary>
    public void SetSkillInfo(IxdeZo.Data.SkillInfo skill)
    {
        thisSkillInfo = skill;
        RefreshUI();
    }

    void RefreshUI()
    {
        skillIcon.spriteName = SkillUIUtil.GetSkillIconSprite(thisSkillInfo);
        SkillRankIcon.spriteName = SkillUIUtil.GetSkillRankSprite(thisSkillInfo);

        label_sTitle.text = thisSkillInfo.SkillName;
        label_des.text = thisSkillInfo.SkillDesDisplay;
    }
}
