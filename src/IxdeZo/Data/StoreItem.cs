/*
 * Describes store configuration rows and the runtime state of one store slot. StoreItemData is a
 * weighted configuration row. StoreItemInfo is built either by a typed constructor from a fresh
 * random pick or from a NormalStoreItemSaveData, and GetStoreItemData writes that same record back
 * out. GetDiscountID sets any discount, and GetItemPrice must run after it so the price includes
 * that discount. SoldThisItem turns the slot into a CommonRewardData, grants it and marks the slot
 * sold, with RewardType deciding which of Equip, Item, Genius, Dress or Pet is used.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// 商城数据
    /// 商城各物品的信息
    /// </summary>
    [Serializable]
    public class StoreItemData
    {
        //ID
        public int ID;
        //奖励种类
        public string RewardType;
        //数值
        public int Value;
        //此物品购买类型
        public string ThisUsedItemType;
        //购买权重
        public int Weight;
    }

    public class StoreItemInfo
    {
        /// <summary>
        /// Slot number in the store, 1 to 6 when assigned by StoreManager, and the key the slot is
        /// stored under there.
        /// </summary>
        public int ID;
        //奖励种类
        public CommonRewardType RewardType
        {
            get;
            set;
        }
        //装备
        public EquipInfo Equip;
        //道具类数据
        //如果物品是道具，则有以下数据
        public ItemInfo Item;
        //红色天赋
        public GeniusInfo Genius;
        //时装
        public FashionInfo Dress;
        //宠物
        public PetInfo Pet;
        //数值
        public ObscuredInt Value;
        //物品是否出售 
        public virtual ObscuredBool IsSoldOut
        {
            get;
            set;
        }

        /// <summary>
        /// A slot counts as discounted only when Discount is above zero, and the default 0 means
        /// full price, which GetItemPrice relies on.
        /// </summary>
        public bool IsDiscount
        {
            get { return Discount > 0; }
        }
        //打折
        public ObscuredFloat Discount
        {
            get;
            set;
        }
        public string DiscountLable
        {
            get;
            set;
        }

        /// <summary>
        /// 生成物品时获取打折
        /// </summary>
        public void GetDiscountID()
        {
            // Takes the first entry of a random pick from the local discount table and copies its
            // factor and label; the factor is only applied to the price when GetItemPrice runs
            // afterwards.
            var DiscountClassList = MonoSingleton<LocalData>.Instance.StoreDiscountDataList;

            var Discountdata = RandomHelper.GetRandomList(DiscountClassList, 1)[0];

            Discount = Discountdata.DiscountNum;

            DiscountLable = Discountdata.DiscountLabel;
        }


        //此物品购买类型
        public UsedItemType ThisUsedItemType
        {
            get;
            set;
        }
        //价格
        public ObscuredInt Price
        {
            get;
            set;
        }
        //这件东西的奖励类型
        public CommonRewardData TheItemReward;

        /// <summary>
        /// 获取一个物品，暂时用于随机get普通宝箱
        /// </summary>
        public StoreItemInfo()
        {
        }

        /// <summary>
        /// 获取一个装备
        /// </summary>
        /// <param name="type"></param>
        /// <param name="equip"></param>
        /// <param name="usedType"></param>
        /// <param name="price"></param>
        public StoreItemInfo(CommonRewardType type, EquipInfo equip, UsedItemType usedType, int price)
        {
            // Equipment brings its price in from the caller and always has quantity 1;
            // GetItemPrice leaves this price alone apart from the discount.
            RewardType = type;
            Equip = equip;
            Value = 1;
            ThisUsedItemType = usedType;
            Price = price;
        }

        /// <summary>
        /// 获取一个道具
        /// </summary>
        /// <param name="type"></param>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="usedType"></param>
        public StoreItemInfo(CommonRewardType type, ItemInfo item, int value, UsedItemType usedType)
        {
            // No price is set here; GetItemPrice later derives it from the item's unit price times
            // Value.
            RewardType = type;
            Item = item;
            Value = value;
            ThisUsedItemType = usedType;
        }

        /// <summary>
        /// 构造天赋碎片物品
        /// </summary>
        /// <param name="type"></param>
        /// <param name="genius"></param>
        /// <param name="value"></param>
        /// <param name="usedType"></param>
        public StoreItemInfo(CommonRewardType type, GeniusInfo genius, int value, UsedItemType usedType)
        {
            RewardType = type;
            Genius = genius;
            Value = value;
            ThisUsedItemType = usedType;
        }

        /// <summary>
        ///构造时装 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="fashion"></param>
        public StoreItemInfo(CommonRewardType type, FashionInfo fashion)
        {
            // Fashion is always bought with the Fashion purchase type and quantity 1, and its
            // price comes from Dress.Price in GetItemPrice.
            RewardType = type;
            Dress = fashion;
            Value = 1;
            ThisUsedItemType = UsedItemType.Fashion;
        }


        /// <summary>
        /// 从存档数据创建
        /// </summary>
        /// <param name="sData"></param>
        public StoreItemInfo(NormalStoreItemSaveData sData)
        {
            ID = sData.ID;
            Value = sData.Num;
            Price = sData.Price;
            // Enum.Parse throws if a saved name no longer matches an enum member, so a stale save
            // fails here instead of loading a wrong type.
            ThisUsedItemType = (UsedItemType)Enum.Parse(typeof(UsedItemType), sData.ThisUsedItemType);
            RewardType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), sData.TheItemRewardType);
            IsSoldOut = sData.IsSoldOut;

            Discount = sData.DiscountNum;
            DiscountLable = sData.DiscountLabel;
            //若物品类型是装备，则构造装备类型物品
            if (RewardType == CommonRewardType.Equip)
            {
                // Equipment is rebuilt from its full saved data for the current hero and not
                // looked up by storeItemId, which is -1 for equipment.
                Equip = new EquipInfo(sData.eSaveData, User.Me.CurHero);
            }

            if (RewardType == CommonRewardType.GeniusFrag)
            {
                // The saved id is turned into a lookup differently per type: genius id minus one
                // as an AllGeniusList index, item id as the AllItemDic key, fashion through
                // GetFashionById, pet id directly as an AllPetList index. For example, a genius
                // with Id 4 is read from index 3.
                Genius = Singleton<GeniusManager>.Instance.AllGeniusList[sData.storeItemId - 1];
            }

            if (RewardType == CommonRewardType.Item)
            {
                Item = Singleton<ItemManager>.Instance.AllItemDic[sData.storeItemId];
            }

            if (RewardType == CommonRewardType.Fashion)
            {
                Dress = Singleton<FashionManager>.Instance.GetFashionById(sData.storeItemId).GetCopy();
            }

            // Pet and PetFrag slots both resolve to a pet entry, and only RewardType tells them
            // apart.
            if (RewardType == CommonRewardType.PetFrag || RewardType == CommonRewardType.Pet)
            {
                Pet = Singleton<PetManager>.Instance.AllPetList[sData.storeItemId].GetCopy();
            }
        }

        //获取此物品的奖励
        public void GetTheItem()
        {
            // Grants whatever TheItemReward holds, using the Store source; SoldThisItem builds
            // that reward and grants it itself, using the Other source.
            RewardHelper.GetReward(TheItemReward, RewardSourceType.Store);
        }

        /// <summary>
        /// 通过物品通价格与购买限制构造物品附加属性
        /// </summary>
        public void GetItemPrice()
        {
            // Equipment keeps its constructor price, types with no case such as Pet keep their
            // current Price, and a purchase type other than Diamond or Gold leaves the price
            // unchanged. Example: an item with DiamondPrice 50 bought with diamonds and Value 3
            // costs 150.
            switch (RewardType)
            {
                case CommonRewardType.Equip:
                    break;
                case CommonRewardType.GeniusFrag:
                    if (ThisUsedItemType == UsedItemType.Diamond)
                    {
                        Price = Genius.DiamondPrice * Value;
                    }
                    else if (ThisUsedItemType == UsedItemType.Gold)
                    {
                        Price = Genius.GoldPrice * Value;
                    }
                    break;
                case CommonRewardType.Item:
                    if (ThisUsedItemType == UsedItemType.Diamond)
                    {
                        Price = Item.DiamondPrice * Value;
                    }
                    else if (ThisUsedItemType == UsedItemType.Gold)
                    {
                        Price = Item.GoldPrice * Value;
                    }
                    break;
                case CommonRewardType.Fashion:
                    Price = Dress.Price;
                    break;
            }

            // The discount is a multiplier applied after the base price and truncated to int: 200
            // with Discount 0.5 gives 100, and 99 with 0.75 gives 74.
            if (Discount > 0)
            {
                Price = (int)(Price * Discount);
            }
        }

        /// <summary>
        /// 获取此物品的奖励数据并显示物品信息
        /// </summary>
        public virtual void SoldThisItem()
        {
            // A sold-out slot grants nothing, so repeated calls cannot grant the reward twice.
            if (IsSoldOut)
            {
                return;
            }

            var rewardList = new List<CommonRewardData>();

            // Builds the reward from whichever reference the slot's type uses; Pet is always
            // granted as a single pet, while the other counted types pass Value.
            switch (RewardType)
            {
                case CommonRewardType.Equip:
                    TheItemReward = new CommonRewardData(CommonRewardType.Equip, Equip);
                    break;
                case CommonRewardType.GeniusFrag:
                    TheItemReward = new CommonRewardData(CommonRewardType.GeniusFrag, Genius, Value);
                    break;
                case CommonRewardType.Item:
                    TheItemReward = new CommonRewardData(CommonRewardType.Item, Item, Value);
                    break;
                case CommonRewardType.Fashion:
                    TheItemReward = new CommonRewardData(CommonRewardType.Fashion, Dress);
                    break;
                case CommonRewardType.Pet:
                    TheItemReward = new CommonRewardData(CommonRewardType.Pet, Pet, 1);
                    break;
                case CommonRewardType.PetFrag:
                    TheItemReward = new CommonRewardData(CommonRewardType.PetFrag, Pet, Value);
                    break;
            }

            RewardHelper.GetReward(TheItemReward, RewardSourceType.Other);
            // The slot is marked sold right after granting, and this flag is what GetStoreItemData
            // saves.
            IsSoldOut = true;
            rewardList.Add(TheItemReward);

            // Newly obtained equipment or fashion gets only a short text message, while everything
            // else, repeats included, shows the standard reward popup with this one reward.
            if (RewardType == CommonRewardType.Equip && Equip.IsNew)
            {
                MessageHelper.ShowShortMessage("购买成功！");
            }
            else if (RewardType == CommonRewardType.Fashion && Dress.IsNew)
            {
                MessageHelper.ShowShortMessage("购买成功！");
            }
            else
            {
                RewardHelper.ShowCommonRewardPopup(rewardList, 0f, 0f);
            }
        }

        //创建存档数据
        public NormalStoreItemSaveData GetStoreItemData()
        {
            // Writes the same fields the save-data constructor reads, so the two must change
            // together.
            var tempData = new NormalStoreItemSaveData();
            tempData.ID = ID;
            tempData.Num = Value;
            tempData.Price = Price;
            tempData.ThisUsedItemType = ThisUsedItemType.ToString();
            tempData.TheItemRewardType = RewardType.ToString();
            tempData.IsSoldOut = IsSoldOut;

            tempData.DiscountNum = Discount;
            tempData.DiscountLabel = DiscountLable;
            switch (RewardType)
            {
                case CommonRewardType.Equip:
                    // Equipment has no catalogue id, so -1 marks it and eSaveData carries the
                    // whole item; every other listed type stores its catalogue id plus an empty
                    // EquipSaveData.
                    tempData.storeItemId = -1;
                    tempData.eSaveData = Equip.GetSaveData();
                    break;
                case CommonRewardType.GeniusFrag:
                    tempData.storeItemId = Genius.Id;
                    tempData.eSaveData = new EquipSaveData();
                    break;
                case CommonRewardType.Item:
                    tempData.storeItemId = Item.ID;
                    tempData.eSaveData = new EquipSaveData();
                    break;
                case CommonRewardType.Fashion:
                    tempData.storeItemId = Dress.FasionId;
                    tempData.eSaveData = new EquipSaveData();
                    break;
                case CommonRewardType.PetFrag:
                case CommonRewardType.Pet:
                    tempData.storeItemId = Pet.PetID;
                    tempData.eSaveData = new EquipSaveData();
                    break;
            }
            return tempData;
        }
    }
}
