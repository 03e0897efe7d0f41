/*
 * Each PetDrawingItemInfo is a weighted RandomObject. Its reward and weight come from a random
 * PetDropManager drop for its RandomEvent, and both are saved and restored through
 * PetDrawingSaveData.
 */
using System;

namespace IxdeZo.Data
{
    [Serializable]
    public class PetDrawingItemData
    {
        public int ID;

        public int RandomEvent;
    }

    public class PetDrawingSaveData
    {
        public int ID;

        public CommonRewardSaveData rewardData;

        public int Weight;
    }

    public class PetDrawingItemInfo : RandomObject
    {
        public CommonRewardData Reward;

        public PetDrawingItemData TheData;

        public PetDrawingItemInfo(PetDrawingItemData data)
        {
            Id = data.ID;
            TheData = data;
        }

        public void GetPetDrawingReward()
        {
            // Overwrites Reward and Weight on each call, so the item's draw weight follows the
            // drop just rolled.
            PetDropInfo randomDrop = Singleton<PetDropManager>.Instance.GetRandomDrop(TheData.RandomEvent);
            Reward = randomDrop.TheReward;
            Weight = randomDrop.DrawingWeight;
        }

        public PetDrawingSaveData GetSaveData()
        {
            return new PetDrawingSaveData
            {
                rewardData = Reward.GetSaveData(),
                Weight = Weight
            };
        }

        /// <summary>
        /// Id is not restored here; it comes from the constructor.
        /// </summary>
        public void LoadSaveData(PetDrawingSaveData data)
        {
            Reward = new CommonRewardData(data.rewardData);
            Weight = data.Weight;
        }
    }
}
