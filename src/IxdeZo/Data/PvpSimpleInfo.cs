/*
 * Builds a hero profile for a PvP opponent in one of three ways: from a server JSON object, from
 * explicit values, or empty. Callers then refill its detail, genius slots, fashion, pets and guild
 * data from later JSON payloads. Each Refresh method clears and rebuilds its own collection, so a
 * repeat call replaces the data rather than appending to it. The raw upgrade level is stored once
 * and read through three derived views.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace IxdeZo.Data
{
    public class PvpSimpleInfo : HeroInfo {
        /// <summary>
        /// Every listed key is read. The numeric fields go through int.Parse, so any value that is
        /// not an integer string throws, and HeroType must name a member of the enum or give its
        /// number.
        /// </summary>
        public PvpSimpleInfo(JsonData data)
        {
            Debug.LogError(data.ToString());
            this.HeroUUID = data["HeroUUID"].ToString();
            this.FightPower = int.Parse(data["Power"].ToString());
            this.UserHeroName = data["Name"].ToString();
            this.HeroType =
                (IxdeZo.Data.HeroType)
                    Enum.Parse(typeof (IxdeZo.Data.HeroType), data["HeroType"].ToString());
            this.CurLevel = int.Parse(data["CurLevel"].ToString());
            this.CurrentPvpRank = int.Parse(data["PvpRank"].ToString());
            this.CardType = int.Parse(data["CardType"].ToString());
            this.Privilege = int.Parse(data["Privilege"].ToString());
            this.upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            this.CurMaxStage = int.Parse(data["CurMaxStage"].ToString());
            this.BonusScore = int.Parse(data["BonusScore"].ToString());
            
        }

        public PvpSimpleInfo(string uuId, int fightPower, string name, HeroType heroType, int curLevel, int pvpRank,int cardType,int privilege ,int upgradeLevel,int curMaxStage,int bonusScore)
        {
            this.HeroUUID = uuId;
            this.FightPower = fightPower;
            this.UserHeroName = name;
            this.HeroType = heroType;
            this.CurLevel = curLevel;
            this.CurrentPvpRank = pvpRank;
            this.CardType = cardType;
            this.Privilege = privilege;
            this.upgradeLevel = upgradeLevel;
            this.CurMaxStage = curMaxStage;
            this.BonusScore = bonusScore;
        }

        public PvpSimpleInfo()
        {
            
        }

        public int FightPower { get; set; } //战力
        public int CardType;
        public int Privilege;
        /// <summary>
        ///     PVP 宠物信息
        /// </summary>
        private Dictionary<int, PetInfo> currentPetSlot;

        /// <summary>
        /// Stays null until RefreshPetData runs for the first time.
        /// </summary>
        public override Dictionary<int, PetInfo> CurrentPetSlot
        {
            get { return currentPetSlot; }
        }
        protected int upgradeLevel;
        /// <summary>
        /// Half of the raw value rounded up: raw 7 gives 3 + 1 = 4, while RebornLevel gives 3 and
        /// TotalLevel returns the raw 7.
        /// </summary>
        public override int UpgradeLevel
        {
            get { return upgradeLevel / 2 + upgradeLevel % 2; }
        }
        public int RebornLevel{
            get { return upgradeLevel/2; }
        }

        public int TotalLevel{
            get { return upgradeLevel; }
        }



        /// <summary>
        /// Reads and writes the inherited curMaxStage field directly.
        /// </summary>
        public override ObscuredInt CurMaxStage
        {
            get {
                return curMaxStage;
            }
            set {
                curMaxStage = value;
            }
        }

        /// <summary>
        ///     刷新详情
        /// </summary>
        /// <param name="curStage"></param>
        /// <param name="pvpRank"></param>
        public void RefreshDetail(int curStage, int pvpRank,int Bonus)
        {
            CurrentPvpRank = pvpRank;
            // The int argument converts implicitly to ObscuredInt for this setter.
            CurMaxStage = curStage;
            BonusScore = Bonus;

        }

        /// <summary>
        /// 刷新基因
        /// </summary>
        /// <param name="data"></param>
        public void RefreshGeniusSlot(JsonData data)
        {
            // The genius list is rebuilt first because the slot lookups below search it by Id.
            GeniusList.Clear();
            var geList = ServerDataHelper.LoadServerDataList<GeniusSaveData>(data, "GeniusData");
            if (geList != null && geList.Count > 0)
            {
                geList.ForEach(geSaveData =>
                {
                    GeniusList.Add(new GeniusInfo(geSaveData));
                });
            }
            // Slots 1 to 6 are reset to null, so any slot missing from the data ends up empty.
            // Clearing first also keeps Add from hitting a key that is already present.
            GeniusSlotInfo.Clear();
            for (var i = 1; i <= 6; i++)
            {
                GeniusSlotInfo.Add(i, null);
            }
            var geSlotList = ServerDataHelper.LoadServerDataList<GeniusSlotSaveData>(data, "GeniusSlotData");
            if (geSlotList != null&&geSlotList.Count > 0)
            {
                foreach (var item in geSlotList)
                {
                    // Slot IDs outside 1 to 6 are skipped. A GeniusID with no match in the list
                    // leaves that slot null, because List.Find returns null when nothing matches.
                    if (GeniusSlotInfo.ContainsKey(item.SlotID))
                    {
                        GeniusSlotInfo[item.SlotID] = GeniusList.Find(t => t.Id == item.GeniusID);
                    }
                }
            }
        }

        public void RefreshFashionData(JsonData data)
        {
            // Cleared before the six Add calls because Dictionary.Add throws on a key that is
            // already present when this method runs again.
            BodyFashionList.Clear();
            BodyFashionList.Add(FashionPos.Belt, null);
            BodyFashionList.Add(FashionPos.Bracer, null);
            BodyFashionList.Add(FashionPos.Helmet, null);
            BodyFashionList.Add(FashionPos.Mask, null);
            BodyFashionList.Add(FashionPos.Weapon, null);
            BodyFashionList.Add(FashionPos.Wing, null);

            var fashionSaveDataList = ServerDataHelper.LoadServerDataList<FashionSaveData>(data, "FashionData");

            LoadFashionData(null, fashionSaveDataList);
        }

        public void RefreshPetData(JsonData data)
        {
            var heroPetSlotData = data["HeroPetSlotData"];

            var tempList = new List<PetInfo>();

            var savePetDataList = JsonHelper.JsonToClasses<PetSaveData>(heroPetSlotData.ToString());

            // Fresh PetInfo objects are made from the local pet data on every call, and the
            // matched ones are then filled from the saved slot entries.
            MonoSingleton<LocalData>.Instance.AllPetData.ForEach(t => { tempList.Add(new PetInfo(t)); });

            if (currentPetSlot == null)
            {
                currentPetSlot = new Dictionary<int, PetInfo>();
            }
            currentPetSlot.Clear();
            
            // Slot keys count from 1 in the order of the saved list: two saved entries become
            // slots 1 and 2.
            var index = 1;
            foreach (var item in savePetDataList)
            {
                
                // Each saved PetId must match a local pet; with no match, Find returns null and
                // ResolveData is then called on that null.
                var pi = tempList.Find(t => t.PetID == item.PetId);

                pi.ResolveData(item);

              
                currentPetSlot.Add(index,pi);
                index++;
            }
        }

        public void RefreshGuildData(JsonData data)
        {
            // Created on first use and reused by later calls.
            if (MySimpleGuildData == null)
            {
                MySimpleGuildData = new SimpleGuildData();
            }

            var guildData = data["GuildData"];
         
            MySimpleGuildData.IsInGuild = bool.Parse(guildData["IsInGuild"].ToString());
            // Icon, level and name are read only for a guild member; otherwise they keep their
            // earlier values.
            if (MySimpleGuildData.IsInGuild)
            {
                MySimpleGuildData.GuildIconID = int.Parse(guildData["GuildIconID"].ToString());
                MySimpleGuildData.GuildLevel = int.Parse(guildData["GuildLevel"].ToString());
                MySimpleGuildData.GuildName = guildData["GuildName"].ToString();
                MySimpleGuildData.IsInGuild = bool.Parse(guildData["IsInGuild"].ToString());
            }
        }

    }
}
