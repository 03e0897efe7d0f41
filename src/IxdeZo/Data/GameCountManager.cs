/*
 * Keeps running totals of how many diamonds, items, genius fragments, pet fragments and jewels the
 * current hero has gained and spent, and compares what the hero holds now with those totals.
 * InitLocalData clears the per-id dictionaries and seeds a zero entry for every id known to
 * ItemManager, GeniusManager, PetManager and JewelManager. Load and LoadFromServer then overwrite
 * only ids that are already present, so seeding has to happen first. RefreshData, while
 * oldAccountEnable is false, rebuilds the totals from current holdings and sets both flags. The
 * Add and Cost methods bump one total and call Save, which writes every total locally and hands
 * them to ServerDataManager; the Check methods run only while accountEnable is true and pass a
 * reason string to SendSuspection when holdings exceed the totals.
 */
namespace IxdeZo.Data
{
	using CodeStage.AntiCheat.ObscuredTypes;
	using IxdeZo.AntiCheat;
	using LitJson;
	using System.Collections.Generic;
	using XLua;

	[Hotfix, LuaCallCSharp]
	public class GameCountManager : Singleton<GameCountManager>
	{
		/// <summary>
		/// Totals of diamonds spent and gained, held as CodeStage ObscuredInt so the value is kept
		/// encoded in memory; CheckDiamond compares gained minus spent with the hero's current
		/// diamonds.
		/// </summary>
		public ObscuredInt UseDiamond;
		public ObscuredInt GetDiamond;
		/// <summary>
		/// Gates every Check method; Save, Load and LoadFromServer persist and restore it together
		/// with oldAccountEnable.
		/// </summary>
		private bool accountEnable;
		/// <summary>
		/// While false, RefreshData rebuilds all totals from current holdings; once true,
		/// RefreshData does nothing.
		/// </summary>
		private bool oldAccountEnable;
		/// <summary>
		/// Per-id totals keyed by item, genius, pet or jewel id; pets have a gain table but no use
		/// table.
		/// </summary>
		public Dictionary<int, ObscuredInt> ItemGetList;
		public Dictionary<int, ObscuredInt> ItemUseList;
		public Dictionary<int, ObscuredInt> GeniusGetList;
		public Dictionary<int, ObscuredInt> GeniusUseList;
		public Dictionary<int, ObscuredInt> PetGetList;
		public Dictionary<int, ObscuredInt> JewelGetList;
		public Dictionary<int, ObscuredInt> JewelUseList;

		public GameCountManager()
		{
			this.ItemGetList = new Dictionary<int, ObscuredInt>();
			this.ItemUseList = new Dictionary<int, ObscuredInt>();
			this.GeniusGetList = new Dictionary<int, ObscuredInt>();
			this.GeniusUseList = new Dictionary<int, ObscuredInt>();
			this.PetGetList = new Dictionary<int, ObscuredInt>();
			this.JewelGetList = new Dictionary<int, ObscuredInt>();
			this.JewelUseList = new Dictionary<int, ObscuredInt>();
		}

