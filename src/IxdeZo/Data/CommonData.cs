/*
 * Defines the plain table rows read from local config, a singleton that turns those rows into
 * lookup tables and price getters, and a reward type that can be saved and restored.
 * CommonData.InitLocalData walks the lists held by LocalData and copies them into dictionaries
 * keyed by level, capacity or attribute name, plus an ordered price list that GetTimesDiamondPrice
 * searches. The lookups on CommonData only hold data after InitLocalData has run. CommonRewardData
 * keeps a RewardType and one payload reference chosen by that type; GetSaveData flattens it to a
 * CommonRewardSaveData, and the save-data constructor rebuilds it by looking the ID up again in
 * the managers.
 */
using System;
using System.Collections.Generic;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;
using UnityEngine;

namespace IxdeZo.Data
{
	/// <summary>
	/// Same two fields that InitLocalData reads from SkillLevelUpList into SkillLevelUpDic (level
	/// to honour cost).
	/// </summary>
	[Serializable]
	public class LevelUpHonourData
	{
		public int Level;
		public int Cost;
	}

	/// <summary>
	/// Bag enlargement cost row; InitLocalData keys EnlargeBagCost by CurCapacity, so the cost is
	/// looked up by the capacity held before enlarging.
	/// </summary>
	[Serializable]
	public class EnlargeBagData
	{
		public int CurCapacity;
		public int DiamondCost;
	}

	[Serializable]
	public class AttriPointData
	{
		/// <summary>
		/// Must be the exact name of an SLAttri member: InitLocalData passes it to Enum.Parse,
		/// which throws on an unknown name.
		/// </summary>
		public string SLAttriName;
		public float Point;
	}

	[Serializable]
	public class AttriConvertData
	{
		/// <summary>
		/// Key of AttriConvertTable; InitLocalData stores the row object itself under this name, so
		/// two rows with the same name make Add throw.
		/// </summary>
		public string FLAttriName;
		public float HP;
		public float PhyAttack;
		public float MagAttack;
		public float Critical;
		public float Armour;
		public float MagicRes;
		public float Dodge;
		public float Hit;
		public float Tenacity;
		public float Arp;
		public float Mgp;
		public float ExtraAttackWhenMain;
	}

	[Serializable]
	public class HeroLevelUpData
	{
		/// <summary>
		/// Key of LevelUpDic, mapped to ExpNeed.
		/// </summary>
		public int CurLevel;
		public float ExpNeed;
	}

	[Serializable]
	public class TutoCommonData
	{
		//第一次解锁技能槽第二个的阶段 从1开始
		public int SkillSlot2_UnlockStage;

		//第一次解锁技能槽第三个的阶段 从1开始
		public int SkillSlot3_UnlockStage;

		/// <summary>
		/// Defaults of 1 and 2 are the values that stand when nothing assigns these fields.
		/// </summary>
		public TutoCommonData ()
		{
			SkillSlot2_UnlockStage = 1;
			SkillSlot3_UnlockStage = 2;
		}
	}

	/// <summary>
	/// One price tier: the price charged for a given count of purchases of one PurchaseTimesType.
	/// </summary>
	public class TimesPriceInfo
	{
		public PurchaseTimesType PurchaseType;
		public ObscuredInt PurchaseTimes;
		public ObscuredInt Price;

		public TimesPriceInfo (RefreshTimesPriceData data)
		{
			// Enum.Parse throws if the row's type string is not a PurchaseTimesType member name.
			PurchaseType = (PurchaseTimesType)Enum.Parse (typeof(PurchaseTimesType), data.PurchaseType);
			PurchaseTimes = (ObscuredInt)data.PurchaseTime;
			Price = (ObscuredInt)data.Price;
		}
	}

	/// <summary>
	/// Every table below starts empty and is filled only by InitLocalData.
	/// </summary>
	public class CommonData : Singleton<CommonData>
	{
		public Dictionary<SLAttri, ObscuredFloat> AttriPointDic = new Dictionary<SLAttri, ObscuredFloat> ();
		public Dictionary<int, ObscuredInt> SkillLevelUpDic = new Dictionary<int, ObscuredInt> ();
		public Dictionary<string, AttriConvertData> AttriConvertTable = new Dictionary<string, AttriConvertData> ();

		//升级所需经验表
		public Dictionary<int, ObscuredFloat> LevelUpDic = new Dictionary<int, ObscuredFloat> ();

