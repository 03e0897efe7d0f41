/*
 * Keeps the player's session state in one static User: the hero summaries returned by the server
 * and the hero now in play. CreateNewHero and SelectHero both take the template hero for a type
 * from HeroManager, copy it into CurHero, and set its name and UUID. Creation also prepares
 * starting data first and tells LocalDataManager afterwards. HeroBaseData carries level and power
 * as text and a fashion JSON string that GetFashionInfo turns into part IDs for each slot.
 * GetUnlockedSlotNum works out the save-slot count from the list.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo
{
    public class HeroBaseData
    {
        public string HeroUUID;
        public string HeroType;
        public string UserHeroId;
        /// <summary>
        /// GetUnlockedSlotNum parses this with int.Parse, which throws if the text isn't an
        /// integer.
        /// </summary>
        public string UserHeroLevel;
        public string UserHeroPower;
        public string UserHeroName;
        //几个属性作为升职的依据
        public float Strength;
        public float Agility;
        public float Intelligence;
        public float Spirit;
        public float Stamina;
        public float Luck;
        public bool IsUpgrade;

        public bool IsRevival;

        /// <summary>
        /// JSON list of FashionSaveData entries that GetFashionInfo reads.
        /// </summary>
        public string FSData;

        public int BodyId;

        /// <summary>
        /// Starts from BodyId, then looks up each saved fashion's definition and writes its PosId
        /// into the slot for its position. Positions outside the six cases are skipped, and a later
        /// entry for the same position overwrites an earlier one.
        /// </summary>
        public FashionCptData GetFashionInfo()
        {
            FashionCptData result = new FashionCptData();
            result.bodyID= BodyId;
            List<FashionSaveData> list = JsonHelper.JsonToClasses<FashionSaveData>(FSData);
            foreach (FashionSaveData data in list)
            {
                FashionInfo info = FashionManager.Instance.GetFashionById(data.FashionId);
                switch (info.FaPosition)
                {
                    case (FashionPos.Helmet):
                        result.helmetID = info.PosId;
                        break;
                    case (FashionPos.Mask):
                        result.maskID = info.PosId;
                        break;
                    case (FashionPos.Bracer):
                        result.bracerID = info.PosId;
                        break;
                    case (FashionPos.Weapon):
                        result.weaponID = info.PosId;
                        break;
                    case (FashionPos.Belt):
                        result.beltID = info.PosId;
                        break;
                    case (FashionPos.Wing):
                        result.wingID = info.PosId;
                        break;
                }
            }
            return result;
        }
    }

    [XLua.Hotfix]
    [LuaCallCSharp]
    public class User
    {

        #region 属性

        /// <summary>
        /// 玩家id 不是,不是,不是账号id,现在是Token
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Only CreateNewHero and SelectHero assign this.
        /// </summary>
        public HeroInfo CurHero { get; private set; }

        #endregion

        #region 成员

        /// <summary>
        /// Shared instance created when the type loads; its constructor gives it an empty hero
        /// list.
        /// </summary>
        public static User Me = new User();

        public List<HeroBaseData> HeroBaseList;
        #endregion

        #region 构造
        public User()
        {
            HeroBaseList = new List<HeroBaseData>();
        }
        #endregion

        #region 方法

        public void CreateNewHero(HeroType type, string userHeroName,string heroUUID)
        {
            //在创建英雄时，添加职业的初始装备
            LocalDataManager.Instance.SetHeroBasedData(type);

            // The dictionary indexer throws KeyNotFoundException if no template exists for the
            // type.
            HeroInfo sample = HeroManager.Instance.HeroTypeDic[type];
            HeroInfo theHero = sample.GetCopy();
            CurHero = theHero;
            CurHero.UserHeroName = userHeroName;
            CurHero.HeroUUID = heroUUID;
            CurHero.Diamond = sample.Diamond;
            // Runs last, after CurHero has its name, UUID and Diamond set.
            LocalDataManager.Instance.OnNewDataCreated();

        }

        /// <summary>
        /// Unlike CreateNewHero, this sets hero base data after CurHero is assigned, and it neither
        /// copies Diamond nor calls OnNewDataCreated.
        /// </summary>
        public void SelectHero(HeroType type, string userHeroName, string heroUUID)
        {
            HeroInfo sample = HeroManager.Instance.HeroTypeDic[type];
            HeroInfo theHero = sample.GetCopy();
            CurHero = theHero;
            CurHero.UserHeroName = userHeroName;
            CurHero.HeroUUID = heroUUID;
            Debug.Log("UUID is = "+ heroUUID);
            LocalDataManager.Instance.SetHeroBasedData(sample.HeroType);
       
        }

        /// <summary>
        /// 根据服务器返回的数据获取已经解锁的存档槽数量
        /// </summary>
        public int GetUnlockedSlotNum()
        {
            // Starts at one slot and adds at most one per loop, because each loop breaks at its
            // first match, so the result ranges from 1 to 4. An upgraded hero counts in both the
            // first and second loops. Example: heroes at level 25 (not upgraded) and level 5
            // (upgraded), none revived, give 1 + 1 + 1 + 0 = 3.
            int unlockedNum = 1;
            foreach (HeroBaseData data in HeroBaseList)
            {
                // The level is parsed before IsUpgrade is checked, so a hero with non-numeric
                // level text throws even if it is upgraded.
                if (int.Parse(data.UserHeroLevel) >= 20 || data.IsUpgrade)
                {
                    unlockedNum++;
                    break;
                }
            }
            foreach (HeroBaseData data in HeroBaseList)
            {
                if (data.IsUpgrade)
                {
                    unlockedNum++;
                    break;
                }
            }
            foreach (HeroBaseData data in HeroBaseList)
            {
                if (data.IsRevival)
                {
                    unlockedNum++;
                    break;
                }
            }
            return unlockedNum;
        }
        #endregion
    }
}
