namespace IxdeZo.Data
{
    /// <summary>
    /// What an item does when used (ItemData.ItemType names it by string). The two CostItem kinds are
    /// the genius store's draw tokens, looked up with ItemManager.AllItemDic[ItemType].
    /// </summary>
    public enum ItemType
    {
        Normal,
        ExpPotion,
        ChooseBox,
        ManyChooseBox,
        JewelChooseBox,
        RandomBox,
        JewelBox,
        CostItem_Gold_Once,
        CostItem_Gold_TenTimes,
    }
}
