/*
 * Picks rewards for secret stages in two weighted rolls over tables loaded from LocalData.
 * InitLocalData turns the raw rows into SecretDropInfo entries and one SecretStageDropInfo per
 * stage, keyed by stage id. GetRandomDrop rolls a drop group from the stage's group chances, then
 * GetRandomDropInGroup rolls one entry inside that group and builds a CommonRewardData for its
 * reward type. Equipment rewards go through GetEquipForStage, which rolls a level band and a color
 * from the stage's chest weights and asks EquipManager to create the piece. If InitLocalData has
 * not filled both tables, GetRandomDrop logs an error and returns null.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using BestHTTP.JSON;
using IxdeZo.Data;
using LitJson;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One row of per-stage chest settings: SameLevel and HighLevel weigh the level band, the five
    /// color fields weigh equipment quality, and SameType is inverted into the freeType flag in
    /// GetEquipForStage.
    /// </summary>
    [Serializable]
    public class StageChestEquipData
    {
        public int StageId;

        public int SameLevel;

        public int HighLevel;

        public bool SameType;

        public int WhiteEquip;

        public int GreenEquip;

        public int BlueEquip;

        public int PurpleEquip;

        public int OrangeEquip;
    }

    /// <summary>
    /// Raw drop row as loaded; Type holds the name of a CommonRewardType member and ChanceInGroup
    /// is a fraction of 1 within its group.
    /// </summary>
    [Serializable]
    public class SecretDropData
    {
        public int GroupId;

        public string Type;

        public int RealId;

        public int RewardNum;

        public float ChanceInGroup;
    }

    public class SecretDropInfo
    {
        public int GroupId;
        public CommonRewardType DropType;
        public int RealId;
        public int RewardNum;
        public float ChanceInGroup;
        /// <summary>
        /// Enum.Parse is case-sensitive and throws if Type names no CommonRewardType member, so one
        /// bad row stops InitLocalData.
        /// </summary>
        public SecretDropInfo(SecretDropData dropData)
        {
            this.GroupId = dropData.GroupId;
            this.DropType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), dropData.Type);
            this.RealId = dropData.RealId;
            this.RewardNum = dropData.RewardNum;
            this.ChanceInGroup = dropData.ChanceInGroup;
        }
    }

    /// <summary>
    /// GDropData is a comma-separated list of groupId#chance pairs, parsed by SecretStageDropInfo.
    /// </summary>
    [Serializable]
    public class SecretStageDropData
    {
        /// <summary>
        /// 神秘关卡ID
        /// </summary>
        public int SSId;
        /// <summary>
        /// 掉落表id
        /// </summary>
        public string GDropData;
    }

    public class SecretStageDropInfo
    {   
        public int SSId;
        /// <summary>
        /// DropID, pro
        /// </summary>
        public Dictionary<int, float> DropDic = new Dictionary<int, float>();
        public SecretStageDropInfo(SecretStageDropData data)
        {
            this.SSId = data.SSId;
            // Parses "101#0.3,102#0.7" into {101: 0.3, 102: 0.7}; chances use the invariant
            // culture, so a dot is the decimal separator on every device. A malformed pair makes
            // int.Parse or float.Parse throw, and a repeated group id makes Dictionary.Add throw.
            string[] arrayGroupChance = data.GDropData.Split(',');
            for (int i = 0; i < arrayGroupChance.Length; i++)
            {
                var arrayIDchance = arrayGroupChance[i].Split('#');
                var id = int.Parse(arrayIDchance[0]);
                var pro = float.Parse(arrayIDchance[1], CultureInfo.InvariantCulture);
                this.DropDic.Add(id, pro);
            }
        }
    }

    [LuaCallCSharp]
    [Hotfix]
    public class EDDropManager : Singleton<EDDropManager>
    {
        /// <summary>
        /// Every drop row of every group; GetRandomDropInGroup filters it by GroupId on each call.
        /// </summary>
        public List<SecretDropInfo> DropInfoList;
        /// <summary>
        /// Keyed by SSId; a repeated SSId in the source list makes Add in InitLocalData throw.
        /// </summary>
        public Dictionary<int, SecretStageDropInfo> StageDropTable;

        public EDDropManager()
        {
            DropInfoList = new List<SecretDropInfo>();
            StageDropTable = new Dictionary<int, SecretStageDropInfo>();
        }

        /// <summary>
        /// The attribute ties this method to the "Init" step and names the InitLocalData methods of
        /// the item, equip, genius, jewel, pet and fashion managers; GetRandomDropInGroup reads
        /// genius and item data when it builds rewards.
        /// </summary>
        [SingletonData("Init", new string[] {"IxdeZo.Data.ItemManager.InitLocalData",
                                             "IxdeZo.Data.EquipManager.InitLocalData",
                                             "IxdeZo.Data.GeniusManager.InitLocalData",
                                             "IxdeZo.Data.JewelManager.InitLocalData",
                                             "IxdeZo.Data.PetManager.InitLocalData",
                                             "IxdeZo.Data.FashionManager.InitLocalData"})]
        public override void InitLocalData()
        {
            // Both DropInfoList and StageDropTable are cleared, so a second init rebuilds them.
            DropInfoList.Clear();
            StageDropTable.Clear();
            foreach (SecretDropData dropData in MonoSingleton<LocalData>.Instance.SecretDropDataList)
            {
                DropInfoList.Add(new SecretDropInfo(dropData));
            }
            foreach (var stageDropData in MonoSingleton<LocalData>.Instance.SecretStageDropDataList)
            {
                StageDropTable.Add(stageDropData.SSId, new SecretStageDropInfo(stageDropData));
            }
        }

        /// <summary>
        /// 获取秘境关卡掉落
        /// </summary>
        /// <param name="ssId"></param>
        /// <returns></returns>
        public CommonRewardData GetRandomDrop(int ssId)
        {
            if (!StageDropTable.ContainsKey(ssId))
            {
                Debug.LogError("该关卡未指定掉落表: 关卡" + ssId);
                return null;
            }
            var sstageDropInfo = StageDropTable[ssId];
            // ran is in 1..10000 and each group's chance is scaled to an integer share of 10000.
            // With {101: 0.3, 102: 0.7} and ran 5000: 5000 - 3000 = 2000 stays positive, then 2000
            // - 7000 is negative, so group 102 wins.
            int ran = UnityEngine.Random.Range(1, 10001);//掉宝组概率总和为10000
            int dropGroupId = -1;
            foreach (var pair in sstageDropInfo.DropDic)
            {
                // The cast truncates, so 0.33335 counts as 3333; if the scaled shares add up to
                // less than ran, no group is picked and the method returns null below.
                ran -= (int)(pair.Value * 10000);
                if (ran <= 0)
                {
                    dropGroupId = pair.Key;
                    break;
                }
            }

            if (dropGroupId == -1)
            {
                Debug.LogError("该关卡指定的概率总和不为1: 关卡" + ssId);
                return null;
            }
            return GetRandomDropInGroup(dropGroupId);
        }

        /// <summary>
        /// 从掉落组中随机出奖励
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public CommonRewardData GetRandomDropInGroup(int groupId)
        {
            // An unknown groupId gives an empty list, so the loop picks nothing and the method
            // logs an error and returns null.
            List<SecretDropInfo> dropGroup = DropInfoList.FindAll((dropData) =>
            {
                return dropData.GroupId == groupId;
            });

            int randomInt = UnityEngine.Random.Range(1, 10001);//掉宝组概率总和为10000
            SecretDropInfo selectedDropInfo = null;
            foreach (SecretDropInfo dropInfo in dropGroup)
            {
                // Same cumulative subtraction as in GetRandomDrop: entries are taken in list
                // order, each claiming ChanceInGroup * 10000 of the 1..10000 roll.
                randomInt -= (int)(dropInfo.ChanceInGroup * 10000);
                if (randomInt <= 0)
                {
                    selectedDropInfo = dropInfo;
                    break;
                }
            }

            if (selectedDropInfo == null)
            {
                Debug.LogError("该掉落组指定的概率总和不为1: 掉落组" + groupId);
                return null;
            }

            CommonRewardData reward = null;
            switch (selectedDropInfo.DropType)
            {
                case CommonRewardType.Genius:
                    // Genius grants a count of 1 regardless of RewardNum, while GeniusFrag uses
                    // RewardNum; both pass GetCopy() of the genius info found by RealId.
                    reward = new CommonRewardData(CommonRewardType.Genius, GeniusManager.Instance.GetGeniusInfoById(selectedDropInfo.RealId).GetCopy(), 1);
                    break;

                case CommonRewardType.GeniusFrag:
                    reward = new CommonRewardData(CommonRewardType.GeniusFrag, GeniusManager.Instance.GetGeniusInfoById(selectedDropInfo.RealId).GetCopy(), selectedDropInfo.RewardNum);
                    break;

                case CommonRewardType.Item:
                    reward = new CommonRewardData(CommonRewardType.Item, ItemManager.Instance.GetItemInfoByID(selectedDropInfo.RealId), selectedDropInfo.RewardNum);
                    break;

                case CommonRewardType.Gold:
                    // Gold ignores RealId and RewardNum and scales with hero level: level 10 gives
                    // 5 * 100 + 7000 + 1500 = 9000 gold.
                    var heroLevel = (int)User.Me.CurHero.CurLevel;
                    var availableGold = 5 * heroLevel * heroLevel + 700 * heroLevel + 1500;//根据角色等级动态计算
                    reward = new CommonRewardData(CommonRewardType.Gold, availableGold);
                    break;

                case CommonRewardType.Diamond:
                    // The diamond amount is rolled fresh and ignores RewardNum.
                    var getDia = UnityEngine.Random.Range(5, 11);//[5,10]
                    reward = new CommonRewardData(CommonRewardType.Diamond, getDia);
                    break;

                case CommonRewardType.Equip:
                    // Equip ignores RealId and rolls a new piece from the hero's highest reached
                    // stage.
                    reward = new CommonRewardData(CommonRewardType.Equip, GetEquipForStage((int)User.Me.CurHero.CurMaxStage));
                    break;

                case CommonRewardType.PetFrag:
                    reward = new CommonRewardData(CommonRewardType.PetFrag, selectedDropInfo.RealId, selectedDropInfo.RewardNum);
                    break;

                case CommonRewardType.Pet:
					reward = RewardHelper.GetCommonReward(CommonRewardType.Pet, selectedDropInfo.RealId, selectedDropInfo.RewardNum);
                    break;

                case CommonRewardType.Jewel:
                    reward = RewardHelper.GetCommonReward(CommonRewardType.Jewel, selectedDropInfo.RealId, selectedDropInfo.RewardNum);
                    break;
                default:
                    // Pet, Jewel and every other type go through RewardHelper.GetCommonReward with
                    // RealId and RewardNum.
                    reward = RewardHelper.GetCommonReward(selectedDropInfo.DropType, selectedDropInfo.RealId, selectedDropInfo.RewardNum);
                    break;
            }
            return reward;
        }

        /// <summary>
        /// Looks up the chest row and stage info for stageId, then makes two weighted picks through
        /// RandomHelper: first the level band (id 1 is EDropLevel minus 5, id 2 is EDropLevel),
        /// then a color id from 1 to 5 that is cast to EquipColor.
        /// </summary>
        public EquipInfo GetEquipForStage(int stageId)
        {
            StageChestEquipData equipData = MonoSingleton<LocalData>.Instance.StageChestEquipDataList.Find((t) =>
            {
                return t.StageId == stageId;
            });
            StageInfo stageInfo = Singleton<StageManager>.Instance.StageInfoList.Find((t) =>
            {
                return t.ID == stageId;
            });
            RandomObject randomSameLevel = new RandomObject();
            randomSameLevel.Id = 1;
            randomSameLevel.Weight = equipData.SameLevel;
            RandomObject randomHighLevel = new RandomObject();
            randomHighLevel.Id = 2;
            randomHighLevel.Weight = equipData.HighLevel;

            List<RandomObject> listTypeRandom = new List<RandomObject>();
            // Zero or negative weights are left out of the pick entirely.
            if (randomSameLevel.Weight > 0)
                listTypeRandom.Add(randomSameLevel);
            if (randomHighLevel.Weight > 0)
                listTypeRandom.Add(randomHighLevel);

            var chooseType = RandomHelper.GetRandomList(listTypeRandom, 1)[0].Id;
            int level = 0;
            if (chooseType == 1)
            {
                level = stageInfo.EDropLevel - 5;
            }
            else
            {
                level = stageInfo.EDropLevel;
            }
            // Clamps to at least 1: EDropLevel 3 on the lower band gives -2, which becomes 1.
            if (level <= 0)
                level = 1;

            RandomObject randomWhite = new RandomObject();
            randomWhite.Id = 1;
            randomWhite.Weight = equipData.WhiteEquip;
            RandomObject randomGreen = new RandomObject();
            randomGreen.Id = 2;
            randomGreen.Weight = equipData.GreenEquip;
            RandomObject randomBlue = new RandomObject();
            randomBlue.Id = 3;
            randomBlue.Weight = equipData.BlueEquip;
            RandomObject randomPurple = new RandomObject();
            randomPurple.Id = 4;
            randomPurple.Weight = equipData.PurpleEquip;
            RandomObject randomOrange = new RandomObject();
            randomOrange.Id = 5;
            randomOrange.Weight = equipData.OrangeEquip;

            List<RandomObject> listColorRandom = new List<RandomObject>();
            if (randomWhite.Weight > 0)
                listColorRandom.Add(randomWhite);
            if (randomGreen.Weight > 0)
                listColorRandom.Add(randomGreen);
            if (randomBlue.Weight > 0)
                listColorRandom.Add(randomBlue);
            if (randomPurple.Weight > 0)
                listColorRandom.Add(randomPurple);
            if (randomOrange.Weight > 0)
                listColorRandom.Add(randomOrange);

            // Color ids follow the field order white, green, blue, purple, orange, so the cast
            // depends on EquipColor using 1 to 5 in that order.
            var chooseColor = RandomHelper.GetRandomList(listColorRandom, 1)[0].Id;

            var freeType = !equipData.SameType;
            EquipInfo equip = Singleton<EquipManager>.Instance.CreateEquip(level, (EquipColor)chooseColor, freeType);

            return equip;
        }
    }
}