		//新手引导所需数据
		public TutoCommonData TutoData = new TutoCommonData ();

		//刷新花费报价表
		public List<TimesPriceInfo> PurchaseTimesPriceList = new List<TimesPriceInfo> ();

		//扩容花费表
		public Dictionary<int, ObscuredInt> EnlargeBagCost = new Dictionary<int, ObscuredInt> ();

		/// <summary>
		/// Indexes UpgradeMaxLevelList by the numeric value of UpgradeLevel, so that list must hold
		/// one entry per upgrade level in enum order; the value is read fresh on each call.
		/// </summary>
		public int MaxLevel { 
			get {
				return MonoSingleton<LocalData>.Instance.UpgradeMaxLevelList [(int)Singleton<UpgradeManager>.Instance.UpgradeLevel].MaxLevel;
			}
		}

		/// <summary>
		/// This and the following price properties keep no copy here; each read forwards to the
		/// current UniData instance.
		/// </summary>
		public ObscuredInt SilverOncePrice {
			get { return MonoSingleton<UniData>.Instance.SilverOncePrice; }
		}

		public ObscuredInt SilverTencePrice {
			get { return MonoSingleton<UniData>.Instance.SilverTencePrice; }
		}

		public ObscuredInt GoldOncePrice {
			get { return MonoSingleton<UniData>.Instance.GoldOncePrice; }
		}

		public ObscuredInt GoldTencePrice {
			get { return MonoSingleton<UniData>.Instance.GoldTencePrice; }
		}

		public ObscuredInt DevelopFundPrice {
			get { return MonoSingleton<UniData>.Instance.DevelopFundPrice; }
		}

		public ObscuredInt SendFriendCoinNumOnce {
			get { return MonoSingleton<UniData>.Instance.SendFriendCoinNumOnce; }
		}

		public ObscuredInt PetOncePrice {
			get { return MonoSingleton<UniData>.Instance.PetOncePrice; }
		}

		public ObscuredInt PetTencePrice {
			get { return MonoSingleton<UniData>.Instance.PetTencePrice; }
		}

		public ObscuredInt PetWashNum {
			get { return MonoSingleton<UniData>.Instance.PetWashNum; }
		}

		public ObscuredInt ChangeNamePrice {
			get { return MonoSingleton<UniData>.Instance.ChangeNamePrice; }
		}

		public ObscuredFloat PVPDefenceHPBonus {
			get { return MonoSingleton<UniData>.Instance.PVPDefenceHPBonus; }
		}

		/// <summary>
		/// Fills the tables in a fixed order. Each step uses Dictionary.Add, so a repeated key in
		/// any source list throws and leaves every later table unfilled; calling the method a
		/// second time without clearing throws as soon as a key repeats.
		/// </summary>
		[SingletonData ("Init", new string[]{
		})]
		public override void InitLocalData ()
		{
			//加载属性点数
			MonoSingleton<LocalData>.Instance.AttriPointDataList.ForEach ((apData) => {
				AttriPointDic.Add ((SLAttri)Enum.Parse (typeof(SLAttri), apData.SLAttriName), (ObscuredFloat)apData.Point);
			});

			//初始化属性转换表
			MonoSingleton<LocalData>.Instance.AttriCovertDataList.ForEach ((acData) => {
				AttriConvertTable.Add (acData.FLAttriName, acData);
			});

			//加载技能升级所需荣誉
			MonoSingleton<LocalData>.Instance.SkillLevelUpList.ForEach ((sluhData) => {
				SkillLevelUpDic.Add (sluhData.Level, (ObscuredInt)sluhData.Cost);
			});

			//加载升级表
			MonoSingleton<LocalData>.Instance.LevelUpDataList.ForEach ((lvlupData) => {
				LevelUpDic.Add (lvlupData.CurLevel, (ObscuredFloat)lvlupData.ExpNeed);
			});

			//加载扩容花费表
			MonoSingleton<LocalData>.Instance.EnlargeBagDataList.ForEach ((ebData) => {
				EnlargeBagCost.Add (ebData.CurCapacity, (ObscuredInt)ebData.DiamondCost);
			});

			//加载刷新价格报价表
			MonoSingleton<LocalData>.Instance.RefreshTimesPriceList.ForEach ((ptData) => {
				// Source order is kept, because GetTimesDiamondPrice falls back to the last
				// matching entry in this order.
				PurchaseTimesPriceList.Add (new TimesPriceInfo (ptData));
			});
		}

