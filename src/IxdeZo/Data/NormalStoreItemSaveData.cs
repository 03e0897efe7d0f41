/*
 * Flat record of one store slot for saving, with enum values kept as names, the discount and
 * sold-out state, and either a catalogue id in storeItemId or full equipment data in eSaveData.
 */
using System;


namespace IxdeZo.Data
{
    [Serializable]
	public class NormalStoreItemSaveData
	{
        public int Num;                                         //数量

        public string ThisUsedItemType;                         //此物品购买类型

        public int ID;                                          //物品位置ID

        public int Price;                                       //价格

        public string TheItemRewardType;                        //这件东西的奖励类型

        public bool IsSoldOut;

        public float DiscountNum;

        public string DiscountLabel;

        public int storeItemId;

        public EquipSaveData eSaveData;                         //如果此物品是装备，于是
	}
}
