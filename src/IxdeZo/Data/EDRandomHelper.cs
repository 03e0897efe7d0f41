/*
 * Draws one genius fragment, one item or one diamond amount from the weight tables held by
 * LocalData. Each method copies the table into a RandomObject list: Id holds the row's id, and
 * Weight holds the one weight column that the draw mode picks. Rows without a usable weight are
 * dropped. RandomHelper.getTList is then asked for a single pick, and element [0] is taken. For
 * genius fragments and items, the picked Id is then turned into an info object by the matching
 * manager singleton.
 */
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.Data
{
    public class EDRandomHelper
    {
        public static GeniusInfo GetRandomGeniusFrag(RandomType type)
        {
            List<GeniusRandomClass> GeniusRandomList = MonoSingleton<LocalData>.Instance.GeniusRandomList;
            List<RandomObject> GeniusRandomObjList = new List<RandomObject>();

            foreach (GeniusRandomClass geniusRandom in GeniusRandomList)
            {
                RandomObject rObj = new RandomObject();
                rObj.Id = geniusRandom.ThisRandomType;

                // Only these five RandomType values set a weight from the row; any other value
                // leaves Weight at whatever a new RandomObject holds.
                switch (type)
                {
                    case RandomType.Store:
                        rObj.Weight = geniusRandom.StoreWeight;
                        break;
                    case RandomType.GoldTence:
                        rObj.Weight = geniusRandom.GoldTenceWeight;
                        break;
                    case RandomType.GoldOnce:
                        rObj.Weight = geniusRandom.GoldOnceWeight;
                        break;
                    case RandomType.SilverTence:
                        rObj.Weight = geniusRandom.SilverTenceWeight;
                        break;
                    case RandomType.SilverOnce:
                        rObj.Weight = geniusRandom.SilverOnceWeight;
                        break;
                }

                // Zero-weight rows are left out so they can never be picked; negative weights pass
                // this check, unlike the diamond table, which keeps only positive ones.
                if (rObj.Weight != 0)
                {
                    GeniusRandomObjList.Add(rObj);
                }
            }

            // The single drawn entry's Id is the row's ThisRandomType, and GeniusManager resolves
            // that Id into the returned GeniusInfo.
            return Singleton<GeniusManager>.Instance.GetGeniusInfoById(RandomHelper.getTList(GeniusRandomObjList, 1)[0].Id);
        }

        /// <summary>
        /// 从随机表格中随机获得装备
        /// </summary>
        /// <param name="type">随机类型</param>
        /// <returns></returns>
        public static ItemInfo GetrandomItem(RandomType type)
        {
            List<ItemRandomClass> mItemRandomList = MonoSingleton<LocalData>.Instance.ItemRandomList;
            List<RandomObject> ItemRandomObjList = new List<RandomObject>();

            foreach (ItemRandomClass ItemRandom in mItemRandomList)
            {
                RandomObject rObj = new RandomObject();

                rObj.Id = ItemRandom.ThisRandomType;

                switch (type)
                {
                    case RandomType.Store:
                        rObj.Weight = ItemRandom.StoreWeight;
                        break;
                    case RandomType.GoldTence:
                        rObj.Weight = ItemRandom.GoldTenceWeight;
                        break;
                    case RandomType.GoldOnce:
                        rObj.Weight = ItemRandom.GoldOnceWeight;
                        break;
                    case RandomType.SilverTence:
                        rObj.Weight = ItemRandom.SilverTenceWeight;
                        break;
                    case RandomType.SilverOnce:
                        rObj.Weight = ItemRandom.SilverOnceWeight;
                        break;
                }

                // The same zero-weight filter as the genius table, so a mode with no weighted rows
                // passes an empty list to getTList.
                if (rObj.Weight != 0)
                {
                    ItemRandomObjList.Add(rObj);
                }

            }

            // The drawn Id is resolved by ItemManager.GetItemInfoByID, so ThisRandomType in the
            // item table must be a valid item id.
            return Singleton<ItemManager>.Instance.GetItemInfoByID(RandomHelper.getTList(ItemRandomObjList, 1)[0].Id);

        }

        /// <summary>
        /// Returns the diamond amount itself: DiamondNum is stored as the Id, so whatever entry
        /// getTList picks, its Id is the reward.
        /// </summary>
        public static int GetRandomDiamondReward()
        {
            List<SilverDiamondRewardData> mDiamondRewardList = MonoSingleton<LocalData>.Instance.SilverDiamondRewardList;
            List<RandomObject> mDRObjList = new List<RandomObject>();

            foreach (SilverDiamondRewardData item in mDiamondRewardList)
            {
                RandomObject rObj = new RandomObject();
                rObj.Id = item.DiamondNum;
                // This table has only one weight column, so no draw mode is chosen here.
                rObj.Weight = item.GoldTenceWeight;

                if (rObj.Weight > 0)
                {
                    mDRObjList.Add(rObj);

                }
            }

            return RandomHelper.getTList(mDRObjList, 1)[0].Id;
        }

    }
}