		/// <summary>
		/// Looks for an exact match on type and purchase count first; if none matches, it uses the
		/// last entry of that type. Example: tiers for one type at counts 1, 2, 3 priced 10, 20, 50
		/// and currentTime 7 give no exact match, so 50 is returned. If no entry of theType exists,
		/// FindLast returns null and reading Price throws.
		/// </summary>
		public ObscuredInt GetTimesDiamondPrice (PurchaseTimesType theType, int currentTime)
		{
			TimesPriceInfo findInfo = PurchaseTimesPriceList.Find ((t) => {
				return t.PurchaseType == theType && (int)(t.PurchaseTimes) == currentTime;
			});

			if (findInfo != null) {
				return findInfo.Price;
			} else {
				return PurchaseTimesPriceList.FindLast ((t) => {
					return t.PurchaseType == theType;
				}).Price;
			}
		}
	}

	[Serializable]
	public class CommonRewardSaveData
	{
		public string RewardType;
		public int Value;
		public int ID;
		public EquipSaveData equipSaveData;

		/// <summary>
		/// Keeps equipSaveData non-null for rewards that carry no equipment.
		/// </summary>
		public CommonRewardSaveData()
		{
			equipSaveData = new EquipSaveData();
		}
	}

	/// <summary>
	/// 通用的奖励数据
	/// </summary>
	[Hotfix(HotfixFlag.Stateless)]
	[CSharpCallLua]
	public class CommonRewardData : IComparable<CommonRewardData>
	{
		/// <summary>
		/// 奖励类型
		/// </summary>
		CommonRewardType m_rewardType;

		/// <summary>
		/// 奖励装备类型实例
		/// </summary>
		public EquipInfo Equip;

		/// <summary>
		/// 奖励道具类型实例
		/// </summary>
		public ItemInfo Item;

		/// <summary>
		/// 奖励天赋实例对象
		/// </summary>
		public GeniusInfo Genius;

		//奖励时装实例
		public FashionInfo fashion;

		//奖励时装独有资源
		public FashionRewardClass FashionReward;

		//奖励宠物实例
		public PetInfo pet;

		//奖励宝石实例
		public JewelBaseInfo jewel;

		/// <summary>
		/// 除了装备、宠物、天赋之外的任意奖励数值
		/// </summary>
		public ObscuredInt Value;

		/// <summary>
		/// 除了装备、宠物、天赋之外的构造方法
		/// </summary>
		/// <param name="rewardType">Reward type.</param>
		/// <param name="value">Value.</param>
		public CommonRewardData(CommonRewardType rewardType, int value)
		{
			// Sets only the type and Value and leaves every payload field null, so this suits only
			// types whose GetSaveData and ToString branches read just Value.
			RewardType = rewardType;
			Value = value;
		}

		/// <summary>
		/// 装备类型构造方法
		/// </summary>
		/// <param name="rewardType">Reward type.</param>
		/// <param name="equip">Equip.</param>
		public CommonRewardData(CommonRewardType rewardType, EquipInfo equip)
		{
			RewardType = rewardType;
			Equip = equip;
			// A single equipment, fashion or fashion-reward object always counts as 1.
			Value = 1;
		}

		//时装类型构造方法
		public CommonRewardData(CommonRewardType rewardType, FashionInfo fashion)
		{
			RewardType = rewardType;
			this.fashion = fashion;
			Value = 1;
		}

		//时装特有资源类型构造方法
		public CommonRewardData(CommonRewardType rewardType, FashionRewardClass fashionReward)
		{
			RewardType = rewardType;
			FashionReward = fashionReward;
			Value = 1;
		}

		/// <summary>
		/// 道具类型构造方法
		/// </summary>
		/// <param name="rewardType">Reward type.</param>
		/// <param name="item">Item.</param>
		/// <param name="value">Value.</param>
		public CommonRewardData(CommonRewardType rewardType, ItemInfo item, int value)
		{
			RewardType = rewardType;
			Item = item;
			Value = value;
		}

		/// <summary>
		/// 天赋类型构造方法
		/// </summary>
		/// <param name="rewardType">Reward type.</param>
		/// <param name="genius">Genius.</param>
		/// <param name="value">Value.</param>
		public CommonRewardData(CommonRewardType rewardType, GeniusInfo genius, int value)
		{
			RewardType = rewardType;
			Genius = genius;
			Value = value;
		}