		/// <summary>
		/// Turns both flags on without rebuilding any totals, so a later RefreshData leaves the
		/// current totals untouched; the new flags are persisted at once.
		/// </summary>
		public void SetAccountEnable()
		{
			this.accountEnable = true;
			this.oldAccountEnable = true;
			this.Save();
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so every table is cleared before it is seeded;
		/// this lets the method run again, as InitNewHeroData does. The loops read the other
		/// managers' collections, so those must already be filled.
		/// </summary>
		[SingletonData("Init", new string[] { "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData", "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData", "IxdeZo.Data.PetManager.InitLocalData", "IxdeZo.Data.FashionManager.InitLocalData" })]
		public override void InitLocalData()
		{
			this.UseDiamond = 0;
			this.GetDiamond = 0;
			this.ItemGetList.Clear();
			this.ItemUseList.Clear();
			this.GeniusGetList.Clear();
			this.GeniusUseList.Clear();
			this.PetGetList.Clear();
			this.JewelGetList.Clear();
			this.JewelUseList.Clear();
			// Each known id gets a zero entry here because Load and LoadFromServer only overwrite
			// keys that already exist and silently drop the rest.
			foreach (KeyValuePair<int, ItemInfo> pair in Singleton<ItemManager>.Instance.AllItemDic)
			{
				this.ItemGetList.Add(pair.Key, 0);
				this.ItemUseList.Add(pair.Key, 0);
			}
			foreach (GeniusInfo info in Singleton<GeniusManager>.Instance.AllGeniusList)
			{
				this.GeniusGetList.Add(info.Id, 0);
				this.GeniusUseList.Add(info.Id, 0);
			}
			foreach (KeyValuePair<int, PetInfo> pair in Singleton<PetManager>.Instance.AllPetList)
			{
				this.PetGetList.Add(pair.Key, 0);
			}
			// Jewel keys are ObscuredInt and are converted to int when added to the int-keyed
			// tables.
			foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> pair in Singleton<JewelManager>.Instance.AllJewelList)
			{
				this.JewelGetList.Add(pair.Key, 0);
				this.JewelUseList.Add(pair.Key, 0);
			}
		}

		/// <summary>
		/// Rebuilds the totals as if everything the hero owns now had been gained and nothing
		/// spent, so each Check starts from a difference of zero. Clearing drops the seeded ids the
		/// hero does not hold; later Add or Cost calls for them take the branch that creates a new
		/// entry.
		/// </summary>
		public void RefreshData()
		{
			if (!this.oldAccountEnable)
			{
				this.UseDiamond = 0;
				this.GetDiamond = 0;
				this.ItemGetList.Clear();
				this.ItemUseList.Clear();
				this.GeniusGetList.Clear();
				this.GeniusUseList.Clear();
				this.PetGetList.Clear();
				this.JewelGetList.Clear();
				this.JewelUseList.Clear();
				// The current diamond count becomes the gained total, and UseDiamond stays at 0.
				this.GetDiamond = User.Me.CurHero.Diamond;
				foreach (KeyValuePair<ItemInfo, ObscuredInt> pair in User.Me.CurHero.ItemInfoList)
				{
					this.ItemGetList.Add(pair.Key.ID, pair.Value);
					this.ItemUseList.Add(pair.Key.ID, 0);
				}
				// Loose genius fragments give the starting gain total for each genius id.
				foreach (KeyValuePair<ObscuredInt, ObscuredInt> pair2 in User.Me.CurHero.GeniusFragList)
				{
					this.GeniusGetList.Add(pair2.Key, pair2.Value);
					this.GeniusUseList.Add(pair2.Key, 0);
				}
				// Owned geniuses add their total fragment count on top of the loose fragments; for
				// example, 4 loose fragments of id 3 plus an owned genius whose GetTotalFragNum is
				// 10 give GeniusGetList[3] = 14.
				foreach (GeniusInfo info in User.Me.CurHero.GeniusList)
				{
					if (this.GeniusGetList.ContainsKey(info.Id))
					{
						this.GeniusGetList[info.Id] += info.GetTotalFragNum();
					}
					else
					{
						this.GeniusGetList.Add(info.Id, info.GetTotalFragNum());
					}
				}
				foreach (KeyValuePair<PetInfo, ObscuredInt> pair3 in Singleton<PetManager>.Instance.PetFragDic)
				{
					this.PetGetList.Add(pair3.Key.PetID, pair3.Value);
				}
				// As with geniuses, owned pets add GetFragNum on top of their loose fragments.
				foreach (PetInfo info2 in Singleton<PetManager>.Instance.CurrentPetList)
				{
					if (this.PetGetList.ContainsKey(info2.PetID))
					{
						this.PetGetList[info2.PetID] += info2.GetFragNum();
					}
					else
					{
						this.PetGetList.Add(info2.PetID, info2.GetFragNum());
					}
				}
				// Only ids in the bag get a use entry here; ids that are only equipped get a gain
				// entry alone.
				foreach (KeyValuePair<ObscuredInt, ObscuredInt> pair4 in Singleton<JewelManager>.Instance.JewelsBag)
				{
					if (this.JewelGetList.ContainsKey(pair4.Key))
					{
						this.JewelGetList[pair4.Key] += pair4.Value;
					}
					else
					{
						this.JewelGetList.Add(pair4.Key, pair4.Value);
					}
					this.JewelUseList.Add(pair4.Key, 0);
				}
				// Equipped jewels are added to the gain total, so the total matches bag plus
				// equipped, the same sum CheckJewel compares against.
				foreach (KeyValuePair<ObscuredInt, ObscuredInt> pair5 in Singleton<JewelManager>.Instance.EquipedJewelList)
				{
					if (this.JewelGetList.ContainsKey(pair5.Key))
					{
						this.JewelGetList[pair5.Key] += pair5.Value;
					}
					else
					{
						this.JewelGetList.Add(pair5.Key, pair5.Value);
					}
				}
				// Both flags are set after the tables are rebuilt, so the Save that follows stores
				// the new totals together with the flags.
				this.oldAccountEnable = true;
				this.accountEnable = true;
				this.Save();
			}
		}

