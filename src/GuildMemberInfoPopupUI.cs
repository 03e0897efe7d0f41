/*
 * Popup that shows one guild member's details and the rank actions on that member: hand over
 * leadership, promote or demote, and kick. LoadContent finds the child widgets, and OnInitialize
 * subscribes to the Data message channel and binds the buttons. EventHandler calls InitPopup on a
 * memberPopup message; InitPopup stores the member and decides which action buttons are visible
 * from the viewer's own guild rank. The click handlers act on that stored member through
 * GuildDataManager, and leadership transfer and kicking first go through a NormalMessagePopup
 * confirmation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using System;
using IxdeZo.Data;
using IxdeZo.UI;

public class GuildMemberInfoPopupUI : MMUIBaseWindow {

	public GameObject GeniusBlockPrefeb;
	#region components
	private GameObject closeBtn;
	private GameObject changeLeaderBtn;
	private GameObject changeAuthorBtn;
	private GameObject kickBtn;
	private GameObject geniusParent;
	private UISprite headIcon;
	private UISprite headLine;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UILabel heroTypeLabel;
	private UILabel powerLabel;
	#endregion
	private List<GameObject> geniusBlockList = new List<GameObject>();

	/// <summary>
	/// Member last passed to InitPopup; each member action handler reads its HeroUUID or rank.
	/// </summary>
	private IxdeZo.Data.GuildMemberInfo thisMember;
	public override void OnInitialize(){
		base.OnInitialize();
		Register("Data");
		geniusBlockList.Clear();
		// These button fields are assigned in LoadContent, so LoadContent must have run before
		// these bindings.
		UIEventListener.Get(closeBtn).onClick = this.OnCloseButtonClick;
		UIEventListener.Get(changeLeaderBtn).onClick = this.OnChangeLeaderButtonClick;
		UIEventListener.Get(changeAuthorBtn).onClick = this.OnChangeAuthorButtonClick;
		UIEventListener.Get(kickBtn).onClick = this.OnKickButtonClick;
	}
	public override void OnWindowOpen (Hashtable hash, MMUIWindowInfo windowInfoData)
	{
		base.OnWindowOpen (hash, windowInfoData);
	}

	public override  void LoadContent()
	{
		headIcon = MMUIHelper.FindDeepChild(gameObject,"headIcon").GetComponent<UISprite>();
		nameLabel = MMUIHelper.FindDeepChild(gameObject,"label_name").GetComponent<UILabel>();
		lvlLabel = MMUIHelper.FindDeepChild(gameObject,"label_level").GetComponent<UILabel>();
		heroTypeLabel = MMUIHelper.FindDeepChild(gameObject,"label_heroType").GetComponent<UILabel>();
		powerLabel = MMUIHelper.FindDeepChild(gameObject,"label_power").GetComponent<UILabel>();
		closeBtn = MMUIHelper.FindDeepChild(gameObject,"btn_close").gameObject;
		changeLeaderBtn = MMUIHelper.FindDeepChild(gameObject,"btn_changeLeader").gameObject;
		changeAuthorBtn = MMUIHelper.FindDeepChild(gameObject,"btn_changeAuthor").gameObject;
		kickBtn  =  MMUIHelper.FindDeepChild(gameObject,"btn_kick").gameObject;
		geniusParent = MMUIHelper.FindDeepChild(gameObject,"talentColumn").gameObject;
		headLine = MMUIHelper.FindDeepChild(gameObject,"headLine").GetComponent<UISprite>();
	}
	  #region 消息
	public void Register(string type){
	Singleton<MessageManager>.Instance.AddListener(EventHandler,type);
	}
	public void Obsolete(){
	}
	public override void OnDestroy(){
		// Removes only the Data-channel listener, which matches the Register call in OnInitialize.
		Singleton<MessageManager>.Instance.RemoveListener(EventHandler,"Data");
		base.OnDestroy();
	}
	
	public void EventHandler(string key, Hashtable hash){
		if(gameObject.activeSelf){
			if(key =="memberPopup"){
			// The as cast yields null for a missing or differently typed newValue entry. The popup
			// ignores the message while its GameObject is inactive.
			InitPopup(hash["newValue"] as IxdeZo.Data.GuildMemberInfo);}
		}
	}
	#endregion


	#region 事件处理
	private void OnCloseButtonClick(GameObject btn){
		Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
	}
	private void OnChangeLeaderButtonClick(GameObject btn){
	// The lambda reads thisMember when the confirmation's yes action runs, not at the moment the
	// button is clicked.
	Action actionFun = () => {
					Singleton<GuildDataManager>.Instance.ChangeLeader(thisMember.HeroUUID);};
		string norml ="确认要将帮会会长移交吗？";
	Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup",MMUIHelper.Hash("content",norml,"action_yes",actionFun));
	}
	private void OnChangeAuthorButtonClick(GameObject btn){
		// The button's label, written by InitPopup, also selects the action. The promote text
		// leads to ImproveMember, and any other text, including the demote text shown for a vice
		// leader, leads to DemoteMember.
		if(btn.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text == "提升"){
			  Singleton<GuildDataManager>.Instance.ImproveMember(thisMember.HeroUUID);
		}else{
			 Singleton<GuildDataManager>.Instance.DemoteMember(thisMember.HeroUUID);
		}
	}
	
	private void OnKickButtonClick(GameObject btn){
	// Rank check before confirming: the leader can never be kicked, and a vice leader can be
	// kicked only by the leader. For example, a vice leader viewing another vice leader sees the
	// kick button from InitPopup but gets the 权限不足 message here.
	if(thisMember.MemberAuthor == GuildAuthor.Leader){
			MessageHelper.ShowShortMessage("权限不足");
			return;}
		if((thisMember.MemberAuthor==GuildAuthor.ViceLeader)&&(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor!=GuildAuthor.Leader)){
			MessageHelper.ShowShortMessage("权限不足");
			return;
		}
		Action actionFun = () => {
					Singleton<GuildDataManager>.Instance.KickMember(thisMember.HeroUUID);};
		string norml ="确认要将该名玩家踢出帮会吗？";
		Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup",MMUIHelper.Hash("content",norml,"action_yes",actionFun));
	}
	#endregion
	public void InitPopup(IxdeZo.Data.GuildMemberInfo data){
		thisMember = data;
		switch(data.HeroType){
			case HeroType.Archer:  headIcon.spriteName = "ding_2_3";break;
			case HeroType.Warrior: headIcon.spriteName = "ding_2_2";break;
			case HeroType.Mage:headIcon.spriteName = "ding_2_4";break;
			case HeroType.Knight: headIcon.spriteName = "ding_2_1";break;
		}
		heroTypeLabel.text = "职业: "+ HeroUIUtil.GetHeroTypeDes(data.HeroType,data.TotalLevel);
		nameLabel.text = data.UserHeroName;
		lvlLabel.text = "Lv"+data.CurLevel.ToString();
		powerLabel.text = "战力："+data.FightPower.ToString();
		headLine.spriteName = HeroUIUtil.GetHeadFrameSpriteName(data.UpgradeLevel);
		// Each action button is hidden first and then re-enabled by rank, so no visibility carries
		// over from a previously shown member.
		changeLeaderBtn.SetActive(false);
		if(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor==GuildAuthor.Leader){
			changeLeaderBtn.SetActive(true);
		}
		kickBtn.SetActive(false);
		// Kick is offered to leaders and vice leaders, except when the target is the leader.
		if((Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor==GuildAuthor.Leader)||(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor==GuildAuthor.ViceLeader))
		{
			kickBtn.SetActive(true);
			if(thisMember.MemberAuthor == GuildAuthor.Leader){
				kickBtn.SetActive(false);
			}
		}
		changeAuthorBtn.SetActive(false);
		// Only the leader may promote or demote, and never on the leader's own entry. A vice
		// leader target gets the demote label, and anyone else gets the promote label.
		if(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.MyAuthor==GuildAuthor.Leader){
			if(thisMember.MemberAuthor != GuildAuthor.Leader){
				if(thisMember.MemberAuthor==GuildAuthor.ViceLeader){
					changeAuthorBtn.SetActive(true);
					changeAuthorBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "降职";
				}else{
				changeAuthorBtn.SetActive(true);
				changeAuthorBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "提升";
				}
			}
			
		}
	}
}
