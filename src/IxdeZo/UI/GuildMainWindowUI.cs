/*
 * Main guild window. It shows the player's current guild summary (badge, members, experience bar,
 * level, leader, rank, power and tech bonuses), marks the task and boss buttons when
 * NewLogicManager reports something new, and routes each button to a guild sub-feature.
 * OnWindowOpen fills the view through InitWindow and then CheckNewTag. Afterwards, a
 * RefreshGuildData message re-runs InitWindow while the window is active, and a NewGuild logic
 * event re-runs CheckNewTag. All guild values come from GuildDataManager's MyCurrentGuildStatus,
 * not from the open arguments. Navigation buttons close this window before opening their target,
 * while donate, gift and boss only ask GuildDataManager to prepare their data.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
namespace IxdeZo.UI
{
public class GuildMainWindowUI : MMUIBaseWindow {

	#region components
	private UISprite guildBadgeIcon;
	private UILabel guildMemberCountLabel;
	private UILabel guildNameLabel;
	private UILabel guildEXPLabel;
	private UISprite guildEXPBar;
	private UILabel guildLevelLabel;
	private UILabel guildLeaderLabel;
	private UILabel guildRankLabel;
	private UILabel guildPowerLabel;
	private UILabel curHPBonusLabel;
	private UILabel curDMGBonusLabel;

	private GameObject btn_Donate;
	private GameObject btn_Task;
	private GameObject btn_Gift;
	private GameObject btn_Boss;
	private GameObject btn_Tech;
	private GameObject btn_Back;
	private GameObject btn_Hall;
	private GameObject btn_Shop;
	/// <summary>
	/// Badge objects found under the task and boss buttons; CheckNewTag turns them on and off.
	/// </summary>
	private GameObject haveNewTask;
	private GameObject haveNewBoss;
	#endregion



	public override void OnInitialize(){
		base.OnInitialize();
		// Subscribing here hooks both the message channel and NewLogicEvent. OnDestroy removes both.
		Register("Data");
		UIEventListener.Get(btn_Donate).onClick = OnDonateButtonClick;
		UIEventListener.Get(btn_Task).onClick = OnTaskButtonClick;
		UIEventListener.Get(btn_Gift).onClick = OnGiftButtonClick;
		UIEventListener.Get(btn_Boss).onClick = OnBossButtonClick;
		UIEventListener.Get(btn_Tech).onClick = OnTechButtonClick;
		UIEventListener.Get(btn_Back).onClick = OnBackButtonClick;
		UIEventListener.Get(btn_Hall).onClick = OnHallButtonClick;
		UIEventListener.Get(btn_Shop).onClick = OnShopButtonClick;
	}
	public override void OnWindowOpen (Hashtable hash, MMUIWindowInfo windowInfoData)
	{
		base.OnWindowOpen (hash, windowInfoData);
		InitWindow();
		MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "帮会主页面");
		CheckNewTag();
	}


    public override void LoadContent()
	{
		guildBadgeIcon = MMUIHelper.FindDeepChild(gameObject, "guildIcon").GetComponent<UISprite>();
		guildMemberCountLabel = MMUIHelper.FindDeepChild(gameObject, "membercount").GetComponent<UILabel>();
		guildNameLabel = MMUIHelper.FindDeepChild(gameObject, "guildName").GetComponent<UILabel>();
		guildEXPLabel = MMUIHelper.FindDeepChild(gameObject, "explabel").GetComponent<UILabel>();
		guildEXPBar = MMUIHelper.FindDeepChild(gameObject, "fillbar").GetComponent<UISprite>();
		guildLevelLabel = MMUIHelper.FindDeepChild(gameObject, "guildLevel").GetComponent<UILabel>();
		guildLeaderLabel = MMUIHelper.FindDeepChild(gameObject, "leaderName").GetComponent<UILabel>();
		guildRankLabel = MMUIHelper.FindDeepChild(gameObject, "guildRank").GetComponent<UILabel>();
		guildPowerLabel = MMUIHelper.FindDeepChild(gameObject, "guildPower").GetComponent<UILabel>();
		curHPBonusLabel = MMUIHelper.FindDeepChild(gameObject, "HPbonuslabel").GetComponent<UILabel>();
		curDMGBonusLabel = MMUIHelper.FindDeepChild(gameObject, "dmgbonuslabel").GetComponent<UILabel>();

		btn_Donate = MMUIHelper.FindDeepChild(gameObject, "btn_donate").gameObject;
		btn_Task = MMUIHelper.FindDeepChild(gameObject, "barButtonTsk").gameObject;
		// Looked up under btn_Task rather than the whole window, because the boss button also has
		// a child named haveNew.
		haveNewTask = MMUIHelper.FindDeepChild(btn_Task,"haveNew").gameObject;
		btn_Gift = MMUIHelper.FindDeepChild(gameObject, "barButtonG").gameObject;
		btn_Boss = MMUIHelper.FindDeepChild(gameObject, "barButtonB").gameObject;
		haveNewBoss = MMUIHelper.FindDeepChild(btn_Boss,"haveNew").gameObject;
		btn_Tech = MMUIHelper.FindDeepChild(gameObject, "barButtonT").gameObject;
		btn_Back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
		btn_Hall = MMUIHelper.FindDeepChild(gameObject, "btn_hall").gameObject;
		btn_Shop = MMUIHelper.FindDeepChild(gameObject, "btn_shop").gameObject;

	}
		
#region 消息
	public void Register(string type){
	Singleton<MessageManager>.Instance.AddListener(EventHandler,type);
	Singleton<NewLogicManager>.Instance.NewLogicEvent += this.HandleNewLogicChange;
	}
	/// <summary>
	/// Unhooks only the NewLogicEvent handler; the Data message listener stays registered until
	/// OnDestroy.
	/// </summary>
	public void Obsolete(){
	Singleton<NewLogicManager>.Instance.NewLogicEvent -= this.HandleNewLogicChange;
	}
	public override void OnDestroy(){
		Singleton<MessageManager>.Instance.RemoveListener(EventHandler,"Data");
		Singleton<NewLogicManager>.Instance.NewLogicEvent -= this.HandleNewLogicChange;
		base.OnDestroy();
	}



public void EventHandler(string key, Hashtable hash){
			// The refresh is skipped while the window is inactive; the view still catches up
			// because OnWindowOpen calls InitWindow.
			if (gameObject.activeSelf) {
			if(key == "RefreshGuildData"){
				InitWindow();
			}
		} 
}
	/// <summary>
	/// Unlike EventHandler, this has no active check, so the badges follow NewGuild changes even
	/// while the window is hidden.
	/// </summary>
	public void HandleNewLogicChange(string key){
	if(key == "NewGuild"){
				CheckNewTag();
		}
	}
#endregion



	#region 公共方法

	/// <summary>
	/// Each badge simply mirrors its NewLogicManager flag, so repeated calls give the same result.
	/// </summary>
	public void CheckNewTag () {
		if (Singleton<NewLogicManager>.Instance.IsNewGuildBossLoot) {
			haveNewBoss.SetActive(true);
		} else {
			haveNewBoss.SetActive(false);
		}
		if (Singleton<NewLogicManager>.Instance.IsGuildTaskAvailable) {
			haveNewTask.SetActive(true);
		} else {
			haveNewTask.SetActive(false);
		}
	}
	#endregion

	#region 事件处理
private void OnBackButtonClick(GameObject btn){
		Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
		Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
	}
	private void OnDonateButtonClick(GameObject btn){
		// Stays on this window and only asks GuildDataManager to prepare donation data; the gift
		// and boss buttons work the same way.
		Singleton<GuildDataManager>.Instance.InitGuildDonateData();
	}
	private void OnTechButtonClick(GameObject btn){
	 	Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
		Singleton<MMUIManager>.Instance.OpenWindow("GuildTechWindow");
	}
	private void OnBossButtonClick(GameObject btn){
		Singleton<GuildDataManager>.Instance.InitGuildBossData();
	}
	private void OnGiftButtonClick(GameObject btn){
		Singleton<GuildDataManager>.Instance.InitGuildGiftData();
	}
	private void OnHallButtonClick(GameObject btn){
	// Requests the member list before switching to the hall window.
	Singleton<GuildDataManager>.Instance.GetGuildMemberList();
	Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
	Singleton<MMUIManager>.Instance.OpenWindow("GuildHallWindow");
	}
	private void OnShopButtonClick(GameObject btn){
		Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
		Singleton<MMUIManager>.Instance.OpenWindow("StoreWindow",MMUIHelper.Hash("Page","Guild","Source","GuildMainWindow"));
	}
	private void OnTaskButtonClick(GameObject btn){
	  Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
		Singleton<MMUIManager>.Instance.OpenWindow("GuildTaskWindow");
	}
	#endregion

	public void InitWindow(){
		// With no guild, this returns before touching any widget, so the labels keep whatever they
		// showed before.
		if(!Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.IsInGuild)
	{
		return;
	}
		GuildStatusInfo data = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus;
		// The badge sprite name is built from the icon ID, so ID 3 gives 5.8_tb_3. Unlike the
		// switch in the row view, any ID produces a name.
		guildBadgeIcon.spriteName = "5.8_tb_"+data.BasicGuildData.GuildIconID.ToString();
		guildMemberCountLabel.text = data.BasicGuildData.CurMemberCount.ToString()+"/"+data.BasicGuildData.CurMaxMember.ToString();
		guildNameLabel.text = data.BasicGuildData.GuildName;
		guildEXPLabel.text = data.CurrentGuildEXP.ToString()+"/"+data.EXPNeeded.ToString();
		
		// When the required EXP is zero, the bar is set empty instead of dividing. Otherwise, for
		// example, 250/1000 fills a quarter of the bar.
		if(data.EXPNeeded == 0){
			guildEXPBar.fillAmount = 0;
		}else{guildEXPBar.fillAmount = (float)data.CurrentGuildEXP/(float)data.EXPNeeded;}
		// At max level, the text and bar are overridden to MAX and full, regardless of the values
		// set above.
		if(data.IsMaxLevel){
				guildEXPLabel.text = "MAX";
				guildEXPBar.fillAmount =1;
		}
		
		guildLevelLabel.text = data.BasicGuildData.GuildLevel.ToString();
		guildLeaderLabel.text = data.GuildLeaderName;
		guildRankLabel.text = data.BasicGuildData.GuildRank.ToString();
		guildPowerLabel.text = data.BasicGuildData.GuildTotalPower.ToString();
		// Bonuses are stored as fractions and shown as percentages, so 0.25 becomes +25%.
		curHPBonusLabel.text = "+"+(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.HPbonusValue*100).ToString()+"%";
		curDMGBonusLabel.text = "+"+(Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.TechInfo.DMGbonusValue*100).ToString()+"%";
	}
}
}
