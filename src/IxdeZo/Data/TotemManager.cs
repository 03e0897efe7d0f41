/*
 * Owns the current hero's totem data: templates and cost tables loaded from config, the player's
 * own totems, and the ids of every pet placed in a totem. InitLocalData must run first, because
 * the load paths and new-hero setup both build from the templates. Loading rebuilds MyTotemList
 * from the local save or from server data. With no save it creates fresh copies and saves them.
 * Later changes are written back through SaveTotemData to local storage and the server.
 */
using System.Collections.Generic;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
    [LuaCallCSharp(GenFlag.No)]
    public class TotemManager : Singleton<TotemManager>
    {
        /// <summary>
        /// The current hero's totems, which are what SaveTotemData writes.
        /// </summary>
        public List<TotemInfo> MyTotemList;
        /// <summary>
        /// Templates keyed by TotemId, also used as the lookup source when save data is loaded.
        /// </summary>
        public Dictionary<int, TotemInfo> AllTotemInfoList;
        public Dictionary<int, int> TotemLevelUpCostInfo;
        public Dictionary<int, int> TotemRankUpCostInfo;
        public Dictionary<int,int> SlotUnlockLevel;
        /// <summary>
        /// Ids of pets sitting in any slot of MyTotemList's totems; TotemInfo.ChangePet keeps it
        /// current.
        /// </summary>
        public List<int> InsidePetIdList;

        public TotemManager()
        {
            MyTotemList = new List<TotemInfo>();
            AllTotemInfoList = new Dictionary<int, TotemInfo>();
            TotemLevelUpCostInfo =new Dictionary<int, int>();
            TotemRankUpCostInfo = new Dictionary<int, int>();
            SlotUnlockLevel = new Dictionary<int, int>();
            InsidePetIdList = new List<int>();
        }

        [SingletonData("Init", new string[] { })]
        public override void InitLocalData()
        {
            // A TotemId, level or rank repeated in config makes Dictionary.Add throw.
            MonoSingleton<LocalData>.Instance.TotemDataList.ForEach(t=>
            AllTotemInfoList.Add(t.TotemId,new TotemInfo(t)));
            MonoSingleton<LocalData>.Instance.TotemLevelUpDataList.ForEach(t=>
                TotemLevelUpCostInfo.Add(t.Level, t.MatNum));
            MonoSingleton<LocalData>.Instance.TotemRankUpDataList.ForEach(t =>
                TotemRankUpCostInfo.Add(t.Rank, t.MatNum));
            SlotUnlockLevel.Add(1,MonoSingleton<UniData>.Instance.TotemPetSlotUnlock1);
            SlotUnlockLevel.Add(2, MonoSingleton<UniData>.Instance.TotemPetSlotUnlock2);
            SlotUnlockLevel.Add(3, MonoSingleton<UniData>.Instance.TotemPetSlotUnlock3);
        }

        [SingletonData("NewHeroData", new string[] { })]
        public override void InitNewHeroData()
        {
            // Each new totem is a copy of its template with its own, empty pet slots.
            foreach (var tt in AllTotemInfoList.Values)
            {
                tt.SetBonusAttriBasedOnHero(User.Me.CurHero.HeroType);
                MyTotemList.Add(tt.GetCopy());
            }
        }

        public void SaveTotemData()
        {
            var dataList = new List<TotemSaveData>();
            foreach (var tt in MyTotemList)
            {
                dataList.Add(tt.GetSaveData());
            }
            // Every totem is written each time, to the hero's local save under "_TotemData" and to
            // the server.
            LocalSaveDataManager.Instance.SaveHeroData("_TotemData", dataList);
            Singleton<ServerDataManager>.Instance.SaveTotemData(dataList);
        }

        [SingletonData("LoadData", new string[] { "IxdeZo.Data.PetManager.LoadPetSaveData" })]
        public void LoadTotemData()
        {
            if (LocalSaveDataManager.Instance.ContainsKey("_TotemData"))
            {
                var dataList =
                    LocalSaveDataManager.Instance.LoadHeroDataList<TotemSaveData>("_TotemData");
                // MyTotemList and InsidePetIdList are cleared here before they are rebuilt.
                MyTotemList.Clear();
                InsidePetIdList.Clear();
                foreach (var data in dataList)
                {
                    // Saved pet ids are resolved against the hero's MyPetInfoList, so that list
                    // must be filled first or those slots come back empty.
                    MyTotemList.Add(new TotemInfo(data,User.Me.CurHero.MyPetInfoList));
                }
                //初始化InsidePetIdList
                foreach (var tt in MyTotemList)
                {
                    foreach (var pet in tt.InsidePetList)
                    {
                        if(pet.Value!=null)
                            InsidePetIdList.Add(pet.Value.PetID);
                    }
                }
            }
            else
            {
               // No local save means a new hero. Copies are made from the templates and saved at
               // once, so the next load takes the first branch.
               InitNewHeroData();
               SaveTotemData();
            }
        }

        public void LoadTotemDataFromServer(JsonData data)
        {
            // The same rebuild as LoadTotemData, but from the "TotemData" JSON field; a missing
            // field creates and saves new-hero totems.
            if (data.ContainsKey("TotemData"))
            {
                var dataList =
                    JsonHelper.JsonToClasses<TotemSaveData>(data["TotemData"].ToString());
                MyTotemList.Clear();
                foreach (var d in dataList)
                {
                    MyTotemList.Add(new TotemInfo(d, User.Me.CurHero.MyPetInfoList));
                }
                //初始化InsidePetIdList
                foreach (var tt in MyTotemList)
                {
                    foreach (var pet in tt.InsidePetList)
                    {
                        if (pet.Value != null)
                            InsidePetIdList.Add(pet.Value.PetID);
                    }
                }
            }
            else
            {
                InitNewHeroData();
                SaveTotemData();
            }
        }

        public float GetPetTotemBonus(PetInfo pet, int slotId)
        {
            var result = 0.0f;
            // The bonus is the pet's FightPower divided by the slot's full-bonus value, capped at
            // 1: 500 against 1000 gives 0.5 and 1500 gives 1. A slot id other than 1 to 3 gives 0.
            if (slotId == 1)
            {
                result = (float)pet.FightPower / (float)MonoSingleton<UniData>.Instance.FullBonusValue1; 
            }
            else if (slotId == 2)
            {
                result = (float) pet.FightPower/
                         (float)MonoSingleton<UniData>.Instance.FullBonusValue2;        
            }
            else if (slotId == 3)
            {
                result = (float) pet.FightPower/
                         (float)MonoSingleton<UniData>.Instance.FullBonusValue3; 
            }
            result = result >= 1 ? 1 : result;
            return result;
        }

        public int GetAllFightPower()
        {
            var total = 0;
            foreach (var totem in MyTotemList)
            {
                // EquipManager converts each totem's current bonus, pet scaling included, into
                // points, and those points are summed.
                total+= Singleton<EquipManager>.Instance.GetPoint(totem.GetCurBonusAttri());
            }
            return total;
        }
    }
}
