/*
 * Keeps the client-side state of the hero's guild and swaps it with the game server: public
 * methods send requests keyed by the hero's UUID, and OnServerMessage routes each reply by event
 * name to a Deal* parser. The parsers rebuild parts of MyCurrentGuildStatus, then cast Data events
 * so open windows can redraw. The guild-gold balance is saved locally and to the server on every
 * assignment. Guild boss state is also kept here: prize-claim flags, the selected boss, and damage
 * summed from combat logs during a fight. That damage is uploaded and turned into attendance
 * rewards when the fight ends.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Stage;
using IxdeZo.Utils;
using LitJson;
using FensaVel.UI;
using XLua;

namespace IxdeZo.Data
{
	/// <summary>
	/// One shared instance holds all guild state. Every handler below reads and replaces
	/// MyCurrentGuildStatus in place, so the order in which replies arrive decides what the windows
	/// see.
	/// </summary>
	[LuaCallCSharp(GenFlag.No)]
	[Hotfix(HotfixFlag.Stateless)]
	public class GuildDataManager : Singleton<GuildDataManager>
	{
		/// <summary>
		/// Backing store for MyGuildGoldNumber. Write through the property instead, so the change
		/// event fires and the value is saved.
		/// </summary>
		private int myGuildGoldNumber;
		/// <summary>
		/// Replaced wholesale by DealGuildMainData and ResetModule. Code that caches this reference
		/// keeps a stale object after either of those runs.
		/// </summary>
		public GuildStatusInfo MyCurrentGuildStatus = new GuildStatusInfo();
		/// <summary>
		/// Guild list for the join or search screen, filled by DealSearchGuildResult and emptied by
		/// the searchGuild error-code-1 branch.
		/// </summary>
		public List<GuildShowData> CurShowDataList = new List<GuildShowData>();
		/// <summary>
		/// The cost and reward setting of the donation in flight. The guildDonate success branch
		/// reads it, so it must be set before the reply arrives. It is nulled after success or
		/// error code 1.
		/// </summary>
		public GuildCommonSettingObscured donatingInfo;
		public int SendingGeniusFragID;
		/// <summary>
		/// The tech whose learn request is pending. The learnGuildTech success branch reads its
		/// level, type and cost, so it must be set before the reply.
		/// </summary>
		public GuildTechItemData LearningTech;
		public bool IsGuildBossRankPrizeReceived;
		/// <summary>
		/// Built from LocalData by PrepareLocalData, one GuildBossInfo per configured boss.
		/// </summary>
		public List<GuildBossInfo> AllGuildBossInfoList = new List<GuildBossInfo>();
		/// <summary>
		/// One claim flag per total-damage reward tier, in tier order. The index maps to PriceId =
		/// index + 1 when saved.
		/// </summary>
		public List<bool> BossTotalDamagePrizeRecordList = new List<bool>();
		/// <summary>
		/// One claim flag per configured boss, in boss order, saved the same way as the damage
		/// tiers.
		/// </summary>
		public List<bool> BossKillPrizeRecordList = new List<bool>();
		/// <summary>
		/// Damage summed by CountFightDamage during a guild boss fight. EndGuildBossFight reads it
		/// and then sets it back to 0.
		/// </summary>
		public ObscuredInt FightDamageCount;
		/// <summary>
		/// The boss the hero fights. EndGuildBossFight and GetAttendReward read its LevelID, so it
		/// must be set before a fight ends.
		/// </summary>
		private GuildBossInfo curSelectGuildBoss;

		public ObscuredInt MyGuildGoldNumber
		{
			get
			{
				return myGuildGoldNumber;
			}
			set
			{
				// The old value is captured first so listeners of the GuildGold event get both the
				// before and after amounts.
				int num = myGuildGoldNumber;
				myGuildGoldNumber = value;
				Singleton<MessageManager>.Instance.CastEvent("Data", "GuildGold", MMUIHelper.Hash(new object[]
				{
					"oldValue", num,
					"newValue", value
				}));
				// Every assignment persists, including the ones made while loading.
				// LoadGuildCommonData therefore writes the loaded value straight back out.
				SaveGuildCommonData();
			}
		}

		public GuildBossInfo CurSelectGuildBoss
		{
			get
			{
				return curSelectGuildBoss;
			}
			set
			{
				curSelectGuildBoss = value;
			}
		}

		/// <summary>
		/// Clears the guild status but carries TechInfo over. The tech item lists and their
		/// purchased flags survive leaving, joining or a full reload, so DealInitGuildData does not
		/// rebuild them.
		/// </summary>
		public void ResetModule()
		{
			var techInfo = MyCurrentGuildStatus.TechInfo;
			MyCurrentGuildStatus = new GuildStatusInfo();
			MyCurrentGuildStatus.TechInfo = techInfo;
			MyCurrentGuildStatus.IsInGuild = false;
		}

		/// <summary>
		/// Runs on AccountManager's server-data event and reads the guildSimpleData block. It sets
		/// the tech levels, membership, badge, name, level and donation counters. It builds the HP
		/// and damage tech lists only if either one is empty, then sends the tech bonus to the
		/// server and prepares the boss list.
		/// </summary>
		private void DealInitGuildData(JsonData data)
		{
			var jsonData = data["guildSimpleData"];
			bool isInGuild = bool.Parse(jsonData["isInGuild"].ToString());
			int guildBadge = int.Parse(jsonData["iconID"].ToString());
			string guildName = jsonData["guildName"].ToString();
			int myHpTechLvl = int.Parse(jsonData["HPLevel"].ToString());
			int myDmgTechLvl = int.Parse(jsonData["DMGLevel"].ToString());
			int guildLvl = int.Parse(jsonData["GuildLevel"].ToString());
			int remainDonateChance = int.Parse(jsonData["remainDonateChance"].ToString());
			int myDonateLvlToday = int.Parse(jsonData["myDonateLevelToday"].ToString());
			// When the server asks for it, every boss prize flag is reset and saved before the
			// rest of the status is filled in.
			bool needRefresh = bool.Parse(data["needRefreshGuildBossReward"].ToString());
			if (needRefresh)
			{
				RefreshGuildBossReward();
			}
			MyCurrentGuildStatus.TechInfo.myHPTechLevel = myHpTechLvl;
			MyCurrentGuildStatus.TechInfo.myDMGTechLevel = myDmgTechLvl;
			MyCurrentGuildStatus.IsInGuild = isInGuild;
			MyCurrentGuildStatus.BasicGuildData.GuildIconID = guildBadge;
			MyCurrentGuildStatus.BasicGuildData.GuildName = guildName;
			MyCurrentGuildStatus.BasicGuildData.GuildLevel = guildLvl;
			MyCurrentGuildStatus.DonateInfo.RemainChance = remainDonateChance;
			MyCurrentGuildStatus.DonateInfo.MyDonateLevelToday = myDonateLvlToday;
			// Both lists are cleared and rebuilt together, even if only one was empty, so they
			// always have one entry per GuildTechSettingList row at matching indexes.
			if (MyCurrentGuildStatus.TechInfo.HPTechDataList.Count == 0 || MyCurrentGuildStatus.TechInfo.DMGTechDataList.Count == 0)
			{
				MyCurrentGuildStatus.TechInfo.HPTechDataList.Clear();
				MyCurrentGuildStatus.TechInfo.DMGTechDataList.Clear();
				for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildTechSettingList.Count; i++)
				{
					// An entry counts as already owned only if its index is below both the hero's
					// tech level and the guild level. For example, with HPLevel 3 and GuildLevel
					// 2, only HP entries 0 and 1 are owned.
					var bonus = (i < myHpTechLvl && i < MyCurrentGuildStatus.BasicGuildData.GuildLevel) ? true : false;
					var hpTechItemData = new GuildTechItemData(MonoSingleton<LocalData>.Instance.GuildTechSettingList[i], bonus, GuildTechBonusType.HP);
					var dmgBonus = (i < myDmgTechLvl && i < MyCurrentGuildStatus.BasicGuildData.GuildLevel) ? true : false;
					var dmgTechItemData = new GuildTechItemData(MonoSingleton<LocalData>.Instance.GuildTechSettingList[i], dmgBonus, GuildTechBonusType.Damage);
					MyCurrentGuildStatus.TechInfo.HPTechDataList.Add(hpTechItemData);
					MyCurrentGuildStatus.TechInfo.DMGTechDataList.Add(dmgTechItemData);
				}
			}
			// Sent only after the lists are rebuilt, so the bonus values uploaded reflect the
			// owned flags.
			SaveMyTechBonus();
			PrepareLocalData();
		}

		/// <summary>
		/// Parses a guildData object into a fresh GuildStatusInfo. The constructor takes the header
		/// and the guildShowData block. TechInfo, today's donation counters and BossInfo are copied
		/// from the old status, because this payload does not carry them and other handlers own
		/// them.
		/// </summary>
		private void DealGuildMainData(JsonData data)
		{
			bool isInGuild = bool.Parse(data["isInGuild"].ToString());
			int curExp = int.Parse(data["curExp"].ToString());
			int needExp = int.Parse(data["needExp"].ToString());
			string leaderName = data["leaderName"].ToString();
			string guildDes = data["guildDes"].ToString();
			var guildAuthor = (GuildAuthor)Enum.Parse(typeof(GuildAuthor), data["guildAuthor"].ToString());
			var jsonData1 = data["guildShowData"];
			string guildName = jsonData1["guildName"].ToString();
			int guildIconID = int.Parse(jsonData1["guildIconID"].ToString());
			int guildLevel = int.Parse(jsonData1["guildLevel"].ToString());
			int guildRank = int.Parse(jsonData1["guildRank"].ToString());
			int guildTotalPower = int.Parse(jsonData1["guildTotalPower"].ToString());
			int entryPower = int.Parse(jsonData1["entryPower"].ToString());
			int curMember = int.Parse(jsonData1["curMember"].ToString());
			var entryTerm = (TermsOfEntry)Enum.Parse(typeof(TermsOfEntry), jsonData1["entryTerm"].ToString());
			int curMaxMember = int.Parse(jsonData1["curMaxMember"].ToString());
			int guildID = int.Parse(jsonData1["guildID"].ToString());
			// Same field order as the search list entries built in DealSearchGuildResult.
			var basicGuildData = new GuildShowData(guildName, guildIconID, guildLevel, guildRank, guildTotalPower, entryPower, curMember, curMaxMember, entryTerm, guildID);
			var techInfo = MyCurrentGuildStatus.TechInfo;
			int myDonateLvlToday = MyCurrentGuildStatus.DonateInfo.MyDonateLevelToday;
			int remainChance = MyCurrentGuildStatus.DonateInfo.RemainChance;
			var bossInfo = MyCurrentGuildStatus.BossInfo;
			var newGuildStatus = new GuildStatusInfo(basicGuildData, curExp, needExp, leaderName, guildAuthor, guildDes, techInfo);
			MyCurrentGuildStatus = newGuildStatus;
			MyCurrentGuildStatus.DonateInfo.MyDonateLevelToday = myDonateLvlToday;
			MyCurrentGuildStatus.DonateInfo.RemainChance = remainChance;
			MyCurrentGuildStatus.BossInfo = bossInfo;
			// The member list is emptied here and refilled only by DealGuildMemberListData. The
			// main-data requests ask for the data without the member list.
			MyCurrentGuildStatus.GuildMemberList.Clear();
			MyCurrentGuildStatus.GuildLogList.Clear();
			// Each log entry's action string must name a GuildCommonAction value, or Enum.Parse
			// throws and the rest of the update is skipped.
			var jsonData = data["guildLogList"];
			for (var i = 0; i < jsonData.Count; i++)
			{
				var guildLogData = jsonData[i];
				var commonLogData = new GuildCommonLogData();
				commonLogData.Name = guildLogData["name"].ToString();
				commonLogData.Action = (GuildCommonAction)Enum.Parse(typeof(GuildCommonAction), guildLogData["action"].ToString());
				MyCurrentGuildStatus.GuildLogList.Add(commonLogData);
			}
			// Re-sent because the status object was just replaced; the carried-over TechInfo still
			// supplies the values.
			SaveMyTechBonus();
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildData");
		}

		/// <summary>
		/// Rebuilds the member list from a JSON array, one GuildMemberInfo per element. An empty
		/// array leaves the list empty. It signals the boss rank popup rather than a general data
		/// refresh.
		/// </summary>
		private void DealGuildMemberListData(JsonData memberdata)
		{
			MyCurrentGuildStatus.GuildMemberList.Clear();
			for (var i = 0; i < memberdata.Count; i++)
			{
				var member = memberdata[i];
				var guildMemberInfo = new GuildMemberInfo(member);
				MyCurrentGuildStatus.GuildMemberList.Add(guildMemberInfo);
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "refreshGuildBossRankPopup");
		}

		/// <summary>
		/// Replaces the donation log and today's counters. The log is cleared first, so a reply
		/// with no entries leaves it empty.
		/// </summary>
		private void DealGuildDonateData(JsonData data)
		{
			MyCurrentGuildStatus.DonateInfo.DonateLogDataList.Clear();
			int remainDonateChance = int.Parse(data["remainDonateChance"].ToString());
			int myDonateLevelToday = int.Parse(data["myDonateLevelToday"].ToString());
			var jsonData = data["guildDonateLogList"];
			for (var i = 0; i < jsonData.Count; i++)
			{
				var donateLog = jsonData[i];
				var guildDonateLogData = new GuildDonateLogData();
				guildDonateLogData.Name = donateLog["name"].ToString();
				guildDonateLogData.DonateLevel = int.Parse(donateLog["level"].ToString());
				MyCurrentGuildStatus.DonateInfo.DonateLogDataList.Add(guildDonateLogData);
			}
			MyCurrentGuildStatus.DonateInfo.MyDonateLevelToday = myDonateLevelToday;
			MyCurrentGuildStatus.DonateInfo.RemainChance = remainDonateChance;
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildDonateData");
		}

		/// <summary>
		/// Parses nothing from the payload. It only casts the task refresh event, so task windows
		/// read their data from elsewhere.
		/// </summary>
		private void DealGuildTaskData(JsonData data)
		{
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildTaskData");
		}

		/// <summary>
		/// Reads the guildBossData block: guild and personal damage, remaining challenges,
		/// encourage count, and whether fighting is open. It then rebuilds the per-boss HP list in
		/// payload order.
		/// </summary>
		private void DealGuildBossData(JsonData data)
		{
			var jsonData = data["guildBossData"];
			MyCurrentGuildStatus.BossInfo.MyGuildTotalDamage = double.Parse(jsonData["myGuildTotalDMG"].ToString());
			MyCurrentGuildStatus.BossInfo.ChallengeChanceRemain = int.Parse(jsonData["chanceRemain"].ToString());
			MyCurrentGuildStatus.BossInfo.TotalDamage = double.Parse(jsonData["myTotalDMG"].ToString());
			MyCurrentGuildStatus.BossInfo.EncourageCount = int.Parse(jsonData["encourageCount"].ToString());
			MyCurrentGuildStatus.BossInfo.IsGuildBossFightAvailable = bool.Parse(jsonData["fightAvailable"].ToString());
			var jsonData1 = jsonData["guildBossSimpleDataList"];
			MyCurrentGuildStatus.BossInfo.GuildBossDataList.Clear();
			// GetAttendReward indexes this list as LevelID - 1, so the payload order is what ties
			// an entry to a boss level.
			for (var i = 0; i < jsonData1.Count; i++)
			{
				var guildBossData = jsonData1[i];
				var item = new GuildBossSimpleData();
				item.BossID = int.Parse(guildBossData["bossID"].ToString());
				item.HPRemain = float.Parse(guildBossData["hpRemain"].ToString());
				item.IsDefeated = bool.Parse(guildBossData["isDefeated"].ToString());
				item.totalHP = float.Parse(guildBossData["totalHP"].ToString());
				MyCurrentGuildStatus.BossInfo.GuildBossDataList.Add(item);
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildBossData");
		}

		/// <summary>
		/// Fills the rank list without casting an event. The getGuildBossRankData branch opens the
		/// popup right after this call.
		/// </summary>
		private void DealGuildBossRankData(JsonData rankList)
		{
			MyCurrentGuildStatus.BossInfo.GuildRankDataList.Clear();
			for (var i = 0; i < rankList.Count; i++)
			{
				var guildRank = rankList[i];
				var guildBossGuildRankShowData = new GuildBossGuildRankShowData();
				guildBossGuildRankShowData.GuildIconID = int.Parse(guildRank["iconID"].ToString());
				guildBossGuildRankShowData.GuildRank = int.Parse(guildRank["rank"].ToString());
				guildBossGuildRankShowData.GuildName = guildRank["name"].ToString();
				guildBossGuildRankShowData.GuildLevel = int.Parse(guildRank["level"].ToString());
				guildBossGuildRankShowData.TotalPower = int.Parse(guildRank["totalPower"].ToString());
				guildBossGuildRankShowData.TotalDMG = double.Parse(guildRank["totalDamage"].ToString());
				MyCurrentGuildStatus.BossInfo.GuildRankDataList.Add(guildBossGuildRankShowData);
			}
		}

		/// <summary>
		/// Takes the reply object itself and reads its guildGiftData block, so callers pass the
		/// whole reply, not data["guildData"].
		/// </summary>
		private void DealGuildGiftData(JsonData data)
		{
			MyCurrentGuildStatus.GiftInfo.RequestList.Clear();
			var jsonData = data["guildGiftData"];
			int num = int.Parse(jsonData["chanceRemain"].ToString());
			MyCurrentGuildStatus.GiftInfo.RequestChanceRemain = (ObscuredInt)num;
			var jsonData1 = jsonData["guildRequestList"];
			for (var i = 0; i < jsonData1.Count; i++)
			{
				var request = jsonData1[i];
				var geniusGiftRequestData = new GeniusGiftRequestData();
				geniusGiftRequestData.RequestID = int.Parse(request["requestID"].ToString());
				geniusGiftRequestData.GeniusID = int.Parse(request["geniusID"].ToString());
				geniusGiftRequestData.CurNumber = int.Parse(request["curNumber"].ToString());
				geniusGiftRequestData.TotalNeedNumber = int.Parse(request["totalNumber"].ToString());
				geniusGiftRequestData.MemberName = request["memberName"].ToString();
				geniusGiftRequestData.MemberUUID = request["memberUUID"].ToString();
				int num1 = int.Parse(request["mySendCount"].ToString());
				// The hero's remaining sends for a request are the genius's GiftNum minus what the
				// hero already sent, floored at zero. For example, GiftNum 5 and mySendCount 7
				// give -2, which becomes 0.
				geniusGiftRequestData.MyGiftTimeRemain = Singleton<GeniusManager>.Instance.GetGeniusInfoById(geniusGiftRequestData.GeniusID).GiftNum - num1;
				if (geniusGiftRequestData.MyGiftTimeRemain < 0)
				{
					geniusGiftRequestData.MyGiftTimeRemain = 0;
				}
				MyCurrentGuildStatus.GiftInfo.RequestList.Add(geniusGiftRequestData);
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildGiftData");
		}

		/// <summary>
		/// Full reload. The status is reset first, so DealGuildMainData carries over only default
		/// donation and boss values. The donate, task, boss and gift parsers then fill those in
		/// from the same guildData object.
		/// </summary>
		private void DealAllGuildData(JsonData data)
		{
			ResetModule();
			DealGuildMainData(data);
			DealGuildDonateData(data);
			DealGuildTaskData(data);
			DealGuildBossData(data);
			DealGuildGiftData(data);
		}

		/// <summary>
		/// Shared by the search and recommended-list replies: it turns guildDataList into
		/// GuildShowData entries, replacing the previous list.
		/// </summary>
		private void DealSearchGuildResult(JsonData datal)
		{
			var jsonData = datal["guildDataList"];
			CurShowDataList.Clear();
			for (var i = 0; i < jsonData.Count; i++)
			{
				var guildData = jsonData[i];
				string guildName = guildData["guildName"].ToString();
				int guildIconID = int.Parse(guildData["guildIconID"].ToString());
				int guildLevel = int.Parse(guildData["guildLevel"].ToString());
				int guildRank = int.Parse(guildData["guildRank"].ToString());
				int guildTotalPower = int.Parse(guildData["guildTotalPower"].ToString());
				int entryPower = int.Parse(guildData["entryPower"].ToString());
				int curMember = int.Parse(guildData["curMember"].ToString());
				var entryTerm = (TermsOfEntry)Enum.Parse(typeof(TermsOfEntry), guildData["entryTerm"].ToString());
				int curMaxMember = int.Parse(guildData["curMaxMember"].ToString());
				int guildID = int.Parse(guildData["guildID"].ToString());
				var guildShowData = new GuildShowData(guildName, guildIconID, guildLevel, guildRank, guildTotalPower, entryPower, curMember, curMaxMember, entryTerm, guildID);
				CurShowDataList.Add(guildShowData);
			}
			Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildList");
		}

		/// <summary>
		/// Each request below sends a JSON body with myUUID set to the current hero's UUID.
		/// OnServerMessage handles the name given as the third argument.
		/// </summary>
		public void GetMyGuildData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getMyGuildData", jsonData, "getMyGuildData");
		}

		/// <summary>
		/// Asks for main data without the member list. Its reply also opens the guild main window.
		/// </summary>
		public void InitGuildMainData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildMainDataWithoutMemberList", jsonData, "initGuildMainData");
		}

		public void GetGuildMainData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildMainDataWithoutMemberList", jsonData, "getGuildMainData");
		}

		public void GetGuildMemberList()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildMemberList", jsonData, "getGuildMemberList");
		}

		public void GetGuildDonateData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildDonateData", jsonData, "getGuildDonateData");
		}

		public void InitGuildDonateData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildDonateData", jsonData, "initGuildDonateData");
		}

		public void GetGuildBossData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildBossData", jsonData, "getGuildBossData");
		}

		public void InitGuildBossData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildBossData", jsonData, "initGuildBossData");
		}

		public void GetGuildTaskData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildTaskData", jsonData, "getGuildTaskData");
		}

		public void InitGuildTaskData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildTaskData", jsonData, "initGuildTaskData");
		}

		public void GetGuildTechData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildTechData", jsonData, "getGuildTechData");
		}

		public void InitGuildTechData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildTechData", jsonData, "initGuildTechData");
		}

		public void GetGuildGiftData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildGiftData", jsonData, "getGuildGiftData");
		}

		public void InitGuildGiftData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("initGuildGiftData", jsonData, "initGuildGiftData");
		}

		public void AskToJoinGuild(int GuildID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			// Numbers travel as strings in every request body.
			jsonData["targetGuildID"] = GuildID.ToString();
			MonoSingleton<ServerManager>.Instance.Send("joinAGuild", jsonData, "joinAGuild");
		}

		public void RefreshJoinGuildList()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getRecomGuildList", jsonData, "getRecomGuildList");
		}

		public void SearchGuild(string name)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["searchString"] = name;
			MonoSingleton<ServerManager>.Instance.Send("searchGuild", jsonData, "searchGuild");
		}

		/// <summary>
		/// The create reply deducts diamonds on the client; see the createAGuild branch.
		/// </summary>
		public void AskToCreateGuild(string name, int badgeID, TermsOfEntry entry, int needpower, string des)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["guildName"] = name;
			jsonData["badgeID"] = badgeID.ToString();
			jsonData["entryMode"] = entry.ToString();
			jsonData["needPower"] = needpower.ToString();
			jsonData["guildDes"] = des;
			MonoSingleton<ServerManager>.Instance.Send("createAGuild", jsonData, "createAGuild");
		}

		public void ExitGuild()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("exitGuild", jsonData, "exitGuild");
		}

		/// <summary>
		/// Sent without a third argument.
		/// </summary>
		public void ChangeGuildSetting(int badgeID, TermsOfEntry entry, int needpower, string des)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["badgeID"] = badgeID.ToString();
			jsonData["entryMode"] = entry.ToString();
			jsonData["needPower"] = needpower.ToString();
			jsonData["guildDes"] = des;
			MonoSingleton<ServerManager>.Instance.Send("changeGuildSetting", jsonData);
		}

		public void DissolveGuild()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			// Reads the guild ID from the current status, so it needs main data to have been
			// loaded first.
			jsonData["guildID"] = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildID.ToString();
			MonoSingleton<ServerManager>.Instance.Send("dissolveGuild", jsonData, "dissolveGuild");
		}

		public void ChangeLeader(string UUID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["memberUUID"] = UUID;
			MonoSingleton<ServerManager>.Instance.Send("changeGuildLeader", jsonData, "changeGuildLeader");
		}

		public void KickMember(string UUID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["memberUUID"] = UUID;
			MonoSingleton<ServerManager>.Instance.Send("kickGuildMember", jsonData, "kickGuildMember");
		}

		public void ImproveMember(string UUID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["memberUUID"] = UUID;
			MonoSingleton<ServerManager>.Instance.Send("authorImprove", jsonData, "authorImprove");
		}

		public void DemoteMember(string UUID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["memberUUID"] = UUID;
			MonoSingleton<ServerManager>.Instance.Send("authorDemote", jsonData, "authorDemote");
		}

		/// <summary>
		/// The gold and exp reward amounts the client supplies travel with the donation level.
		/// </summary>
		public void GuildDonate(int lvl, int goldBonus, int expBonus)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["donateLvl"] = lvl.ToString();
			jsonData["getGold"] = goldBonus.ToString();
			jsonData["getExp"] = expBonus.ToString();
			MonoSingleton<ServerManager>.Instance.Send("guildDonate", jsonData, "guildDonate");
		}

		/// <summary>
		/// On success the reply handler spends one fragment of the genius ID the server echoes
		/// back, and credits that genius's GuildGoldGet to guild gold.
		/// </summary>
		public void TrySendAGeniusFrag(int requestID, int geniusID, string memberUUID, int upperLimitTime)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["requestID"] = requestID.ToString();
			jsonData["geniusID"] = geniusID.ToString();
			jsonData["memberUUID"] = memberUUID;
			jsonData["upperLimit"] = upperLimitTime.ToString();
			MonoSingleton<ServerManager>.Instance.Send("sendAGeniusFrag", jsonData, "sendAGeniusFrag");
		}

		public void SendGeniusRequest(int geniusID, int totalNeed)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["geniusID"] = geniusID.ToString();
			jsonData["totalNeed"] = totalNeed.ToString();
			MonoSingleton<ServerManager>.Instance.Send("sendGeniusRequest", jsonData, "sendGeniusRequest");
		}

		public void AskForGuildBossRankData()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildBossRankData", jsonData, "getGuildBossRankData");
		}

		/// <summary>
		/// Sent without a third argument. EndGuildBossFight calls it with the summed fight damage.
		/// </summary>
		public void UploadGuildBossFightDamage(int damage, int ID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["damage"] = damage.ToString();
			jsonData["bossID"] = ID.ToString();
			MonoSingleton<ServerManager>.Instance.Send("guildBossFightDamageData", jsonData);
		}

		public void StartGuildBossFight(int ID)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["bossID"] = ID.ToString();
			MonoSingleton<ServerManager>.Instance.Send("guildBossFightStart", jsonData, "guildBossFightStart");
		}

		public void EncourageGuildBossFight()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("encourageGuildBossFight", jsonData, "encourageGuildBossFight");
		}

		public void TryGetGuildBossRankReward()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			MonoSingleton<ServerManager>.Instance.Send("getGuildBossRankReward", jsonData, "getGuildBossRankReward");
		}

		/// <summary>
		/// Sends the HP and damage bonus values from TechInfo, without a third argument. It runs
		/// after each init, main-data load and tech purchase.
		/// </summary>
		public void SaveMyTechBonus()
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["HPBonus"] = MyCurrentGuildStatus.TechInfo.HPbonusValue.ToString();
			jsonData["DMGBonus"] = MyCurrentGuildStatus.TechInfo.DMGbonusValue.ToString();
			MonoSingleton<ServerManager>.Instance.Send("saveTechBonus", jsonData);
		}

		public void LearnNewGuildTech(int techLevel, string type)
		{
			var jsonData = new JsonData();
			jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
			jsonData["level"] = techLevel.ToString();
			jsonData["type"] = type;
			MonoSingleton<ServerManager>.Instance.Send("learnGuildTech", jsonData, "learnGuildTech");
		}

		/// <summary>
		/// Wires three inputs: server replies to OnServerMessage, AccountManager's server data to
		/// DealInitGuildData, and the Stage message channel to CountFightDamage.
		/// </summary>
		[SingletonDataAttribute("InitEventListener", new string[] { })]
		public override void InitEventListener()
		{
			MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += new ServerManager.OnServerMessageDelegate(OnServerMessage);
			Singleton<AccountManager>.Instance.ServerDataEvent += new AccountManager.ServerDataEventHandler(DealInitGuildData);
			Singleton<MessageManager>.Instance.AddListener(CountFightDamage, "Stage");
		}

		// The guild boss fight's damage: the hero's hits on the boss, from the combat log.
		private void CountFightDamage(string key, System.Collections.Hashtable hash)
		{
			// Counts only NewCombatLog entries while StageShell reports a guild boss fight and the
			// target is a Monster. Each hit's damage is cast to int before it is added, so
			// fractions are dropped per hit.
			if (key == "NewCombatLog" && IxdeZo.Utils.Singleton<StageShell>.Instance.m_FightingGuildBoss && (hash["newValue"] as CombatLog).TargetRole is IxdeZo.Role.Monster)
			{
				FightDamageCount += (int)(hash["newValue"] as CombatLog).DamageValue;
			}
		}

		/// <summary>
		/// A flat run of independent ifs on eventName. Each name is matched once, so one reply runs
		/// one branch. Most branches show the server's error text on failure.
		/// </summary>
		private void OnServerMessage(string eventName, JsonData data)
		{
			if (eventName == "needRefreshGuildBossReward")
			{
				RefreshGuildBossReward();
			}
			if (eventName == "getMyGuildData")
			{
				// getMyGuildData replies carry the guild under guildData, which DealAllGuildData
				// spreads across every parser.
				if ((bool)data["isSuccess"])
				{
					DealAllGuildData(data["guildData"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildMainData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildMemberList")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMemberListData(data["guildMemberList"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			// The init variants parse the same data as their get variants and then switch windows.
			// Most of them close the main window first.
			if (eventName == "initGuildMainData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildDonateData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildDonateData(data["guildData"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "initGuildDonateData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildDonateData(data["guildData"]);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildDonateWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildTaskData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildTaskData(data["guildData"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "initGuildTaskData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildTaskData(data["guildData"]);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildTaskWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildGiftData")
			{
				if ((bool)data["isSuccess"])
				{
					// Gift replies pass the whole reply, because DealGuildGiftData looks up
					// guildGiftData itself.
					DealGuildGiftData(data);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "initGuildGiftData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildGiftData(data);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildGiftWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildBossData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildBossData(data["guildData"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "initGuildBossData")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildBossData(data["guildData"]);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildBossWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "searchGuild")
			{
				if ((bool)data["isSuccess"])
				{
					DealSearchGuildResult(data);
				}
				else if (data["errorCode"].ToString() == "1")
				{
					CurShowDataList.Clear();
					Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildList");
				}
				else if (data["errorCode"].ToString() == "0")
				{
					MessageHelper.ShowShortMessage("服务器或网络错误");
				}
			}
			if (eventName == "joinAGuild")
			{
				if ((bool)data["isSuccess"])
				{
					// Reset before parsing, so nothing from a previous guild's donation or boss
					// state is carried over.
					ResetModule();
					DealGuildMainData(data["guildData"]);
					MessageHelper.ShowShortMessage("成功加入帮会");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getRecomGuildList")
			{
				if ((bool)data["isSuccess"])
				{
					DealSearchGuildResult(data);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "createAGuild")
			{
				if ((bool)data["isSuccess"])
				{
					// Uses 1000 if no setting is named CreateGuildCost. If several match, the last
					// one in list order wins. The amount is cast to int and taken from the hero's
					// diamonds on the client.
					ObscuredFloat costDiamond = 1000f;
					foreach (GuildCommonSetting guildCommonSetting in MonoSingleton<LocalData>.Instance.GuildCommonSettingList)
					{
						if (guildCommonSetting.ValueDescribe == "CreateGuildCost")
						{
							var guildCommonSettingObscured = new GuildCommonSettingObscured(guildCommonSetting);
							costDiamond = guildCommonSettingObscured.CostValue;
						}
					}
					User.Me.CurHero.Diamond = User.Me.CurHero.Diamond - (int)costDiamond;
					ResetModule();
					DealGuildMainData(data["guildData"]);
					MessageHelper.ShowShortMessage("帮会已经成功创建");
					Singleton<MMUIManager>.Instance.OpenWindow("GuildMainWindow");
				}
				else if (data["errorCode"].ToString() == "1")
				{
					MessageHelper.ShowShortMessage("该帮会名已经使用");
				}
				else if (data["errorCode"].ToString() == "0")
				{
					MessageHelper.ShowShortMessage("服务器或网络错误");
				}
				else if (data["errorCode"].ToString() == "2")
				{
					MessageHelper.ShowShortMessage("你在短期内刚刚离开了一个帮会，暂时无法创建");
				}
			}
			if (eventName == "exitGuild")
			{
				if ((bool)data["isSuccess"])
				{
					// A Data refresh is cast before the windows change, so listeners see the
					// cleared status.
					ResetModule();
					MyCurrentGuildStatus.IsInGuild = false;
					Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildData");
					BackToSearchPage();
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "changeGuildSetting")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "dissolveGuild")
			{
				if ((bool)data["isSuccess"])
				{
					ResetModule();
					MyCurrentGuildStatus.IsInGuild = false;
					BackToSearchPage();
					MessageHelper.ShowShortMessage("你的帮会已经被解散");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "changeGuildLeader")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					MessageHelper.ShowShortMessage("会长权限已经成功移交");
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			// Server-pushed events such as this, kickedFromGuild, authorImproved and authorDemoted
			// carry no isSuccess flag and are applied directly.
			if (eventName == "becomeGuildLeader")
			{
				DealGuildMainData(data["guildData"]);
				MessageHelper.ShowShortMessage("你成为了新的帮会会长");
			}
			if (eventName == "kickGuildMember")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					MessageHelper.ShowShortMessage("已经成功踢出玩家");
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "kickedFromGuild")
			{
				ResetModule();
				MyCurrentGuildStatus.IsInGuild = false;
				BackToSearchPage();
				MessageHelper.ShowShortMessage("你已经被从帮会中踢出");
			}
			if (eventName == "authorImprove")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
					MessageHelper.ShowShortMessage("操作成功");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "authorImproved")
			{
				DealGuildMainData(data["guildData"]);
				Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
				MessageHelper.ShowShortMessage("你被提升为帮会副会长");
			}
			if (eventName == "authorDemote")
			{
				if ((bool)data["isSuccess"])
				{
					DealGuildMainData(data["guildData"]);
					Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
					MessageHelper.ShowShortMessage("操作成功");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "authorDemoted")
			{
				DealGuildMainData(data["guildData"]);
				Singleton<MMUIManager>.Instance.CloseWindow("GuildMemberInfoPopup");
				MessageHelper.ShowShortMessage("你被降职为帮会成员");
			}
			if (eventName == "guildDonate")
			{
				if ((bool)data["isSuccess"])
				{
					MessageHelper.ShowShortMessage("捐献成功,帮会感谢您!");
					// Both reloads are only requested here. The local currency and guild-gold
					// changes below happen before their replies arrive.
					GetGuildMainData();
					GetGuildDonateData();
					// A Donate1 donation is paid in gold, and every other kind in diamonds.
					if (donatingInfo.ValueDescribe == "Donate1")
					{
						User.Me.CurHero.Gold = User.Me.CurHero.Gold - (int)donatingInfo.CostValue;
					}
					else
					{
						User.Me.CurHero.Diamond = User.Me.CurHero.Diamond - (int)donatingInfo.CostValue;
					}
					// At guild level 10 the donation pays an extra half. GetValue1 is cast to int
					// before the integer halving, so 101 gives 101 + 50 = 151. Each assignment
					// fires the gold event and saves.
					MyGuildGoldNumber = MyGuildGoldNumber + (int)donatingInfo.GetValue1;
					if (MyCurrentGuildStatus.BasicGuildData.GuildLevel == 10)
					{
						MyGuildGoldNumber = MyGuildGoldNumber + (int)donatingInfo.GetValue1 / 2;
					}
					Singleton<MessageManager>.Instance.CastEvent("Data", "successfulDonate", MMUIHelper.Hash(new object[]
					{
						"oldValue", 1,
						"newValue", donatingInfo.ValueDescribe
					}));
					// Cleared so a later reply cannot reuse this donation's setting.
					donatingInfo = null;
				}
				else if (data["errorCode"].ToString() == "1")
				{
					MessageHelper.ShowShortMessage("今日已经进行过捐献");
					donatingInfo = null;
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "sendAGeniusFrag")
			{
				if ((bool)data["isSuccess"])
				{
					var sendGeniusID = int.Parse(data["sendGeniusID"].ToString());
					// One fragment is spent for each successful send, matching the single fragment
					// the request sends.
					User.Me.CurHero.ExpendGeniusFrag(sendGeniusID, 1);
					var guildGoldGet = (int)Singleton<GeniusManager>.Instance.GetGeniusInfoById(sendGeniusID).GuildGoldGet;
					MyGuildGoldNumber = MyGuildGoldNumber + guildGoldGet;
					MessageHelper.ShowShortMessage("捐赠成功，获得了帮贡*" + guildGoldGet);
					GetGuildGiftData();
					Singleton<MessageManager>.Instance.CastEvent("Data", "successfulGuildGift", MMUIHelper.Hash(new object[]
					{
						"oldValue", 1,
						"newValue", sendGeniusID
					}));
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
					// The request list is reloaded on failure too, so the remaining counts stay in
					// step with the server.
					GetGuildGiftData();
				}
			}
			if (eventName == "sendGeniusRequest")
			{
				if ((bool)data["isSuccess"])
				{
					MessageHelper.ShowShortMessage("您的捐赠请求已经成功提交");
					GetGuildGiftData();
					Singleton<MMUIManager>.Instance.CloseWindow("GuildGeniusRequestPopup");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "learnGuildTech")
			{
				if ((bool)data["isSuccess"])
				{
					MessageHelper.ShowShortMessage("科技提升！");
					// Every entry in the matching list with this tech level is marked, not just
					// the first. Entries in the other bonus type's list are left alone.
					var techLevel = LearningTech.techLevel;
					var bonusType = LearningTech.bonusType;
					if (bonusType == GuildTechBonusType.HP)
					{
						for (var i = 0; i < MyCurrentGuildStatus.TechInfo.HPTechDataList.Count; i++)
						{
							var curTech = MyCurrentGuildStatus.TechInfo.HPTechDataList[i];
							if (curTech.techLevel == techLevel)
							{
								curTech.isPurchased = true;
							}
						}
					}
					else
					{
						for (var i = 0; i < MyCurrentGuildStatus.TechInfo.DMGTechDataList.Count; i++)
						{
							var curTech = MyCurrentGuildStatus.TechInfo.DMGTechDataList[i];
							if (curTech.techLevel == techLevel)
							{
								curTech.isPurchased = true;
							}
						}
					}
					// Paid from guild gold through the property, so the balance is saved. The
					// bonus is re-sent only after the purchased flag is set.
					MyGuildGoldNumber = MyGuildGoldNumber - LearningTech.costGold;
					Singleton<MessageManager>.Instance.CastEvent("Data", "learnNewGuildTech");
					SaveMyTechBonus();
					Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Attri");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			// On failure nothing is shown and the popup stays closed.
			if (eventName == "getGuildBossRankData" && (bool)data["isSuccess"])
			{
				DealGuildBossRankData(data["guildBossRankList"]);
				Singleton<MMUIManager>.Instance.OpenWindow("GuildBossDamagePopup");
			}
			if (eventName == "encourageGuildBossFight")
			{
				if ((bool)data["isSuccess"])
				{
					// The cost row is picked by the encourage count before it is incremented. The
					// first encourage uses row 0, the next row 1, and so on.
					var encourageCostDataObscured = new EncourageCostDataObscured(MonoSingleton<LocalData>.Instance.GuildBossEncourageCostDataList[MyCurrentGuildStatus.BossInfo.EncourageCount]);
					User.Me.CurHero.Diamond = User.Me.CurHero.Diamond - (int)encourageCostDataObscured.CurCost;
					var bossInfo = MyCurrentGuildStatus.BossInfo;
					bossInfo.EncourageCount = bossInfo.EncourageCount + 1;
					Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildBossData");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "guildBossFightStart")
			{
				if ((bool)data["isSuccess"])
				{
					// the fight's end switches the hero's skill AI off and on again: it must be attached
					IxdeZo.Utils.Singleton<StageShell>.Instance.EnableAutoSkill();
					IxdeZo.Utils.Singleton<StageShell>.Instance.StartGuildBossFight();
					Singleton<MMUIManager>.Instance.CloseWindow("GuildBossWindow");
					Singleton<MMUIManager>.Instance.OpenWindow("FightWindow");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
			if (eventName == "getGuildBossRankReward")
			{
				if ((bool)data["isSuccess"])
				{
					MessageHelper.ShowShortMessage("成功领取！排行榜奖励将稍后发送至邮箱。");
				}
				else
				{
					MessageHelper.ShowShortMessage(data["error"].ToString());
				}
			}
		}

		/// <summary>
		/// Closes every guild window that may be open and returns to the castle window. It is used
		/// after leaving, dissolving, or being kicked.
		/// </summary>
		private void BackToSearchPage()
		{
			Singleton<MMUIManager>.Instance.CloseWindow("GuildGiftWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildBossWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildTechWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildTaskWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildDonateWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildMainWindow");
			Singleton<MMUIManager>.Instance.CloseWindow("GuildHallWindow");
			Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
		}

		/// <summary>
		/// Writes the guild gold both to the hero's local save and to the server-side save.
		/// </summary>
		public void SaveGuildCommonData()
		{
			var guildCommonSaveData = new GuildCommonSaveData();
			guildCommonSaveData.MyGuildGold = MyGuildGoldNumber;
			LocalSaveDataManager.Instance.SaveHeroData("_GuildSaveData", guildCommonSaveData);
			Singleton<ServerDataManager>.Instance.SaveGuildData(guildCommonSaveData);
		}

		[SingletonDataAttribute("LoadData", new string[] { })]
		public void LoadGuildCommonData()
		{
			// The local record's gold goes through the property, so the event fires and the value
			// is written back out.
			var num = LocalSaveDataManager.Instance.LoadHeroData<GuildCommonSaveData>("_GuildSaveData");
			MyGuildGoldNumber = num.MyGuildGold;
		}

		public void LoadGuildCommonDataFromServer(JsonData data)
		{
			var jsonData = data["guildSaveData"];
			int num = int.Parse(jsonData["guildGold"].ToString());
			MyGuildGoldNumber = num;
		}

		/// <summary>
		/// The claim records arrive as JSON strings. Flags are added in array order and PriceId is
		/// ignored, so the order decides each flag's index.
		/// </summary>
		public void LoadGuildBossRewardDataFromServer(JsonData data)
		{
			var jsonData = data["guildBossSaveData"];
			IsGuildBossRankPrizeReceived = bool.Parse(jsonData["guildRankRewardRecord"].ToString());
			var date = jsonData["totalDamageRewardRecord"].ToString();
			var array = JsonHelper.JsonToClasses<RewardSaveData>(date);
			BossTotalDamagePrizeRecordList.Clear();
			foreach (RewardSaveData response in array)
			{
				BossTotalDamagePrizeRecordList.Add(response.IsGet);
			}
			var date1 = jsonData["killRewardRecord"].ToString();
			var array1 = JsonHelper.JsonToClasses<RewardSaveData>(date1);
			BossKillPrizeRecordList.Clear();
			foreach (RewardSaveData response1 in array1)
			{
				BossKillPrizeRecordList.Add(response1.IsGet);
			}
		}

		/// <summary>
		/// Rebuilds the save record with 1-based PriceIds, for example flags [true, false] become
		/// ids 1 and 2. It always saves locally, but sends to the server only when both lists have
		/// entries.
		/// </summary>
		public void SaveGuildBossRewardData()
		{
			var guildBossRewardSaveData = new GuildBossRewardSaveData();
			guildBossRewardSaveData.GuildRankPrizeRecord = IsGuildBossRankPrizeReceived;
			guildBossRewardSaveData.BossKillPrizeRecordList.Clear();
			for (var i = 0; i < BossKillPrizeRecordList.Count; i++)
			{
				var rewardSaveData = new RewardSaveData();
				rewardSaveData.IsGet = BossKillPrizeRecordList[i];
				rewardSaveData.PriceId = i + 1;
				guildBossRewardSaveData.BossKillPrizeRecordList.Add(rewardSaveData);
			}
			guildBossRewardSaveData.BossTotalDamagePrizeRecordList.Clear();
			for (var i = 0; i < BossTotalDamagePrizeRecordList.Count; i++)
			{
				var rewardSaveData1 = new RewardSaveData();
				rewardSaveData1.IsGet = BossTotalDamagePrizeRecordList[i];
				rewardSaveData1.PriceId = i + 1;
				guildBossRewardSaveData.BossTotalDamagePrizeRecordList.Add(rewardSaveData1);
			}
			LocalSaveDataManager.Instance.SaveHeroData("_GuildBossRewardSaveData", guildBossRewardSaveData);
			// An empty list, for example before the first reset, stops the upload so the server
			// copy is not overwritten with an empty record.
			if (BossKillPrizeRecordList.Count == 0 || BossTotalDamagePrizeRecordList.Count == 0)
			{
				return;
			}
			Singleton<ServerDataManager>.Instance.SaveGuildBossRewardData(guildBossRewardSaveData);
		}

		[SingletonDataAttribute("LoadData", new string[] { })]
		public void LoadGuildBossRewardData()
		{
			// Returns without changes when no local record exists, leaving whatever the lists
			// already hold.
			var num = LocalSaveDataManager.Instance.LoadHeroData<GuildBossRewardSaveData>("_GuildBossRewardSaveData");
			if (num == null)
			{
				return;
			}
			IsGuildBossRankPrizeReceived = num.GuildRankPrizeRecord;
			BossKillPrizeRecordList.Clear();
			foreach (RewardSaveData response in num.BossKillPrizeRecordList)
			{
				BossKillPrizeRecordList.Add(response.IsGet);
			}
			BossTotalDamagePrizeRecordList.Clear();
			foreach (RewardSaveData response1 in num.BossTotalDamagePrizeRecordList)
			{
				BossTotalDamagePrizeRecordList.Add(response1.IsGet);
			}
		}

		/// <summary>
		/// Returns early once more than one entry exists. A list with zero or one entry is cleared
		/// and rebuilt from LocalData's boss list.
		/// </summary>
		public void PrepareLocalData()
		{
			if (AllGuildBossInfoList.Count > 1)
			{
				return;
			}
			AllGuildBossInfoList.Clear();
			for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildBossDataList.Count; i++)
			{
				var item = new GuildBossInfo(MonoSingleton<LocalData>.Instance.GuildBossDataList[i]);
				AllGuildBossInfoList.Add(item);
			}
		}

		/// <summary>
		/// Order matters: the upload and the reward tier both read FightDamageCount, so it is set
		/// to 0 only after both. GuildBossClear is cast last.
		/// </summary>
		public void EndGuildBossFight()
		{
			int fightDamageCount = FightDamageCount;
			int levelID = CurSelectGuildBoss.LevelID;
			UploadGuildBossFightDamage(fightDamageCount, levelID);
			GetAttendReward();
			FightDamageCount = 0;
			Singleton<MessageManager>.Instance.CastEvent("Stage", "GuildBossClear");
		}

		/// <summary>
		/// Picks the last reward tier, in list order, whose NeedValue the fight damage reaches. No
		/// tier means no reward and no popup. Each prize slot with a non-zero value is granted at
		/// once and listed for the popup.
		/// </summary>
		public void GetAttendReward()
		{
			GuildBossAttendRewardDataObscured guildBossAttendRewardDataObscured = null;
			foreach (GuildBossAttendRewardData guildBossAttendRewardData in MonoSingleton<LocalData>.Instance.GuildBossAttendRewardDataList)
			{
				if (FightDamageCount >= guildBossAttendRewardData.NeedValue)
				{
					guildBossAttendRewardDataObscured = new GuildBossAttendRewardDataObscured(guildBossAttendRewardData);
				}
			}
			var list = new List<CommonRewardData>();
			if (guildBossAttendRewardDataObscured != null)
			{
				if ((int)guildBossAttendRewardDataObscured.PrizeValue1 != 0)
				{
					// The prize type string must name a CommonRewardType value, or Enum.Parse
					// throws.
					var commonRewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), guildBossAttendRewardDataObscured.PrizeType1), guildBossAttendRewardDataObscured.PrizeID1, guildBossAttendRewardDataObscured.PrizeValue1);
					list.Add(commonRewardData);
					RewardHelper.GetReward(commonRewardData, RewardSourceType.Guild);
				}
				if ((int)guildBossAttendRewardDataObscured.PrizeValue2 != 0)
				{
					var commonRewardData1 = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), guildBossAttendRewardDataObscured.PrizeType2), guildBossAttendRewardDataObscured.PrizeID2, guildBossAttendRewardDataObscured.PrizeValue2);
					list.Add(commonRewardData1);
					RewardHelper.GetReward(commonRewardData1, RewardSourceType.Guild);
				}
				if ((int)guildBossAttendRewardDataObscured.PrizeValue3 != 0)
				{
					var commonRewardData2 = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), guildBossAttendRewardDataObscured.PrizeType3), guildBossAttendRewardDataObscured.PrizeID3, guildBossAttendRewardDataObscured.PrizeValue3);
					list.Add(commonRewardData2);
					RewardHelper.GetReward(commonRewardData2, RewardSourceType.Guild);
				}
				if (list.Count > 0)
				{
					int levelID = CurSelectGuildBoss.LevelID;
					// curProgress is the fight damage as a share of the boss's total HP. progress
					// is the remaining HP share minus that, floored at zero. For example, totalHP
					// 1000, HPRemain 600 and damage 250 give curProgress 0.25 and progress 0.35.
					var num = FightDamageCount / (float)MyCurrentGuildStatus.BossInfo.GuildBossDataList[levelID - 1].totalHP;
					var num1 = MyCurrentGuildStatus.BossInfo.GuildBossDataList[levelID - 1].HPRemain / (float)MyCurrentGuildStatus.BossInfo.GuildBossDataList[levelID - 1].totalHP - num;
					if (num1 < 0f)
					{
						num1 = 0f;
					}
					Singleton<MMUIManager>.Instance.OpenWindow("GuildBossAttendRewardPopup", MMUIHelper.Hash(new object[]
					{
						"RewardList", list,
						"progress", num1,
						"curProgress", num,
						"totalDamage", FightDamageCount
					}));
				}
			}
		}

		/// <summary>
		/// Clears the rank flag and sets one false flag per damage tier and per boss, sized from
		/// LocalData, then saves. With both lists filled, the save also reaches the server.
		/// </summary>
		public void RefreshGuildBossReward()
		{
			IsGuildBossRankPrizeReceived = false;
			BossTotalDamagePrizeRecordList.Clear();
			for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildBossTotalDamageRewardDataList.Count; i++)
			{
				BossTotalDamagePrizeRecordList.Add(false);
			}
			BossKillPrizeRecordList.Clear();
			for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildBossDataList.Count; i++)
			{
				BossKillPrizeRecordList.Add(false);
			}
			SaveGuildBossRewardData();
		}

		/// <summary>
		/// Same reset as RefreshGuildBossReward but without saving. It is used when a new hero's
		/// data is created.
		/// </summary>
		public void ResetGuildBossReward()
		{
			IsGuildBossRankPrizeReceived = false;
			BossTotalDamagePrizeRecordList.Clear();
			for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildBossTotalDamageRewardDataList.Count; i++)
			{
				BossTotalDamagePrizeRecordList.Add(false);
			}
			BossKillPrizeRecordList.Clear();
			for (var i = 0; i < MonoSingleton<LocalData>.Instance.GuildBossDataList.Count; i++)
			{
				BossKillPrizeRecordList.Add(false);
			}
		}

		[SingletonDataAttribute("NewHeroData", new string[] { })]
		public void InitNewHeroData()
		{
			ResetGuildBossReward();
		}
	}
}
