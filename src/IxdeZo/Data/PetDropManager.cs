using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One row of the pet drop table: drop Id belongs to drop event EventId and gives RewardNum of
    /// the CommonRewardType named by Type (RewardId for items, pets, geniuses). Weight is its
    /// share within the event, DrawingWeight its weight once it stands on the pet drawing board.
    /// </summary>
    [Serializable]
    public class PetDropData
    {
        public int Id;
        public int EventId;
        public string Type;
        public int RewardId;
        public int RewardNum;
        public int Weight;
        public int DrawingWeight;
    }

    /// <summary>One drop of a drop event, with its reward.</summary>
    public class PetDropInfo : RandomObject
    {
        public int EventId;

        public PetDropInfo(PetDropData data)
        {
            Id = data.Id;
            EventId = data.EventId;
            Weight = data.Weight;
            DrawingWeight = data.DrawingWeight;
            TheReward = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.Type), data.RewardId, data.RewardNum);
        }

        public CommonRewardData TheReward { get; private set; }

        public int DrawingWeight { get; private set; }
    }

    /// <summary>A drop event: the drops it chooses from.</summary>
    public class PetDropEventInfo
    {
        public int EventId;

        public List<PetDropInfo> DropList = new List<PetDropInfo>();

        public PetDropEventInfo(int eventId)
        {
            EventId = eventId;
        }
    }

    /// <summary>
    /// Weighted drops for the pet drawing board, pet eggs and gifts and the secret stage cards.
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    public class PetDropManager : Singleton<PetDropManager>
    {
        public List<PetDropInfo> TheDropList { get; set; }

        public List<PetDropEventInfo> AllDropEvent { get; set; }

        public PetDropManager()
        {
            TheDropList = new List<PetDropInfo>();
            AllDropEvent = new List<PetDropEventInfo>();
        }

        /// <summary>Rewards are built from the item, genius, pet and fashion tables.</summary>
        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData",
                       "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData",
                       "IxdeZo.Data.PetManager.InitLocalData", "IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
            TheDropList.Clear();
            AllDropEvent.Clear();
            foreach (var row in MonoSingleton<LocalData>.Instance.PetDropDataList)
            {
                var drop = new PetDropInfo(row);
                TheDropList.Add(drop);
                var dropEvent = AllDropEvent.Find(t => t.EventId == drop.EventId);
                if (dropEvent == null)
                {
                    dropEvent = new PetDropEventInfo(drop.EventId);
                    AllDropEvent.Add(dropEvent);
                }
                dropEvent.DropList.Add(drop);
            }
        }

        /// <summary>
        /// One drop of the event, drawn by weight; null for an unknown event or one with no
        /// positive weight.
        /// </summary>
        public PetDropInfo GetRandomDrop(int nextRate)
        {
            var dropEvent = AllDropEvent.Find(t => t.EventId == nextRate);
            if (dropEvent == null)
            {
                UnityEngine.Debug.LogError("No pet drop event " + nextRate);
                return null;
            }
            var pool = dropEvent.DropList.FindAll(t => t.Weight > 0);
            if (pool.Count == 0)
            {
                return null;
            }
            return RandomHelper.GetRandomList(pool, 1)[0];
        }
    }
}
