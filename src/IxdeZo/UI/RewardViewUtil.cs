/*
 * Maps a CommonRewardData to the sprite names and text a reward view shows, switching on
 * RewardType in each of three lookups, and Show writes those results onto whichever widgets it is
 * given. Currency-like types get fixed names. Equip, fashion, genius, item, pet and jewel rewards
 * defer to the matching UI util for their object, and fall back to an empty name or the default
 * frame when that object is null.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Fills the icon, frame and labels of a reward view from a CommonRewardData (the sprite names
    /// the reward popups use).
    /// </summary>
    public static class RewardViewUtil
    {
        /// <summary>
        /// For a type with no case, or a typed reward whose object is null, this returns
        /// string.Empty rather than throwing.
        /// </summary>
        public static string GetIconName(CommonRewardData reward)
        {
            switch (reward.RewardType)
            {
                case CommonRewardType.Diamond: return "dj_zs";
                case CommonRewardType.Gold: return "dj_jb";
                case CommonRewardType.Honour: return "dj_ry";
                case CommonRewardType.GuildGold: return "dj_ghb";
                case CommonRewardType.VipValue: return "dj_vip";
                case CommonRewardType.CourageEssence: return "5.10_dj_1";
                case CommonRewardType.Melten: return "dj_rlz";
                case CommonRewardType.Equip: return reward.Equip == null ? string.Empty : EquipUIUtil.GetEquipSpriteName(reward.Equip);
                case CommonRewardType.Fashion: return reward.fashion == null ? string.Empty : EquipUIUtil.GetFashionSpriteName(reward.fashion);
                case CommonRewardType.Genius:
                // Genius and GeniusFrag share one case, so a fragment shows the whole talent's
                // icon; Pet and PetFrag do the same below.
                case CommonRewardType.GeniusFrag: return reward.Genius == null ? string.Empty : GeniusUIUtil.GetGeniusIconSprite(reward.Genius);
                case CommonRewardType.Item: return reward.Item == null ? string.Empty : ItemUIUtil.GetItemSpriteName(reward.Item);
                case CommonRewardType.Pet:
                case CommonRewardType.PetFrag: return reward.pet == null ? string.Empty : PetUIUtil.GetPetIconName(reward.pet);
                case CommonRewardType.Jewel: return reward.jewel == null ? string.Empty : JewelUIUtil.GetJewelSpriteName(reward.jewel);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Only object-backed types ask a util. VipValue and CourageEssence get kuang_5, and every
        /// other type, including Fashion and the currencies, falls to kuang_3, which is also the
        /// fallback when the object is null.
        /// </summary>
        public static string GetFrameName(CommonRewardData reward)
        {
            switch (reward.RewardType)
            {
                case CommonRewardType.Equip: return reward.Equip == null ? "kuang_3" : EquipUIUtil.GetEquipFrameSpriteName(reward.Equip);
                case CommonRewardType.Genius:
                case CommonRewardType.GeniusFrag: return reward.Genius == null ? "kuang_3" : GeniusUIUtil.GetGeniusFrameSprite(reward.Genius);
                case CommonRewardType.Item: return reward.Item == null ? "kuang_3" : ItemUIUtil.GetItemFrameSpriteName(reward.Item);
                case CommonRewardType.Pet:
                case CommonRewardType.PetFrag: return reward.pet == null ? "kuang_3" : PetUIUtil.GetPetFrameName(reward.pet);
                case CommonRewardType.Jewel: return reward.jewel == null ? "kuang_3" : JewelUIUtil.GetJewelFrameName(reward.jewel);
                case CommonRewardType.VipValue:
                case CommonRewardType.CourageEssence: return "kuang_5";
                default: return "kuang_3";
            }
        }

        /// <summary>
        /// Fragment names are the whole talent's or pet's name with a suffix appended, so a
        /// fragment reward is read from the same Genius or pet field as the whole one.
        /// </summary>
        public static string GetName(CommonRewardData reward)
        {
            switch (reward.RewardType)
            {
                case CommonRewardType.Diamond: return "元宝";
                case CommonRewardType.Gold: return "银币";
                case CommonRewardType.Honour: return "荣誉值";
                case CommonRewardType.GuildGold: return "帮贡";
                case CommonRewardType.VipValue: return "VIP值";
                case CommonRewardType.CourageEssence: return "魔魂徽章";
                case CommonRewardType.Melten: return "锻造点";
                case CommonRewardType.Equip: return reward.Equip == null ? string.Empty : reward.Equip.Name;
                case CommonRewardType.Fashion: return reward.fashion == null ? string.Empty : reward.fashion.FaName;
                case CommonRewardType.Genius: return reward.Genius == null ? string.Empty : reward.Genius.Name;
                case CommonRewardType.GeniusFrag: return reward.Genius == null ? string.Empty : reward.Genius.Name + "碎片";
                case CommonRewardType.Item: return reward.Item == null ? string.Empty : reward.Item.Name;
                case CommonRewardType.Pet: return reward.pet == null ? string.Empty : reward.pet.PetName;
                case CommonRewardType.PetFrag: return reward.pet == null ? string.Empty : reward.pet.PetName + "碎片";
                case CommonRewardType.Jewel: return reward.jewel == null ? string.Empty : reward.jewel.Name;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Shows the reward on the given widgets (any of them may be null) and makes the view show
        /// the reward's tips when tapped.
        /// </summary>
        public static void Show(GameObject view, CommonRewardData reward, UISprite icon, UISprite frame, UILabel labelNum, UILabel labelName)
        {
            // A null reward leaves every widget, and any earlier tap handler on the view,
            // untouched.
            if (reward == null)
            {
                return;
            }
            if (icon != null)
            {
                icon.spriteName = GetIconName(reward);
            }
            if (frame != null)
            {
                frame.spriteName = GetFrameName(reward);
            }
            if (labelNum != null)
            {
                // Unlike RewardGeniusItemUI, the amount is printed with Value.ToString() and no
                // int cast.
                labelNum.text = "x" + reward.Value.ToString();
            }
            if (labelName != null)
            {
                labelName.text = GetName(reward);
            }
            // The tap event is added only when the view carries a UIWidget; a view without one
            // still shows the reward but gets no tips.
            if (view != null && view.GetComponent<UIWidget>() != null)
            {
                RewardHelper.AddButtonEvent(view, reward);
            }
        }
    }
}