		//宝石类型构造方法
		public CommonRewardData(CommonRewardType rewardType, JewelBaseInfo jewel, int value)
		{
			RewardType = rewardType;
			this.jewel = jewel;
			Value = value;
		}

		//宠物类型构造方法
		public CommonRewardData(CommonRewardType rewardType, PetInfo pet, int value)
		{
			RewardType = rewardType;
			this.pet = pet;
			Value = value;
		}

		/// <summary>
		/// Resolves the payload from an id through the managers. RewardType is assigned only inside
		/// the cases, so a type not listed here (such as Equip, Fashion or Melten) leaves the
		/// object with the enum's default type and no payload.
		/// </summary>
		public CommonRewardData(CommonRewardType rewardType, int id, int value)
		{
			switch (rewardType) {
			case CommonRewardType.Gold:
			case CommonRewardType.Diamond:
			case CommonRewardType.Honour:
			case CommonRewardType.GuildGold:
			case CommonRewardType.VipValue:
			case CommonRewardType.CourageEssence:
				RewardType = rewardType;
				Value = value;
				break;
			case CommonRewardType.GeniusFrag:
			case CommonRewardType.Genius:
				// Find yields null when no genius has this id. This constructor stores what Find
				// returns, whereas the save-data constructor stores GetCopy() of the looked-up
				// genius.
				GeniusInfo genInfo = Singleton<GeniusManager>.Instance.AllGeniusList.Find((ge) => {
					return ge.Id == id;
				});
				RewardType = rewardType;
				Genius = genInfo;
				Value = value;
				break;
			case CommonRewardType.Item:
				// The dictionary indexer throws KeyNotFoundException for an unknown item id.
				ItemInfo itemInfo = Singleton<ItemManager>.Instance.AllItemDic[id];
				RewardType = rewardType;
				Item = itemInfo;
				Value = value;
				break;
			case CommonRewardType.PetFrag:
				pet = Singleton<PetManager>.Instance.AllPetList [id];
				RewardType = rewardType;
				Value = value;
				break;
			case CommonRewardType.Pet:
				pet = Singleton<PetManager>.Instance.AllPetList [id];
				RewardType = rewardType;
				Value = value;
				break;
			case CommonRewardType.FashionReward:
				RewardType = rewardType;
				FashionRewardClass fashionReward = new FashionRewardClass(id);
				FashionReward = fashionReward;
				// The value argument is ignored; a fashion reward always counts as 1.
				Value = 1;
				break;
			case CommonRewardType.Jewel:
				RewardType = rewardType;
				jewel = Singleton<JewelManager>.Instance.AllJewelList [(ObscuredInt)id];
				Value = value;
				break;
			}
		}

		/// <summary>
		/// Reverses GetSaveData: the type is parsed back from its string name (Enum.Parse throws on
		/// an unknown name), then the payload is looked up again by ID.
		/// </summary>
		public CommonRewardData(CommonRewardSaveData data)
		{
			RewardType = (CommonRewardType)Enum.Parse (typeof(CommonRewardType), data.RewardType);
			switch (RewardType) {
			case CommonRewardType.GeniusFrag:
			case CommonRewardType.Genius:
				Genius = Singleton<GeniusManager>.Instance.GetGeniusInfoById(data.ID).GetCopy();
				Value = data.Value;
				break;
			case CommonRewardType.Item:
				Item = Singleton<ItemManager>.Instance.AllItemDic[data.ID];
				Value = data.Value;
				break;
			case CommonRewardType.Gold:
			case CommonRewardType.Diamond:
			case CommonRewardType.Honour:
			case CommonRewardType.Melten:
			case CommonRewardType.VipValue:
			case CommonRewardType.GuildGold:
			case CommonRewardType.CourageEssence:
				Value = data.Value;
				break;
			case CommonRewardType.Equip:
				// Equipment is rebuilt from its own save block and bound to the current hero; ID
				// is not used for this type.
				Equip = new EquipInfo (data.equipSaveData, User.Me.CurHero);
				break;
			case CommonRewardType.PetFrag:
			case CommonRewardType.Pet:
				// A stored ID of 0 is read as pet entry 1.
				if (data.ID == 0)
					pet = Singleton<PetManager>.Instance.AllPetList [1];
				else
					pet = Singleton<PetManager>.Instance.AllPetList [data.ID];
				
				Value = data.Value;
				break;
			case CommonRewardType.Jewel:
				jewel = Singleton<JewelManager>.Instance.AllJewelList [(ObscuredInt)data.ID];
				Value = data.Value;
				break;
			case CommonRewardType.Fashion:
				fashion = Singleton<FashionManager>.Instance.GetFashionByRewardId(data.ID).GetCopy();
				Value = data.Value;
				break;
			case CommonRewardType.FashionReward:
				FashionReward = new FashionRewardClass(data.ID);
				Value = data.Value;
				break;
			}
		}

