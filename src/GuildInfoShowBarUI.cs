/*
 * Fills one guild row from a GuildShowData record and sends a join request for that guild when the
 * row's join button is clicked. Awake looks up the row's child widgets by name and binds the
 * button. InitGuildInfoShowBar then writes the labels and icon and stores the record, and the
 * click handler later reads its GuildID. InitGuildInfoShowBar must therefore run before the button
 * is used.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.UI;
using FensaVel.UI;
using IxdeZo.Data;



public class GuildInfoShowBarUI : MonoBehaviour {

	#region 组件
	private UILabel MemberCountLabel;
	private UISprite GuildIcon;
	private UILabel GuildName;
	private UILabel GuildLevel;
	private UILabel GuildRank;
	private UILabel GuildTotalPower;
	private UILabel GuildJoinDemand;
	private GameObject JoinButton;
	#endregion
	/// <summary>
	/// Record shown by this row; it is set at the end of InitGuildInfoShowBar and read by
	/// OnJoinButtonClick.
	/// </summary>
	private IxdeZo.Data.GuildShowData thisGuildshowdata;

	public void Register(string type){
	Singleton<MessageManager>.Instance.AddListener(EventHandler,type);
	}

	public void Obsolete(){
	}

	public void EventHandler(string key, Hashtable hash){
		if(gameObject.activeSelf){
			return;
		}
	}
	private void Awake()
	{
		MemberCountLabel = MMUIHelper.FindDeepChild(gameObject,"membercount").GetComponent<UILabel>();
		GuildIcon = MMUIHelper.FindDeepChild(gameObject,"guildIcon").GetComponent<UISprite>();
		GuildName = MMUIHelper.FindDeepChild(gameObject,"guildName").GetComponent<UILabel>();
		GuildLevel = MMUIHelper.FindDeepChild(gameObject,"guildLevel").GetComponent<UILabel>();
		GuildRank = MMUIHelper.FindDeepChild(gameObject,"guildRank").GetComponent<UILabel>();
		GuildTotalPower = MMUIHelper.FindDeepChild(gameObject,"guildTotalpower").GetComponent<UILabel>();
		GuildJoinDemand = MMUIHelper.FindDeepChild(gameObject,"joinDemand").GetComponent<UILabel>();
		JoinButton = MMUIHelper.FindDeepChild(gameObject,"btn_join").gameObject;
		UIEventListener.Get(JoinButton).onClick= OnJoinButtonClick;

	}
	#region 事件处理
	private void OnJoinButtonClick(GameObject btn){
	Singleton<GuildDataManager>.Instance.AskToJoinGuild(thisGuildshowdata.GuildID);
	}
	#endregion

	public void InitGuildInfoShowBar(IxdeZo.Data.GuildShowData showdata){
		// Shown as current over maximum, so 12 members out of 30 gives 12/30.
		MemberCountLabel.text = showdata.CurMemberCount.ToString()+"/" + showdata.CurMaxMember.ToString();
		// Only icon IDs 1 to 8 map to a sprite; any other ID leaves whatever sprite the row
		// already had.
		switch(showdata.GuildIconID){
			case 1: GuildIcon.spriteName = "5.8_tb_1"; break;
			case 2: GuildIcon.spriteName = "5.8_tb_2"; break;
			case 3: GuildIcon.spriteName = "5.8_tb_3"; break;
			case 4: GuildIcon.spriteName = "5.8_tb_4";break;
			case 5: GuildIcon.spriteName = "5.8_tb_5";break;
			case 6: GuildIcon.spriteName = "5.8_tb_6";break;
			case 7: GuildIcon.spriteName = "5.8_tb_7";break;
			case 8: GuildIcon.spriteName = "5.8_tb_8";break;
		}
		GuildName.text = showdata.GuildName;
		GuildLevel.text = showdata.GuildLevel.ToString();
		GuildRank.text = showdata.GuildRank.ToString();
		GuildTotalPower.text = showdata.GuildTotalPower.ToString();
		// The requirement text depends on the entry term, and a term other than these three leaves
		// the previous text in place. For NeedPower the required power gets a 万 (ten-thousand)
		// suffix, so 50 reads as 战力达到50万.
		if(showdata.EntryTerm == TermsOfEntry.NeedPower){
			GuildJoinDemand.text = "战力达到" + showdata.EntryPowerNeeded.ToString()+"万";
		}else if(showdata.EntryTerm == TermsOfEntry.NoNeed){
			GuildJoinDemand.text = "无";
		}else if(showdata.EntryTerm == TermsOfEntry.ReceiveNone){
			GuildJoinDemand.text = "不接受加入";
		}
		thisGuildshowdata = showdata;
	}
}
