/*
 * Draws a hero card from a FriendInfo: head icon and frame, name with level, class description and
 * power, plus a marker for players who are not in the friend list. Awake caches the widgets.
 * SetThisFriendInfo stores the info, wires a click that opens "TeamPlayerPopup" when the object
 * has a UIButton, and then redraws the card.
 */
using UnityEngine;
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;

public class MyTeamItemUI : MonoBehaviour
{

   
    UISprite headIcon;
    UISprite headFrame;
    UILabel label_NameLevel;
    UILabel label_heroType;
    UILabel label_power;


    FriendInfo thisFriendInfo;

    void Start()
    {

    }

    void Awake()
    {
        LoadContent();
    }



    public void SetThisFriendInfo(FriendInfo friend)
    {
        thisFriendInfo = friend;

        // Only cards that have a UIButton open the teammate picker; the others stay
        // non-interactive.
        if (this.GetComponent<UIButton>() != null)
        {
            UIEventListener.Get(this.gameObject).onClick = (go) => { Singleton<MMUIManager>.Instance.OpenWindow("TeamPlayerPopup"); };
        }

        RefreshUI();
    }


    public void LoadContent()
    {
        headIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "headIcon");
        headFrame = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "headFrame");

        label_NameLevel = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_NameLevel");
        label_heroType = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_heroType");
        label_power = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_power");

    }

    public void RefreshUI()
    {
        // The marker is optional in the prefab; when present, it shows only if FriendsManager's
        // FriendsList does not contain this info.
        Transform spr_rec = MMUIHelper.FindDeepChild(this.gameObject, "spr_rec");
        if (spr_rec != null)
            spr_rec.gameObject.SetActive(!Singleton<FriendsManager>.Instance.FriendsList.Contains(thisFriendInfo));

        headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(thisFriendInfo.HType);
        headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(thisFriendInfo.FrameId);


        label_NameLevel.text =MMUIHelper.BuildString(thisFriendInfo.Name,"  ", "Lv", thisFriendInfo.CurLevel);
        // The class text uses the sum of UpgradeLevel and RebornLevel, so values of 2 and 1 give
        // 3.
        label_heroType.text = MMUIHelper.BuildString(Localization.Get("occupation"),":",HeroUIUtil.GetHeroTypeDes(thisFriendInfo.HType, (thisFriendInfo.UpgradeLevel + thisFriendInfo.RebornLevel)));
        label_power.text = MMUIHelper.BuildString(Localization.Get("heroPower"),":",thisFriendInfo.Power);
    }
    
        void Update()
    {

    }

}