		/// <summary>
		/// Orders only by RewardType's enum value, so sorting groups rewards by type and rewards of
		/// the same type compare equal; a null other throws.
		/// </summary>
		public int CompareTo(CommonRewardData other)
		{
			return this.RewardType.CompareTo(other.RewardType);
		}

		/// <summary>
		/// Gets or sets the type of the reward.
		/// </summary>
		/// <value>The type of the reward.</value>
		public CommonRewardType RewardType {
			get {
				return m_rewardType;
			}
			set {
				m_rewardType = value;
			}
		}


		/// <summary>
		/// 当前结果数据的字符串表达形式
		/// </summary>
		/// <returns>The string.</returns>
		public override string ToString()
		{
			// Currencies get a localized name after the amount; items, pets and genius fragments
			// use the counter character plus the payload's name, with a fragment suffix for
			// fragments. Every other type, including Genius, yields an empty string.
			switch (RewardType) {
			case CommonRewardType.Gold:
				return Value.ToString () + Localization.Get ("gold");
			case CommonRewardType.Diamond:
				return Value.ToString () + Localization.Get ("diamond");
			case CommonRewardType.Honour:
				return Value.ToString () + Localization.Get ("honour");
			case CommonRewardType.Item:
				return Value.ToString () + "个" + Item.Name;
			case CommonRewardType.PetFrag:
				return Value.ToString () + "个" + pet.PetName + "碎片";
			case CommonRewardType.Pet:
				return Value.ToString () + "个" + pet.PetName;
			case CommonRewardType.GeniusFrag:
				return Value.ToString () + "个" + Genius.Name + "碎片";
			default:
				return string.Empty;
			}
		}


		/// <summary>
		/// 根据自身数据获得数据的存储类型
		/// </summary>
		/// <returns>The save data.</returns>
		public CommonRewardSaveData GetSaveData()
		{
			// The CommonRewardSaveData constructor already creates an empty equipSaveData, so
			// types not listed (such as GuildGold) keep ID 0 and that empty block.
			CommonRewardSaveData result = new CommonRewardSaveData ();
			result.RewardType = RewardType.ToString ();
			switch (RewardType) {
			case CommonRewardType.GeniusFrag:
			case CommonRewardType.Genius:
				result.ID = Genius.Id;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.Item:
				result.ID = Item.ID;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.Gold:
			case CommonRewardType.Diamond:
			case CommonRewardType.Honour:
			case CommonRewardType.Melten:
			case CommonRewardType.VipValue:
			case CommonRewardType.CourageEssence:
				result.ID = 0;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.Equip:
				// Only equipment stores real data in equipSaveData; ID stays 0 because the
				// save-data constructor rebuilds equipment from this block.
				result.equipSaveData = Equip.GetSaveData();
				break;
			case CommonRewardType.PetFrag:
			case CommonRewardType.Pet:
				result.ID = pet.PetID;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.Jewel:
				result.ID = jewel.Id;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.Fashion:
				result.ID = fashion.RewardId;
				result.equipSaveData = new EquipSaveData();
				break;
			case CommonRewardType.FashionReward:
				result.ID = FashionReward.RewardId;
				result.equipSaveData = new EquipSaveData();
				break;
			}

			// Value is copied for every type after the switch, including types the switch does not
			// list.
			result.Value = Value;
			return result;
		}

		public JsonData GetJson()
		{
			JsonData json = new JsonData ();
			json ["RewardType"] = RewardType.ToString ();
			// Each call to GetSaveData builds a new save object, including Equip.GetSaveData for
			// equipment rewards; only the ID and Value of those objects reach the JSON.
			json ["RewardId"] = GetSaveData ().ID;
			json ["RewardValue"] = GetSaveData ().Value;
			return json;
		}

		public CommonRewardData GetCopy()
		{
			// Shallow copy: the clone shares the same Equip, Item, pet and other payload objects
			// as the original.
			return (CommonRewardData)MemberwiseClone();
		}
	}
}
