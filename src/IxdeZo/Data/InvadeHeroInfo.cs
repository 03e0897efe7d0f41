/*
 * Builds a PVP opponent hero from server JSON. The constructor copies identity and growth data
 * from a base hero. RefreshPVPData then clears and reloads each subsystem in turn: talents,
 * attributes, equipment, skills, refine, fashion, artifacts, dungeon progress, pets, guild bonus,
 * jewels, fielded pets and totems. It finishes by computing final attributes and reading the arena
 * score fields. The overridden properties expose the loaded lists, and the jewel properties derive
 * new collections from the private jewel list on every access. The hero reports itself as a
 * monster with a role name built from its hero type.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.DataInterface;
using LitJson;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// 玩家角色信息
    /// </summary>
    public class InvadeHeroInfo : HeroInfo
    {
        /// <summary>
        /// Null until RefreshPVPData first runs, because the list is created lazily there.
        /// </summary>
        public override List<IPetData> MyPetList
        {
            get { return _myPetList;}
        }

        /// <summary>
        /// 神话宝石列表
        /// </summary>
        /// <value>My jewel list.</value>
        public override Dictionary<ObscuredInt, ObscuredInt> MyJewelList
        {
            get
            {
                // A new dictionary is built on each read, counting how many equipped jewels share
                // an id; for example, ids 3, 3 and 7 give {3: 2, 7: 1}.
                var idCountDic = new Dictionary<ObscuredInt, ObscuredInt>();
                foreach (var baseJewelInfo in _myJewelList)
                {
                    if (idCountDic.ContainsKey(baseJewelInfo.Id))
                    {
                        idCountDic[baseJewelInfo.Id]++;
                    }
                    else
                    {
                        idCountDic.Add(baseJewelInfo.Id, 1);
                    }
                }

                return idCountDic;
            }
        }

        /// <summary>
        /// 我的宝石技能列表
        /// </summary>
        /// <value>My jewel skill list.</value>
        public override List<JewelSkillInfo> MyJewelSkillList
        {
            get
            {
                // Only Super jewels contribute, each through its skill's GetCopy, so the returned
                // list is rebuilt on every read and is never the jewel's own skill object.
                var list = new List<JewelSkillInfo>();
                foreach (var baseJewelInfo in _myJewelList)
                {
                    if (baseJewelInfo.ThisJewelType == JewelType.Super)
                    {
                        list.Add(((SuperJewelInfo) baseJewelInfo).ThisSkill.GetCopy());
                    }
                }

                return list;
            }
        }

        public override List<TotemInfo> MyTotemInfo
        {
            get { return _myTotemInfo; }
        }

        /// <summary>
        /// Holds only the pets that RefreshPVPData found with at least one star; totems are built
        /// from this list.
        /// </summary>
        public override List<PetInfo> MyPetInfoList { get { return _myCurrentPetList; } }

        /// <summary>
        /// 玩家角色信息
        /// </summary>
        /// <param name="baseHero">Base hero.</param>
        public InvadeHeroInfo(HeroInfo baseHero)
        {
            attriGrowth = baseHero.AttriGrowth;
            ID = baseHero.ID;
            HeroName = baseHero.HeroName;
            HeroType = baseHero.HeroType;
            // Only identity and growth come from the base hero; everything else stays at its
            // defaults until RefreshPVPData is called.
            InitClassData();
        }
        /// <summary>
        /// 组队加成造成的伤害加成
        /// </summary>
        public float GuildDamageValue;
        /// <summary>
        /// 组队加成造成的生命值加成
        /// </summary>
        public float GuildHpValue;
        /// <summary>
        /// 这个升级数据跟之前的不一样
        /// </summary>
        protected int upgradeLevel;
        /// <summary>
        /// 玩家宝石列表
        /// </summary>
        private readonly List<JewelBaseInfo> _myJewelList = new List<JewelBaseInfo>();
        /// <summary>
        /// 宠物列表
        /// </summary>
        private List<IPetData> _myPetList;
        /// <summary>
        /// 玩家的图腾信息
        /// </summary>
        private readonly List<TotemInfo> _myTotemInfo = new List<TotemInfo>();
        /// <summary>
        /// 玩家出战的宠物
        /// </summary>
        private readonly List<PetInfo> _myCurrentPetList = new List<PetInfo>();

        /// <summary>
        /// 刷新竞技场数据
        /// </summary>
        /// <param name="data">Data.</param>
        public void RefreshPVPData(JsonData data)
        {
            // Required keys are read with the indexer and parsed directly, so a missing key or a
            // non-numeric value makes the whole refresh throw part-way; only Power, PetData and
            // TotemData are checked for presence first.
            HeroUUID = data["HeroUUID"].ToString();
            CurLevel = int.Parse(data["CurLevel"].ToString());
            UserHeroName = data["Name"].ToString();
            HeroType = (HeroType)System.Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            if (((IDictionary)data).Contains("Power"))
            {
                TotalPower = int.Parse(data["Power"].ToString());
            }

            //强化
            GeniusList.Clear();
            // Slots 1 to 6 are pre-created as empty, so slots absent from the server data stay
            // null rather than missing.
            GeniusSlotInfo.Clear();
            for (int i = 1; i <= 6; i++)
            {
                GeniusSlotInfo.Add(i, null);
            }
            JsonData dataGenius = data["GeniusData"];
            List<GeniusSaveData> geniusDataList = ServerDataHelper.LoadServerDataList<GeniusSaveData>(dataGenius, "GeniusData");
            {
                if (geniusDataList != null && geniusDataList.Count > 0)
                {
                    geniusDataList.ForEach(delegate (GeniusSaveData geSaveData)
                    {
                        GeniusList.Add(new GeniusInfo(geSaveData));
                    });
                }
            }
            List<GeniusSlotSaveData> geniusDataSlotList = ServerDataHelper.LoadServerDataList<GeniusSlotSaveData>(dataGenius, "GeniusSlotData");
            {
                if (geniusDataSlotList != null && geniusDataSlotList.Count > 0)
                {
                    foreach (var item in geniusDataSlotList)
                    {
                        // A SlotID of 0 marks an unslotted talent and is skipped; Find yields null
                        // when no loaded talent has the matching GeniusID, which leaves that slot
                        // empty.
                        if (item.SlotID != 0)
                        {
                            GeniusSlotInfo[item.SlotID] = GeniusList.Find(t => t.Id == item.GeniusID);
                        }
                    }
                }
            }
            //基础属性
            JsonData dataAttriData = data["AttriData"];
            userBaseFLAttribute.Strength = float.Parse(dataAttriData["Strength"].ToString());
            userBaseFLAttribute.Spirit = float.Parse(dataAttriData["Spirit"].ToString());
            userBaseFLAttribute.Intelligence = float.Parse(dataAttriData["Intelligence"].ToString());
            userBaseFLAttribute.Agility = float.Parse(dataAttriData["Agility"].ToString());
            userBaseFLAttribute.Stamina = float.Parse(dataAttriData["Stamina"].ToString());
            userBaseFLAttribute.Luck = float.Parse(dataAttriData["Luck"].ToString());

            //装备
            var equipData = ServerDataHelper.LoadServerDataList<EquipSaveData>(data, "EquipData");
            // EquipedList is not cleared, so each server item replaces only the entry at its own
            // EquipPosition.
            if (equipData != null && equipData.Count > 0)
            {
                foreach (var eu in equipData)
                {
                    var theEquip = new EquipInfo(eu, this);
                    EquipedList[theEquip.EquipPosition] = theEquip;
                }
            }

            //技能
            SkillList.Clear();
            JsonData dataSkillData = data["SkillData"];
            List<SkillSaveData> skillSaveList = ServerDataHelper.LoadServerDataList<SkillSaveData>(dataSkillData, "SkillData");
            List<SkillSlotSaveData> skillSaveSlotList = ServerDataHelper.LoadServerDataList<SkillSlotSaveData>(dataSkillData, "SkillSlotData");
            // SkillList is cleared just above, so LoadSkillData rebuilds skills and slots from
            // these two lists alone.
            LoadSkillData(skillSaveList, skillSaveSlotList);

            //精炼
            PosRefineData.Clear();
            JsonData dataRefineData = data["RefineData"];
            // The node's type is set to array before Count and positional indexing are used on it.
            dataRefineData.SetJsonType(JsonType.Array);
            for (int i = 0; i < dataRefineData.Count; i++)
            {
                JsonData dataObject = dataRefineData[i];
                var info = new RefineAttriSaveData();
                info.Position = dataObject["Position"].ToString();
                info.CurrentLevel = int.Parse(dataObject["CurrentLevel"].ToString());
                info.CurrentRank = int.Parse(dataObject["CurrentRank"].ToString());
                // Position is stored as text and must match an EquipPos name exactly, or
                // Enum.Parse throws.
                var pos = (EquipPos)System.Enum.Parse(typeof(EquipPos), info.Position);
                PosRefineData.Add(pos, new RefineInfo(info));
            }

            //时装
            var fashionData = ServerDataHelper.LoadServerDataList<FashionSaveData>(data, "FashionData");
            // Only the server fashion list is passed; the first argument is null.
            LoadFashionData(null, fashionData);
            //神器
            ArtifactList.Clear();
            JsonData dataArtifactData = data["ArtifactData"];
            dataArtifactData.SetJsonType(JsonType.Array);
            ArtifactList.Clear();
            for (int i = 0; i < dataArtifactData.Count; i++)
            {
                JsonData dataObject = dataArtifactData[i];
                var artifactInfo = new ArtifactInfo(new ArtifactSaveData()
                {
                    Id = int.Parse(dataObject["ArtifactId"].ToString()),
                    Level = int.Parse(dataObject["ArtifactLevel"].ToString()),
                    IsActivateAttri1 = bool.Parse(dataObject["IsActivateAttri1"].ToString()),
                    IsActivateAttri2 = bool.Parse(dataObject["IsActivateAttri2"].ToString()),
                    IsActivateAttri3 = bool.Parse(dataObject["IsActivateAttri3"].ToString()),
                    IsActivateAttri4 = bool.Parse(dataObject["IsActivateAttri4"].ToString()),
                });
                // Each artifact is given this hero as owner before it is added.
                artifactInfo.SetOwner(this);
                ArtifactList.Add(artifactInfo);
            }
            //英雄关卡通关进度
            DungeonPassList.Clear();
            // Every dungeon known to DungeonManager starts at progress 1; server entries below
            // then replace that default with the passed stage id.
            foreach (int dungeonid in Singleton<DungeonManager>.Instance.AllDungeonList.Keys)
            {
                DungeonPassList.Add(dungeonid, 1);
            }

            JsonData dataHeroDungeonData = data["HeroDungeonData"];
            dataHeroDungeonData.SetJsonType(JsonType.Array);
            for (int i = 0; i < dataHeroDungeonData.Count; i++)
            {
                JsonData dataObject = dataHeroDungeonData[i];
                int dungeonID = int.Parse(dataObject["DungeonId"].ToString());
                int passStageID = int.Parse(dataObject["PassStageId"].ToString());
                DungeonPassList[dungeonID] = passStageID;
            }
            
            //宠物栏位相关数据
            JsonData heroPetSlotData = data["HeroPetSlotData"];
            // Created on first refresh and cleared on later ones, so the same list instance is
            // kept across refreshes.
            if (_myPetList == null)
            {
                _myPetList = new List<IPetData>();
            }
            var tempList = new List<PetInfo>();
            List<PetSaveData> heroPetSlotList = JsonHelper.JsonToClasses<PetSaveData>(heroPetSlotData.ToString());
            _myPetList.Clear();
            // A PetInfo is made from every locally known pet, and each slot entry is then matched
            // to one by PetID, loaded via ResolveData and appended in server order.
            LocalData.Instance.AllPetData.ForEach(
                t => { tempList.Add(new PetInfo(t)); });
            foreach (var item in heroPetSlotList)
            {
                var theModel = tempList.Find(t => t.PetID == item.PetId);
                theModel.ResolveData(item);
                _myPetList.Add(theModel);
            }

            JsonData guildData = data["GuildData"];
            {
                // Both bonuses are fractions applied by UpdateFinalAttribute as multipliers of (1
                // + value).
                GuildHpValue = float.Parse(guildData["HPbonusValue"].ToString());
                GuildDamageValue = float.Parse(guildData["DMGbonusValue"].ToString());
            }
            //宝石
            JsonData dataJewelData = data["JewelData"];
            List<EquipJewelSaveData> jewelDataList =
                JsonHelper.JsonToClasses<EquipJewelSaveData>(dataJewelData.ToString());
            // The jewel list is cleared only when the server list parses to non-null; otherwise
            // the jewels from the previous refresh remain.
            if (jewelDataList != null)
            {
                _myJewelList.Clear();
                foreach (var jewelData in jewelDataList)
                {
                    //获取装备的位置
                    EquipPos pos = (EquipPos) System.Enum.Parse(typeof(EquipPos), jewelData.EquipPos);
                    //获取配件信息
                    var jewelIDsString = jewelData.JewelIDs;
                    //把字符串反序列化成json对象
                    var jewelJson = JsonHelper.Deserialize<JsonData>(jewelIDsString);
                    //遍历json对象，获取宝石的id
                    if (jewelJson != null)
                    {
                        // JewelIDs is itself a JSON string; every non-empty value in it is parsed
                        // as a jewel id and looked up in JewelManager, so an unknown id throws.
                        foreach (KeyValuePair<string, JsonData> keyValuePair in (IEnumerable)jewelJson)
                        {
                            if (!string.IsNullOrEmpty(keyValuePair.Value.ToString()))
                            {
                                //获取id
                                int jewelId = int.Parse(keyValuePair.Value.ToString());
                                //获取到宝石信息
                                var jewel = Singleton<JewelManager>.Instance.AllJewelList[jewelId];
                                // The jewel receives _myJewelList, which MyJewelList and
                                // MyJewelSkillList read.
                                jewel.EquipJewel(_myJewelList);
                            }
                        }
                    }
                }
            }
            

            
            //宠物
            _myCurrentPetList.Clear();
            if (data.ContainsKey("PetData"))
            {
                var serverjson = data["PetData"];
                var petList = JsonHelper.JsonToClasses<PetSaveData>(serverjson.ToString());
                if (petList != null)
                {
                    var tempPetList = new Dictionary<int, PetInfo>();
                    foreach (var pair in Singleton<PetManager>.Instance.TempPetList)
                    {
                        // Pets are loaded into GetCopy results rather than into the manager's
                        // TempPetList entries.
                        tempPetList.Add(pair.Key,pair.Value.GetCopy());
                    }
                    petList.ForEach(t =>
                    {
                        // Each server PetId must exist among the templates, because indexing this
                        // local dictionary with an unknown key throws KeyNotFoundException.
                        tempPetList[t.PetId].ResolveData(t);
                    });
                    foreach (var pair in tempPetList)
                    {
                        pair.Value.FixPetLevel();
                        // Only pets with at least one star after FixPetLevel are fielded.
                        if (pair.Value.CurrentStar >=1)
                        {
                            // This list is cleared above, so refreshing twice does not add the
                            // pets again.
                            _myCurrentPetList.Add(pair.Value);
                        }
                    }
                }
            }
            //图腾
            _myTotemInfo.Clear();
            if (((IDictionary)data).Contains("TotemData"))
            {
                var serverjson = data["TotemData"];
                var totemList = JsonHelper.JsonToClasses<TotemSaveData>(serverjson.ToString());
                if (totemList != null)
                {
                    foreach (var totemSaveData in totemList)
                    {
                        // Totems are built from the fielded pets, so pet data must be loaded
                        // first; this list is cleared above before each refresh.
                        _myTotemInfo.Add(new TotemInfo(totemSaveData, MyPetInfoList));
                    }
                }
            }


            // Attributes are recalculated only after every subsystem and the guild bonus have been
            // loaded, so the result reflects all of them.
            UpdateFinalAttribute();
            BonusScore = int.Parse(data["BonusScore"].ToString()); //积分
            WinCount = int.Parse(data["WinCount"].ToString());     //胜场
            LoseCount = int.Parse(data["LoseCount"].ToString());   //败场
        }

        public override void UpdateFinalAttribute()
        {
            UpdateUniversalData();
            // The guild bonuses scale the values produced by UpdateUniversalData: with HP 1000 and
            // GuildHpValue 0.1, HP becomes 1100, and both attack stats scale by GuildDamageValue.
            finalAttribute.HP = (float) finalAttribute.HP * (1 + GuildHpValue);
            finalAttribute.PhyAttack = (float) finalAttribute.PhyAttack * (1 + GuildDamageValue);
            finalAttribute.MagAttack = (float) finalAttribute.MagAttack * (1 + GuildDamageValue);
        }

        public override string RoleName
        {
            // The prefix is joined to the enum name, giving for example "PVPEnemy_" followed by
            // the HeroType member name.
            get { return "PVPEnemy_" + HeroType.ToString(); }
        }

        public override RoleTypeEnum RoleType
        {
            get { return RoleTypeEnum.Monster; }
        }

        public override List<ISkillData> MySkillList
        {
            get
            {
                // The list is filled from the selected skills in SkillList only while it is empty;
                // once it has entries, the same list is returned unchanged.
                if (_mySkillList.Count == 0)
                {
                    _mySkillList.Clear();
                    SkillList.FindAll(t => t.IsSelect).ForEach(
                        SInfo => { _mySkillList.Add(SInfo); });
                    return _mySkillList;
                }
                return _mySkillList;
            }
        }
        /// <summary>
        /// For a non-negative value this is half rounded up: 5 gives 2 + 1 = 3, and 4 gives 2 + 0 =
        /// 2.
        /// </summary>
        public override int UpgradeLevel { get { return upgradeLevel/2 + upgradeLevel%2; } }

        /// <summary>
        /// This is the raw upgrade value, unlike UpgradeLevel, which halves it.
        /// </summary>
        public int TotalLevel { get { return upgradeLevel; } }
    }
}
