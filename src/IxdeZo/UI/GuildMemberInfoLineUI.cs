/*
 * One row in the guild member list. InitMemberLine writes a GuildMemberInfo into the row's labels
 * and sprites and keeps it for the three click handlers. Clicking the row itself asks
 * FriendsManager for the member's simple info, and the friend button sends a friend request. The
 * info button opens GuildMemberInfoPopup and passes it the member through a memberPopup message on
 * the Data channel. Awake resolves the child widgets before binding clicks, and InitMemberLine
 * must run before any click because the handlers read thisData.
 */
using UnityEngine;
using IxdeZo.UI;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
public class GuildMemberInfoLineUI : MonoBehaviour {

	#region 组件
	/// <summary>
	/// Within this class, name means this label; it hides the name inherited from Unity's Object.
	/// </summary>
	private UILabel name;
	private UILabel lvl;
	private UILabel author;
	private UILabel heroType;
	private UILabel heroPower;
	private UILabel lastIn;
	private UILabel bossDamage;
	
	private GameObject btn_makeFriend;
	private GameObject btn_info;
	private GameObject vipK;

	private UISprite heroIcon;
	private UISprite heroLine;

	private UILabel vipLabel;
	#endregion
	/// <summary>
	/// Member shown by this row; it is set at the end of InitMemberLine and read by every click
	/// handler.
	/// </summary>
	public IxdeZo.Data.GuildMemberInfo thisData;
	private void Awake()
	{
		LoadContent();
		UIEventListener.Get(btn_makeFriend).onClick = this.OnFriendButtonClick;
		UIEventListener.Get(btn_info).onClick = this.OnInfoButtonClick;
		UIEventListener.Get(gameObject).onClick = this.OnDetailInfoClick;
	}

	private void LoadContent(){
		name = MMUIHelper.FindDeepChild(gameObject,"label_name").GetComponent<UILabel>();
		lvl = MMUIHelper.FindDeepChild(gameObject,"label_level").GetComponent<UILabel>();
		author = MMUIHelper.FindDeepChild(gameObject,"label_author").GetComponent<UILabel>();
		heroType = MMUIHelper.FindDeepChild(gameObject,"label_heroType").GetComponent<UILabel>();
		heroPower = MMUIHelper.FindDeepChild(gameObject,"label_power").GetComponent<UILabel>();
		lastIn = MMUIHelper.FindDeepChild(gameObject,"label_lastIn").GetComponent<UILabel>();
		bossDamage = MMUIHelper.FindDeepChild(gameObject,"totalDMGlabel").GetComponent<UILabel>();

		btn_makeFriend = MMUIHelper.FindDeepChild(gameObject,"btn_friend").gameObject;
		btn_info = MMUIHelper.FindDeepChild(gameObject,"btn_info").gameObject;
		vipK = MMUIHelper.FindDeepChild(gameObject, "vip").gameObject;

		heroIcon = MMUIHelper.FindDeepChild(gameObject,"headIcon").GetComponent<UISprite>();
		heroLine = MMUIHelper.FindDeepChild(gameObject,"headLine").GetComponent<UISprite>();

		vipLabel = MMUIHelper.FindDeepChild(gameObject,"viplabel").GetComponent<UILabel>();
	}

	public void InitMemberLine(GuildMemberInfo data){
		name.text = data.UserHeroName;
		lvl.text = "Lv"+data.CurLevel.ToString();
		switch(data.MemberAuthor){
			case  GuildAuthor.Leader: 
				// NGUI colour markup: [RRGGBBAA] starts a colour and [-] ends it. A rank outside
				// these three leaves the previous text.
				author.text = "[F7C82DFF]会长[-]";
				break;
			case GuildAuthor.ViceLeader:  
				author.text = "[FF54FAFF]副会长[-]";
				break;
			case GuildAuthor.Member: 
				author.text = "[18EA06FF]成员[-]";
				break;
		}
		heroType.text = "职业: "+ HeroUIUtil.GetHeroTypeDes(data.HeroType,data.TotalLevel);
		heroPower.text = "战力: "+data.FightPower;
		lastIn.text = "上次在线： "+TimeViewHelper.GetTimeString(data.OffLineTime);
		bossDamage.text = "本周首领伤害:"+data.GuildBossDamage.ToString();
		switch(data.HeroType){
			case HeroType.Archer:  heroIcon.spriteName = "ding_2_3";break;
			case HeroType.Warrior: heroIcon.spriteName = "ding_2_2";break;
			case HeroType.Mage:heroIcon.spriteName = "ding_2_4";break;
			case HeroType.Knight: heroIcon.spriteName = "ding_2_1";break;
		}
		vipK.SetActive(false);
		// The VIP badge appears only for a positive privilege level, so 3 shows VIP3; zero or less
		// keeps it hidden.
		if(data.Privilege>0){
			vipK.SetActive(true);
			vipLabel.text = "VIP"+data.Privilege.ToString();
		}
		 btn_makeFriend.SetActive(true);
		// The player's own row gets no friend button.
		if(data.HeroUUID == User.Me.CurHero.HeroUUID){
			btn_makeFriend.SetActive(false);
			}
		btn_info.SetActive(true);
		// Plain members get no info button; the popup it opens only offers actions to leaders and
		// vice leaders.
		if(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor==GuildAuthor.Member){
			btn_info.SetActive(false);
		}
		heroLine.spriteName =HeroUIUtil.GetHeadFrameSpriteName(data.UpgradeLevel);
		thisData = data;

	}
	#region 事件处理
	private void OnFriendButtonClick(GameObject btn){
		FriendInfo finfo = new FriendInfo();
		finfo.UUID = thisData.HeroUUID;
		Singleton<FriendsManager>.Instance.SendFriendRequest(finfo);
	}
	private void OnDetailInfoClick(GameObject btn){
		FriendInfo finfo = new FriendInfo();
		finfo.UUID = thisData.HeroUUID;
		Singleton<FriendsManager>.Instance.ShowSimpleInfo(finfo);
	}
	private void OnInfoButtonClick(GameObject btn){
		Singleton<MMUIManager>.Instance.OpenWindow("GuildMemberInfoPopup");
		// The window is opened before the event is cast, because the popup ignores memberPopup
		// messages while its GameObject is inactive.
		Singleton<MessageManager>.Instance.CastEvent("Data",1,thisData,"memberPopup");
	}
	#endregion
}
}