		/// <summary>
		/// A new hero starts from the seeded zero totals.
		/// </summary>
		[SingletonData("NewHeroData", new string[0])]
		public override void InitNewHeroData()
		{
			this.InitLocalData();
		}

		/// <summary>
		/// Each change is persisted right away with a full Save of every table.
		/// </summary>
		public void AddDiamond(int value)
		{
			this.GetDiamond += value;
			this.Save();
		}

		public void CostDiamond(int value)
		{
			this.UseDiamond += value;
			this.Save();
		}

		/// <summary>
		/// Adds to the existing total, or creates an entry for an id not yet in the table, and then
		/// persists everything; the other Add and Cost methods follow the same pattern on their own
		/// tables.
		/// </summary>
		public void AddItem(int item_id, int value)
		{
			if (this.ItemGetList.ContainsKey(item_id))
			{
				this.ItemGetList[item_id] += value;
			}
			else
			{
				this.ItemGetList.Add(item_id, value);
			}
			this.Save();
		}

		public void CostItem(int item_id, int value)
		{
			if (this.ItemUseList.ContainsKey(item_id))
			{
				this.ItemUseList[item_id] += value;
			}
			else
			{
				this.ItemUseList.Add(item_id, value);
			}
			this.Save();
		}

		public void AddGenius(int genius_id, int value)
		{
			if (this.GeniusGetList.ContainsKey(genius_id))
			{
				this.GeniusGetList[genius_id] += value;
			}
			else
			{
				this.GeniusGetList.Add(genius_id, value);
			}
			this.Save();
		}

		/// <summary>
		/// The id is used as a key into GeniusUseList.
		/// </summary>
		public void CostGenius(int item_id, int value)
		{
			if (this.GeniusUseList.ContainsKey(item_id))
			{
				this.GeniusUseList[item_id] += value;
			}
			else
			{
				this.GeniusUseList.Add(item_id, value);
			}
			this.Save();
		}

		/// <summary>
		/// Pets have only a gain total, and CheckPet does not subtract any use.
		/// </summary>
		public void AddPet(int pet_id, int value)
		{
			if (this.PetGetList.ContainsKey(pet_id))
			{
				this.PetGetList[pet_id] += value;
			}
			else
			{
				this.PetGetList.Add(pet_id, value);
			}
			this.Save();
		}

		public void AddJewel(int jewel_id, int value)
		{
			if (this.JewelGetList.ContainsKey(jewel_id))
			{
				this.JewelGetList[jewel_id] += value;
			}
			else
			{
				this.JewelGetList.Add(jewel_id, value);
			}
			this.Save();
		}

		public void CostJewel(int jewel_id, int value)
		{
			if (this.JewelUseList.ContainsKey(jewel_id))
			{
				this.JewelUseList[jewel_id] += value;
			}
			else
			{
				this.JewelUseList.Add(jewel_id, value);
			}
			this.Save();
		}

