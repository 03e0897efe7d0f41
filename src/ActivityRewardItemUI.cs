/*
 * Displays one reward entry. On Awake it finds its name label, detail label and frame sprite among
 * its children, and it uses the UISprite on its own GameObject as the icon. SetReward stores a
 * CommonRewardData and calls RefreshUI. RefreshUI picks the icon, frame and text by RewardType,
 * using the reward's attached equip, genius, item, fashion, pet or jewel data where the type needs
 * it. Every write to the detail label is guarded, because that label may be missing. Whatever a
 * case writes into the name label, the last step of RefreshUI replaces it with "x" and the amount.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

public class ActivityRewardItemUI : MonoBehaviour
{
    private UILabel label_name;
    private UILabel label_detail;
    private UISprite frame;
    /// <summary>
    /// The icon is the UISprite on this GameObject itself, not a child.
    /// </summary>
    private UISprite IconPic;


    /// <summary>
    /// This holds the reward last passed to SetReward. RefreshUI reads it without a null check, so
    /// it must be set before RefreshUI is called directly.
    /// </summary>
    private CommonRewardData thisReward;
    // Use this for initialization
    void LoadContent()
    {
        // Children are found by name anywhere under this object. RefreshUI checks label_detail for
        // null before each write but uses label_name, frame and IconPic unchecked, so only the
        // detail label may be missing.
        label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
        frame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "frame");
        label_detail = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_detail");
        IconPic = GetComponent<UISprite>();
    }

    /// <summary>
    /// SetReward and RefreshUI depend on these lookups, so neither may run before Awake.
    /// </summary>
    void Awake()
    {
        LoadContent();
    }

    public void SetReward(CommonRewardData reward)
    {
        thisReward = reward;
        // The reward is stored first, then drawn. A later SetReward with another type only
        // overwrites the widgets its own case touches. Widgets that case leaves alone, such as the
        // frame for Melten or the fragTips object, keep the previous reward's look.
        RefreshUI();

    }

    public void RefreshUI()
    {

        // Fixed currencies use fixed sprite names. Equip, genius, item, fashion, pet and jewel
        // rewards get their names from the reward's own data or from the matching UI utility
        // class.
        switch (thisReward.RewardType)
        {
            case CommonRewardType.Diamond:
                IconPic.spriteName = "dj_zs";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_3";
                if (label_detail != null)
                {
                    label_detail.text = "元宝";
                }
                break;
            case CommonRewardType.Gold:

                IconPic.spriteName = "dj_jb";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_3";
                if (label_detail != null)
                {
                    label_detail.text = "银币";
                }
                break;
            case CommonRewardType.Honour:
                IconPic.spriteName = "dj_ry";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_3";
                if (label_detail != null)
                {
                    label_detail.text = "荣誉值";
                }
                break;
            // GuildGold writes no detail text, so the detail label keeps whatever it showed
            // before.
            case CommonRewardType.GuildGold:
                IconPic.spriteName = "dj_ghb";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_3";
                break;
            case CommonRewardType.VipValue:
                IconPic.spriteName = "dj_vip";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_5";
                if (label_detail != null)
                {
                    label_detail.text = "VIP值";
                }
                break;
            case CommonRewardType.CourageEssence:
                IconPic.spriteName = "5.10_dj_1";
                label_name.text = "x" + thisReward.Value.ToString();
                frame.spriteName = "kuang_5";
                if (label_detail != null)
                {
                    label_detail.text = "魔魂徽章";
                }
                break;
            case CommonRewardType.Equip:
                // The equip ID becomes the sprite name. The frame name is built from the numeric
                // EquipColor, so a color whose int value is 4 gives "kuang_4". The name label is
                // set only by the final line.
                IconPic.spriteName = thisReward.Equip.ID.ToString();
                frame.spriteName = "kuang_" + ((int)thisReward.Equip.EquipColor).ToString();
                if (label_detail != null)
                {
                    label_detail.text = thisReward.Equip.Name;
                }
                break;
            case CommonRewardType.Genius:
                IconPic.spriteName = GeniusUIUtil.GetGeniusIconSprite(thisReward.Genius);
                label_name.text = thisReward.Genius.Name + "x" + thisReward.Value.ToString();
                frame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisReward.Genius);
                // Only the genius and pet cases switch fragTips: it is hidden for a whole genius
                // or pet and shown for fragments. Every other type leaves it as it was.
                MMUIHelper.FindDeepChild(gameObject, "fragTips").gameObject.SetActive(false);
                if (label_detail != null)
                {
                    label_detail.text = thisReward.Genius.Name;
                }
                break;
            case CommonRewardType.GeniusFrag:
                IconPic.spriteName = GeniusUIUtil.GetGeniusIconSprite(thisReward.Genius);
                label_name.text = thisReward.Genius.Name + "x" + thisReward.Value.ToString();
                frame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisReward.Genius);
                MMUIHelper.FindDeepChild(gameObject, "fragTips").gameObject.SetActive(true);
                if (label_detail != null)
                {
                    label_detail.text = thisReward.Genius.Name;
                }
                break;
            case CommonRewardType.Item:
                IconPic.spriteName = ItemUIUtil.GetItemSpriteName(thisReward.Item);
                frame.spriteName = ItemUIUtil.GetItemFrameSpriteName(thisReward.Item);
                label_name.text = thisReward.Item.Name + "x" + thisReward.Value.ToString();
                if (label_detail != null)
                {
                    label_detail.text = thisReward.Item.Name;
                }
                break;
            case CommonRewardType.Fashion:
                IconPic.spriteName = EquipUIUtil.GetFashionSpriteName(thisReward.fashion);
                frame.spriteName = EquipUIUtil.GetFashionFrameName(thisReward.fashion);
                label_name.text = thisReward.fashion.FaName + "x" + thisReward.Value.ToString();
                if (label_detail != null)
                {
                    label_detail.text = thisReward.fashion.FaName;
                }
                break;
            case CommonRewardType.FashionReward:
                // The fashion is looked up by reward id, so the name, sprites and detail label come
                // from that lookup.
                FashionInfo fashion = FashionManager.Instance.GetFashionByRewardId(thisReward.FashionReward.RewardId);
                IconPic.spriteName = EquipUIUtil.GetFashionSpriteName(fashion);
                frame.spriteName = EquipUIUtil.GetFashionFrameName(fashion);
                label_name.text = fashion.FaName + "x" + thisReward.Value.ToString();
                if (label_detail != null)
                {
                    label_detail.text = fashion.FaName;
                }
                break;
            // Melten sets no frame sprite, so the frame keeps its prior sprite name.
            case CommonRewardType.Melten:
                IconPic.spriteName = "dj_rlz";
                label_name.text =  "x" + thisReward.Value.ToString();
                if (label_detail != null)
                {
                    label_detail.text = "锻造点";
                }
                break;
            case CommonRewardType.PetFrag:
                IconPic.spriteName = PetUIUtil.GetPetIconName(thisReward.pet);
                label_name.text = thisReward.pet.PetName + "x" + thisReward.Value.ToString();
                frame.spriteName = PetUIUtil.GetPetFrameName(thisReward.pet);
                MMUIHelper.FindDeepChild(gameObject, "fragTips").gameObject.SetActive(true);
                if (label_detail != null)
                {
                    label_detail.text = thisReward.pet.PetName;
                }
                break;
            case CommonRewardType.Pet:
                IconPic.spriteName = PetUIUtil.GetPetIconName(thisReward.pet);
                label_name.text = thisReward.pet.PetName + "x" + thisReward.Value.ToString();
                frame.spriteName = PetUIUtil.GetPetFrameName(thisReward.pet);
                MMUIHelper.FindDeepChild(gameObject, "fragTips").gameObject.SetActive(false);
                if (label_detail != null)
                {
                    label_detail.text = thisReward.pet.PetName;
                }
                break;
            case CommonRewardType.Jewel:
                IconPic.spriteName = JewelUIUtil.GetJewelSpriteName(thisReward.jewel);
                label_name.text = thisReward.jewel.Name + "x" + thisReward.Value.ToString();
                frame.spriteName = JewelUIUtil.GetJewelFrameName(thisReward.jewel);
                if (label_detail != null)
                {
                    label_detail.text = thisReward.jewel.Name;
                }
                break;
            // Unlisted types change nothing in the switch; only the name label below is updated.
            default:
                break;
        }
    
        // This runs for every type and replaces the name text set in the cases. For example, an
        // item named Sword with Value 3 ends up showing "x3", not "Swordx3".
        label_name.text = "x" + thisReward.Value.ToString();
    }
}
