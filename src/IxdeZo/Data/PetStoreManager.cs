/*
 * Builds the pet store entries, keyed by config ID, from LocalData once the listed managers have
 * loaded, because the entries resolve their rewards through those managers. SellItem checks the
 * PetCoin cost before handing the item out.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix]
	[LuaCallCSharp]
    public class PetStoreManager : Singleton<PetStoreManager> 
    {
        public Dictionary<int, PetStoreItemInfo> PetStoreItemList = new Dictionary<int,PetStoreItemInfo>();

        [SingletonDataAttribute("Init", "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData", 
                                "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData",
                                "IxdeZo.Data.PetManager.InitLocalData","IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
             MonoSingleton<LocalData>.Instance.PetStoreDataList.ForEach(t =>
            {
                // Dictionary.Add throws on a duplicate ID, which stops the store from loading.
                PetStoreItemList.Add(t.ID, new PetStoreItemInfo(t));
            });
        }

        public void SellItem(StoreItemInfo item)
        {
            // The item is sold and "SellPetItem" is cast only when IsCostAvailable returns true
            // for the PetCoin price.
            if (RewardHelper.IsCostAvailable(UsedItemType.PetCoin, item.Price, "purchase", IxviVexDataLog.ConsumeChangeType.Other))
            {
                item.SoldThisItem();
                Singleton<MessageManager>.Instance.CastEvent("Data", "SellPetItem");
            }
        }
    }
}