		/// <summary>
		/// Expected = gained minus spent; excess = current diamonds minus expected; only a positive
		/// excess is reported. Example: gained 500, spent 200, current 350 gives expected 300 and
		/// excess 50, reported as "wrongDiamond-50". Holding fewer than expected is never reported.
		/// </summary>
		public void CheckDiamond()
		{
			if (this.accountEnable)
			{
				int num = this.GetDiamond - this.UseDiamond;
				int num2 = User.Me.CurHero.Diamond - num;
				if (num2 > 0)
				{
					string reason = "wrongDiamond-" + num2.ToString();
					MonoSingleton<AntiCheatManager>.Instance.SendSuspection(reason);
				}
			}
		}

		/// <summary>
		/// Checks only items whose info has NeedRemain set; because of short-circuit evaluation,
		/// GetItemInfoByID runs only while accountEnable is true. The id must be in both item
		/// tables, or the indexer throws KeyNotFoundException.
		/// </summary>
		public void CheckItem(int id)
		{
			if (this.accountEnable && Singleton<ItemManager>.Instance.GetItemInfoByID(id).NeedRemain)
			{
				int num = this.ItemGetList[id] - this.ItemUseList[id];
				// Example: gained 30, used 10, held 25 gives excess 5, reported as
				// "wrongItem-<id>-5".
				int num2 = Singleton<ItemManager>.Instance.GetItemNumById(id) - num;
				if (num2 > 0)
				{
					string reason = "wrongItem-" + id.ToString() + "-" + num2.ToString();
					MonoSingleton<AntiCheatManager>.Instance.SendSuspection(reason);
				}
			}
		}

		/// <summary>
		/// Compares owned fragments with the gain total alone; GeniusUseList is not subtracted. The
		/// table lookup comes before the ownership test, so the id must be in GeniusGetList even
		/// when the hero does not own that genius.
		/// </summary>
		public void CheckGenius(int id)
		{
			if (this.accountEnable)
			{
				int num = this.GeniusGetList[id];
				GeniusInfo info = User.Me.CurHero.GeniusList.Find(t => t.Id == id);
				if (info != null)
				{
					// Example: GeniusGetList[7] = 12 and GetTotalFragNum = 15 gives excess 3,
					// reported as "wrongGenius-7-3".
					int num2 = info.GetTotalFragNum() - num;
					if (num2 > 0)
					{
						string reason = "wrongGenius-" + id.ToString() + "-" + num2.ToString();
						MonoSingleton<AntiCheatManager>.Instance.SendSuspection(reason);
					}
				}
			}
		}

		/// <summary>
		/// Same comparison for pets, against PetGetList only, and only when the pet is in
		/// CurrentPetList.
		/// </summary>
		public void CheckPet(int id)
		{
			if (this.accountEnable)
			{
				int num = this.PetGetList[id];
				PetInfo info = Singleton<PetManager>.Instance.CurrentPetList.Find(t => t.PetID == id);
				if (info != null)
				{
					int num2 = info.GetFragNum() - num;
					if (num2 > 0)
					{
						string reason = "wrongPet-" + id.ToString() + "-" + num2.ToString();
						MonoSingleton<AntiCheatManager>.Instance.SendSuspection(reason);
					}
				}
			}
		}

		/// <summary>
		/// Holdings are equipped plus bag, compared with gained minus used; the id must be a key in
		/// all four dictionaries. Example: gained 8, used 2, equipped 1, bag 6 gives excess 1,
		/// reported as "wrongJewel-&lt;id&gt;-1".
		/// </summary>
		public void CheckJewel(int id)
		{
			if (this.accountEnable)
			{
				int num = this.JewelGetList[id] - this.JewelUseList[id];
				int num2 = Singleton<JewelManager>.Instance.EquipedJewelList[id] + Singleton<JewelManager>.Instance.JewelsBag[id];
				int num3 = num2 - num;
				if (num3 > 0)
				{
					string reason = "wrongJewel-" + id.ToString() + "-" + num3.ToString();
					MonoSingleton<AntiCheatManager>.Instance.SendSuspection(reason);
				}
			}
		}

		/// <summary>
		/// Writes the counters and flags as one GameCountSaveData, then each table as a plain int
		/// dictionary under its own key, the same keys Load reads back. All of them are then passed
		/// to ServerDataManager.
		/// </summary>
		public void Save()
		{
			GameCountSaveData item = new GameCountSaveData();
			item.UseDiamond = this.UseDiamond;
			item.GetDiamond = this.GetDiamond;
			item.AccountEnable = this.accountEnable;
			item.OldAccountEnable = this.oldAccountEnable;
			LocalSaveDataManager.Instance.SaveHeroData("GameCountData", item);
			// Each ObscuredInt value is converted to a plain int for storage.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair in this.ItemUseList)
			{
				dictionary.Add(pair.Key, pair.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("ItemUseList", dictionary);
			Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair2 in this.ItemGetList)
			{
				dictionary2.Add(pair2.Key, pair2.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("ItemGetList", dictionary2);
			Dictionary<int, int> dictionary3 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair3 in this.GeniusUseList)
			{
				dictionary3.Add(pair3.Key, pair3.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("GeniusUseList", dictionary3);
			Dictionary<int, int> dictionary4 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair4 in this.GeniusGetList)
			{
				dictionary4.Add(pair4.Key, pair4.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("GeniusGetList", dictionary4);
			Dictionary<int, int> dictionary5 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair5 in this.PetGetList)
			{
				dictionary5.Add(pair5.Key, pair5.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("PetGetList", dictionary5);
			Dictionary<int, int> dictionary6 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair6 in this.JewelGetList)
			{
				dictionary6.Add(pair6.Key, pair6.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("JewelGetList", dictionary6);
			Dictionary<int, int> dictionary7 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair7 in this.JewelUseList)
			{
				dictionary7.Add(pair7.Key, pair7.Value);
			}
			LocalSaveDataManager.Instance.SaveHeroData("JewelUseList", dictionary7);
			// The argument order is item get, item use, genius get, genius use, pet get, jewel
			// get, jewel use, then the snapshot, which does not follow the numbering of the local
			// variables.
			Singleton<ServerDataManager>.Instance.SaveGameCountData(dictionary2, dictionary, dictionary4, dictionary3, dictionary5, dictionary6, dictionary7, item);
		}

		/// <summary>
		/// Builds the same snapshot and plain-int tables as Save, but returns them through out
		/// parameters and writes nothing locally or to the server.
		/// </summary>
		public void SaveWhenReborn(out GameCountSaveData gcsData, out Dictionary<int, int> getDic, out Dictionary<int, int> useDic, out Dictionary<int, int> geniusGetDic, out Dictionary<int, int> geniusUseDic, out Dictionary<int, int> petGetDic, out Dictionary<int, int> jewelGetDic, out Dictionary<int, int> jewelUseDic)
		{
			GameCountSaveData data = new GameCountSaveData();
			data.UseDiamond = this.UseDiamond;
			data.GetDiamond = this.GetDiamond;
			data.AccountEnable = this.accountEnable;
			data.OldAccountEnable = this.oldAccountEnable;
			gcsData = data;
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
			Dictionary<int, int> dictionary3 = new Dictionary<int, int>();
			Dictionary<int, int> dictionary4 = new Dictionary<int, int>();
			Dictionary<int, int> dictionary5 = new Dictionary<int, int>();
			Dictionary<int, int> dictionary6 = new Dictionary<int, int>();
			Dictionary<int, int> dictionary7 = new Dictionary<int, int>();
			foreach (KeyValuePair<int, ObscuredInt> pair in this.ItemUseList)
			{
				dictionary.Add(pair.Key, pair.Value);
			}
			useDic = dictionary;
			foreach (KeyValuePair<int, ObscuredInt> pair2 in this.ItemGetList)
			{
				dictionary2.Add(pair2.Key, pair2.Value);
			}
			getDic = dictionary2;
			foreach (KeyValuePair<int, ObscuredInt> pair3 in this.GeniusUseList)
			{
				dictionary3.Add(pair3.Key, pair3.Value);
			}
			geniusUseDic = dictionary3;
			foreach (KeyValuePair<int, ObscuredInt> pair4 in this.GeniusGetList)
			{
				dictionary4.Add(pair4.Key, pair4.Value);
			}
			geniusGetDic = dictionary4;
			foreach (KeyValuePair<int, ObscuredInt> pair5 in this.PetGetList)
			{
				dictionary5.Add(pair5.Key, pair5.Value);
			}
			petGetDic = dictionary5;
			foreach (KeyValuePair<int, ObscuredInt> pair6 in this.JewelGetList)
			{
				dictionary6.Add(pair6.Key, pair6.Value);
			}
			jewelGetDic = dictionary6;
			foreach (KeyValuePair<int, ObscuredInt> pair7 in this.JewelUseList)
			{
				dictionary7.Add(pair7.Key, pair7.Value);
			}
			jewelUseDic = dictionary7;
		}

		/// <summary>
		/// Restores the counters and flags, then each table. Dictionary keys come back as JSON
		/// object property names, so they are parsed with int.Parse, which throws on a key that is
		/// not numeric. Values are cast from JsonData to int.
		/// </summary>
		[SingletonData("LoadData", new string[0])]
		public void Load()
		{
			GameCountSaveData data = LocalSaveDataManager.Instance.LoadHeroData<GameCountSaveData>("GameCountData");
			// When no saved snapshot is returned, the counters and flags keep their current
			// values.
			if (data != null)
			{
				this.UseDiamond = data.UseDiamond;
				this.GetDiamond = data.GetDiamond;
				this.accountEnable = data.AccountEnable;
				this.oldAccountEnable = data.OldAccountEnable;
			}
			JsonData data2 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("ItemGetList");
			if (data2 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair in data2)
				{
					string s = pair.Key;
					int key = int.Parse(s);
					// Only ids already seeded by InitLocalData or RefreshData are restored; any
					// others in the save are ignored.
					if (this.ItemGetList.ContainsKey(key))
					{
						this.ItemGetList[key] = (int) pair.Value;
					}
				}
			}
			JsonData data3 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("ItemUseList");
			if (data3 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair2 in data3)
				{
					string str2 = pair2.Key;
					int num2 = int.Parse(str2);
					if (this.ItemUseList.ContainsKey(num2))
					{
						this.ItemUseList[num2] = (int) pair2.Value;
					}
				}
			}
			JsonData data4 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("GeniusGetList");
			if (data4 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair3 in data4)
				{
					string str3 = pair3.Key;
					int num3 = int.Parse(str3);
					if (this.GeniusGetList.ContainsKey(num3))
					{
						this.GeniusGetList[num3] = (int) pair3.Value;
					}
				}
			}
			JsonData data5 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("GeniusUseList");
			if (data5 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair4 in data5)
				{
					string str4 = pair4.Key;
					int num4 = int.Parse(str4);
					if (this.GeniusUseList.ContainsKey(num4))
					{
						this.GeniusUseList[num4] = (int) pair4.Value;
					}
				}
			}
			JsonData data6 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("PetGetList");
			if (data6 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair5 in data6)
				{
					string str5 = pair5.Key;
					int num5 = int.Parse(str5);
					if (this.PetGetList.ContainsKey(num5))
					{
						this.PetGetList[num5] = (int) pair5.Value;
					}
				}
			}
			JsonData data7 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("JewelGetList");
			if (data7 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair6 in data7)
				{
					string s = pair6.Key;
					int num6 = int.Parse(s);
					if (this.JewelGetList.ContainsKey(num6))
					{
						this.JewelGetList[num6] = (int) pair6.Value;
					}
				}
			}
			JsonData data8 = LocalSaveDataManager.Instance.LoadHeroData<JsonData>("JewelUseList");
			if (data8 != null)
			{
				foreach (KeyValuePair<string, JsonData> pair7 in data8)
				{
					string str7 = pair7.Key;
					int num7 = int.Parse(str7);
					if (this.JewelUseList.ContainsKey(num7))
					{
						this.JewelUseList[num7] = (int) pair7.Value;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same merge from a server payload, and only when it holds "gameCountData".
		/// There each table is stored as a JSON string, so it is turned back into text with
		/// ToString and parsed again before its keys are walked.
		/// </summary>
		public void LoadFromServer(JsonData json)
		{
			if (json.ContainsKey("gameCountData"))
			{
				JsonData data = json["gameCountData"];
				// The item, genius and pet tables are read without checking the key first, unlike
				// the jewel tables further down, which are read only when present and not null.
				JsonData data2 = JsonHelper.Deserialize<JsonData>(data["ItemGetList"].ToString());
				if (data2 != null)
				{
					foreach (KeyValuePair<string, JsonData> pair in data2)
					{
						string s = pair.Key;
						int key = int.Parse(s);
						if (this.ItemGetList.ContainsKey(key))
						{
							this.ItemGetList[key] = (int) pair.Value;
						}
					}
				}
				JsonData data3 = JsonHelper.Deserialize<JsonData>(data["ItemUseList"].ToString());
				if (data3 != null)
				{
					foreach (KeyValuePair<string, JsonData> pair2 in data3)
					{
						string str2 = pair2.Key;
						int num2 = int.Parse(str2);
						if (this.ItemUseList.ContainsKey(num2))
						{
							this.ItemUseList[num2] = (int) pair2.Value;
						}
					}
				}
				JsonData data4 = JsonHelper.Deserialize<JsonData>(data["GeniusGetList"].ToString());
				if (data4 != null)
				{
					foreach (KeyValuePair<string, JsonData> pair3 in data4)
					{
						string str3 = pair3.Key;
						int num3 = int.Parse(str3);
						if (this.GeniusGetList.ContainsKey(num3))
						{
							this.GeniusGetList[num3] = (int) pair3.Value;
						}
					}
				}
				JsonData data5 = JsonHelper.Deserialize<JsonData>(data["GeniusUseList"].ToString());
				if (data5 != null)
				{
					foreach (KeyValuePair<string, JsonData> pair4 in data5)
					{
						string str4 = pair4.Key;
						int num4 = int.Parse(str4);
						if (this.GeniusUseList.ContainsKey(num4))
						{
							this.GeniusUseList[num4] = (int) pair4.Value;
						}
					}
				}
				JsonData data6 = JsonHelper.Deserialize<JsonData>(data["PetGetList"].ToString());
				if (data6 != null)
				{
					foreach (KeyValuePair<string, JsonData> pair5 in data6)
					{
						string str5 = pair5.Key;
						int num5 = int.Parse(str5);
						if (this.PetGetList.ContainsKey(num5))
						{
							this.PetGetList[num5] = (int) pair5.Value;
						}
					}
				}
				if (data.ContainsKey("JewelGetList") && (data["JewelGetList"] != null))
				{
					JsonData data7 = JsonHelper.Deserialize<JsonData>(data["JewelGetList"].ToString());
					if (data7 != null)
					{
						foreach (KeyValuePair<string, JsonData> pair6 in data7)
						{
							string s = pair6.Key;
							int num6 = int.Parse(s);
							if (this.JewelGetList.ContainsKey(num6))
							{
								this.JewelGetList[num6] = (int) pair6.Value;
							}
						}
					}
				}
				if (data.ContainsKey("JewelUseList") && (data["JewelUseList"] != null))
				{
					JsonData data8 = JsonHelper.Deserialize<JsonData>(data["JewelUseList"].ToString());
					if (data8 != null)
					{
						foreach (KeyValuePair<string, JsonData> pair7 in data8)
						{
							string str7 = pair7.Key;
							int num7 = int.Parse(str7);
							if (this.JewelUseList.ContainsKey(num7))
							{
								this.JewelUseList[num7] = (int) pair7.Value;
							}
						}
					}
				}
				// The counters and flags come from the nested "GameCountData" entry and are
				// applied after all the tables.
				GameCountSaveData data9 = JsonHelper.Deserialize<GameCountSaveData>(data["GameCountData"].ToString());
				if (data9 != null)
				{
					this.UseDiamond = data9.UseDiamond;
					this.GetDiamond = data9.GetDiamond;
					this.accountEnable = data9.AccountEnable;
					this.oldAccountEnable = data9.OldAccountEnable;
				}
			}
		}
	}
}
