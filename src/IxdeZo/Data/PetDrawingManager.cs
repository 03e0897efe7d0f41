/*
 * Runs the pet draw board and the pet eggs and gifts for the current hero. InitLocalData builds
 * one PetDrawingItemInfo per table row, and each item holds a rolled reward. A draw picks among
 * items that have a reward and a positive weight, then GiveDrawing grants copies of the rewards,
 * adds pet coins and rolls the drawn items again. A single draw pays with the daily free draw,
 * then a ticket, then diamonds; a ten-draw pays with a ticket or with diamonds at the
 * activity-discounted price. Eggs and gifts are two lists of PetEggInfo built from drop events and
 * opened oldest first, and completed draws, ResetPetDrawing and the egg and gift methods save
 * locally and to the server.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The pet draw: a board of drawing items (PetDrawingItemDataList), each holding a reward
    /// rolled from its drop event with a drawing weight; a draw picks one item by weight and rolls
    /// it again. Also keeps the pet eggs and gifts the secret stages give. Saves locally and
    /// through the petDrawing, petEgg and petGift server events.
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    public class PetDrawingManager : Singleton<PetDrawingManager>
    {
        private const int OnceItemId = 28;
        private const int TenceItemId = 29;
        /// <summary>
        /// The pet coin is given once per drawn item, so a ten-draw that draws ten items gives 10
        /// coins.
        /// </summary>
        private const int PetCoinItemId = 22;
        private const string DrawingDataKey = "_PetDrawingData";
        /// <summary>
        /// The free-draw flag is kept under this key in local data only, and the server never
        /// receives it.
        /// </summary>
        private const string DrawingFreeKey = "_PetDrawingOnceFree";
        private const string EggDataKey = "_PetEggData";
        private const string GiftDataKey = "_PetGiftData";

        /// <summary>
        /// Board items keyed by table ID. The same ID matches saved entries on load.
        /// </summary>
        public Dictionary<int, PetDrawingItemInfo> AllItemData { get; set; }
        /// <summary>
        /// Kept oldest first: new eggs are appended and opening takes index 0.
        /// </summary>
        public List<PetEggInfo> CurrentPetEggList { get; set; }
        public List<PetEggInfo> CurrentPetGiftList { get; set; }

        /// <summary>The day's free single draw is still there.</summary>
        public bool IsDrawingOnceFree { get; private set; }

        public PetDrawingManager()
        {
            AllItemData = new Dictionary<int, PetDrawingItemInfo>();
            CurrentPetEggList = new List<PetEggInfo>();
            CurrentPetGiftList = new List<PetEggInfo>();
        }

        public ObscuredInt PetWashNum { get { return Singleton<CommonData>.Instance.PetWashNum; } }

        public ObscuredInt PetOncePrice { get { return Singleton<CommonData>.Instance.PetOncePrice; } }

        /// <summary>
        /// The ten-draw price, cut by the pet activity discount: the first discount while this
        /// hero's discounted draws are below the activity limit, the regular one after.
        /// </summary>
        public ObscuredInt PetTencePrice
        {
            get
            {
                int price = Singleton<CommonData>.Instance.PetTencePrice;
                if (Singleton<EDActivityManager>.Instance.IsInPetActivity)
                {
                    // Example: with a limit of 3 and 1 discounted draw so far, the first discount
                    // applies; once the count reaches 3, the regular PetDiscount applies. The
                    // float product is truncated, so a price of 999 at 0.8 gives 799.
                    if (Singleton<EDActivityManager>.Instance.GetActLimitCount("btn_petTence") > (int)User.Me.CurHero.PetDiscountCount)
                    {
                        return (int)(price * (float)Singleton<EDActivityManager>.Instance.GetActDiscountValue2("btn_petTence"));
                    }
                    return (int)(price * (float)Singleton<EDActivityManager>.Instance.PetDiscount);
                }
                return price;
            }
        }

        /// <summary>Diamonds to roll the whole board again: the single-draw price.</summary>
        public ObscuredInt RefreshPrice { get { return PetOncePrice; } }

        #region table data
        [SingletonData("Init", "IxdeZo.Data.PetDropManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Cleared first so that a repeat call rebuilds the board. Dictionary.Add throws if two
            // rows share an ID.
            AllItemData.Clear();
            foreach (var row in MonoSingleton<LocalData>.Instance.PetDrawingItemDataList)
            {
                AllItemData.Add(row.ID, new PetDrawingItemInfo(row));
            }
        }

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // A new hero gets a freshly rolled board, and it is saved at once.
            ResetPetDrawing();
        }

        /// <summary>A fresh board, the free draw back, no eggs or gifts.</summary>
        public void ResetPetDrawing()
        {
            ResetAllItem();
            IsDrawingOnceFree = true;
            CurrentPetEggList.Clear();
            CurrentPetGiftList.Clear();
            // All three saves run, so the local and server copies match the reset state.
            SavePetDrawingData();
            SavePetEggData();
            SavePetGiftData();
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetDailyFree;
        }

        private void ResetDailyFree()
        {
            // Only the free flag comes back and the board is not rolled again. PetDrawingFree
            // tells listeners the free draw is available.
            IsDrawingOnceFree = true;
            SavePetDrawingData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "PetDrawingFree");
        }
        #endregion

        #region drawing
        /// <summary>Rolls the reward of every board item again.</summary>
        public void ResetAllItem()
        {
            // No save is made here; ResetPetDrawing saves right after calling this.
            foreach (var item in AllItemData.Values)
            {
                item.GetPetDrawingReward();
            }
        }

        private PetDrawingItemInfo DrawOne()
        {
            // Only items with a reward and a positive weight can be drawn, and when there are none
            // the draw returns null.
            var pool = new List<PetDrawingItemInfo>();
            foreach (var item in AllItemData.Values)
            {
                if (item.Reward != null && item.Weight > 0)
                {
                    pool.Add(item);
                }
            }
            return pool.Count == 0 ? null : RandomHelper.GetRandomList(pool, 1)[0];
        }

        /// <summary>
        /// Takes the drawn items' rewards (plus one pet coin per draw), rolls those items again,
        /// shows the result and saves.
        /// </summary>
        private void GiveDrawing(List<PetDrawingItemInfo> drawn, System.Action retry, string key)
        {
            // Copies are taken before the drawn items are rolled again below, so the list that is
            // given and shown holds what was drawn. An item drawn twice in a ten-draw adds two
            // copies of the same roll.
            var rewards = new List<CommonRewardData>();
            foreach (var item in drawn)
            {
                rewards.Add(item.Reward.GetCopy());
            }
            RewardHelper.GetReward(rewards, RewardSourceType.Store);
            // Example: a ten-draw that drew 10 items gives 10 pet coins. Picks that found no item
            // are not in the list and give no coin.
            RewardHelper.GetReward(RewardHelper.GetCommonReward(CommonRewardType.Item, PetCoinItemId, drawn.Count));
            foreach (var item in drawn)
            {
                // Each item is rolled again once for every time it was drawn.
                item.GetPetDrawingReward();
            }
            SavePetDrawingData();
            // The purchase methods pass a call to themselves as retry, and that call goes through
            // the full payment order again.
            RewardHelper.ShowPetDrawingPopUp(rewards, retry, "PetDrawing");
            Singleton<MessageManager>.Instance.CastEvent("Data", key);
        }

        /// <summary>
        /// One draw: free once a day, else a single-draw ticket (item 28), else diamonds. Null
        /// when it cannot be paid.
        /// </summary>
        public PetDrawingItemInfo PurchaseOnce()
        {
            // Payment order is the free draw, then a ticket, then diamonds. A false result from
            // IsCostAvailable ends the draw with null.
            if (IsDrawingOnceFree)
            {
                IsDrawingOnceFree = false;
            }
            else if (Singleton<ItemManager>.Instance.GetItemNumById(OnceItemId) > 0)
            {
                Singleton<ItemManager>.Instance.UseItem(OnceItemId, 1);
            }
            else if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, PetOncePrice, "PetOnce"))
            {
                return null;
            }
            var item = DrawOne();
            if (item == null)
            {
                return null;
            }
            // The retry calls PurchaseOnce again, so it pays in the same order.
            GiveDrawing(new List<PetDrawingItemInfo> { item }, () => PurchaseOnce(), "PetDrawingOnce");
            return item;
        }

        /// <summary>
        /// Ten draws for a ten-draw ticket (item 29) or the (discounted) diamond price. Null when
        /// it cannot be paid.
        /// </summary>
        public List<PetDrawingItemInfo> PurchaseTence()
        {
            // A ticket is used first, and a ticket draw never counts toward the discount limit.
            if (Singleton<ItemManager>.Instance.GetItemNumById(TenceItemId) > 0)
            {
                Singleton<ItemManager>.Instance.UseItem(TenceItemId, 1);
            }
            else
            {
                // This is evaluated before paying, so the flag and the price from PetTencePrice
                // both see the same discount count.
                bool discounted = Singleton<EDActivityManager>.Instance.IsInPetActivity
                                  && Singleton<EDActivityManager>.Instance.GetActLimitCount("btn_petTence") > (int)User.Me.CurHero.PetDiscountCount;
                if (!RewardHelper.IsCostAvailable(UsedItemType.Diamond, PetTencePrice, "PetTence"))
                {
                    return null;
                }
                if (discounted)
                {
                    // The count grows only after a discounted diamond payment has been accepted.
                    // Once the count reaches the limit, PetTencePrice switches to the regular
                    // discount.
                    User.Me.CurHero.PetDiscountCount = (int)User.Me.CurHero.PetDiscountCount + 1;
                }
            }
            var drawn = PurchaseTenceTest();
            // When the board has nothing to draw, the empty list is returned and nothing is
            // granted.
            if (drawn.Count == 0)
            {
                return drawn;
            }
            GiveDrawing(drawn, () => PurchaseTence(), "PetDrawingTence");
            return drawn;
        }

        /// <summary>Ten draws from the board as it stands, with no cost and no reward.</summary>
        public List<PetDrawingItemInfo> PurchaseTenceTest()
        {
            var drawn = new List<PetDrawingItemInfo>();
            // The board is not rolled again between the ten picks, so the same item and reward can
            // come up several times. Picks that find nothing are left out, so fewer than ten items
            // may be returned.
            for (int i = 0; i < 10; i++)
            {
                var item = DrawOne();
                if (item != null)
                {
                    drawn.Add(item);
                }
            }
            return drawn;
        }
        #endregion

        #region eggs and gifts
        private static PetEggInfo NewEgg(int dropId, List<PetEggInfo> list)
        {
            var rewards = new List<CommonRewardData>();
            var drop = Singleton<PetDropManager>.Instance.GetRandomDrop(dropId);
            // A missing drop leaves the egg with no rewards.
            if (drop != null)
            {
                rewards.Add(drop.TheReward.GetCopy());
            }
            // The new ID is one above the highest ID in the list, starting at 1: IDs 1 and 3 give
            // 4, and an empty list gives 1. The egg list and the gift list are numbered
            // separately.
            int id = 1;
            foreach (var egg in list)
            {
                if (egg.ID >= id)
                {
                    id = egg.ID + 1;
                }
            }
            return new PetEggInfo(rewards, id);
        }

        /// <summary>The tutorial's egg (LocalData.PetGuiderEggDropId).</summary>
        public void AddPetEgg()
        {
            AddPetEgg(MonoSingleton<LocalData>.Instance.PetGuiderEggDropId);
        }

        /// <summary>An egg holding one drop of the drop event.</summary>
        public void AddPetEgg(int dropId)
        {
            CurrentPetEggList.Add(NewEgg(dropId, CurrentPetEggList));
            SavePetEggData();
        }

        /// <summary>Opens the oldest egg: its rewards are given and returned.</summary>
        public List<CommonRewardData> UsePetEgg()
        {
            // With no eggs this returns an empty list and still saves.
            var rewards = OpenFirst(CurrentPetEggList);
            SavePetEggData();
            return rewards;
        }

        public void AddPetGift(int dropId)
        {
            CurrentPetGiftList.Add(NewEgg(dropId, CurrentPetGiftList));
            SavePetGiftData();
        }

        public List<CommonRewardData> UsePetGift()
        {
            var rewards = OpenFirst(CurrentPetGiftList);
            SavePetGiftData();
            return rewards;
        }

        private static List<CommonRewardData> OpenFirst(List<PetEggInfo> list)
        {
            // Nothing is given when the list is empty.
            if (list.Count == 0)
            {
                return new List<CommonRewardData>();
            }
            var egg = list[0];
            list.RemoveAt(0);
            // The returned list is the same one that was granted.
            RewardHelper.GetReward(egg.RewardList);
            return egg.RewardList;
        }
        #endregion

        #region save and load
        public void SavePetDrawingData()
        {
            var theList = new List<PetDrawingSaveData>();
            foreach (var item in AllItemData.Values)
            {
                // Items with no reward are left out of the save, and LoadDrawingList rolls them
                // again on load.
                if (item.Reward == null)
                {
                    continue;
                }
                var saveData = item.GetSaveData();
                // The ID is set here from the item, which links the entry back to its board item
                // on load.
                saveData.ID = item.Id;
                theList.Add(saveData);
            }
            LocalSaveDataManager.Instance.SaveHeroData(DrawingDataKey, theList);
            // Only the local save gets the free flag; the server call receives the list alone.
            LocalSaveDataManager.Instance.SaveBool(DrawingFreeKey, IsDrawingOnceFree);
            Singleton<ServerDataManager>.Instance.SavePetDrawingData(theList);
        }

        [SingletonData("LoadData")]
        public void LoadPetDrawingData()
        {
            LoadDrawingList(LocalSaveDataManager.Instance.LoadHeroDataList<PetDrawingSaveData>(DrawingDataKey));
            // The free flag is read from local data only.
            IsDrawingOnceFree = LocalSaveDataManager.Instance.LoadBool(DrawingFreeKey);
        }

        public void LoadPetDrawingDataFromServer(JsonData DataFromServer)
        {
            if (!DataFromServer.ContainsKey("petDrawing"))
            {
                // With no board saved on the server, every item is rolled afresh.
                LoadDrawingList(null);
                return;
            }
            // Both petDrawing and its nested PetDrawingData are read. The nested JSON is turned
            // back into text and then parsed into a list.
            LoadDrawingList(JsonHelper.JsonToClasses<PetDrawingSaveData>(DataFromServer["petDrawing"]["PetDrawingData"].ToString()));
        }

        /// <summary>Board items with no saved reward are rolled afresh.</summary>
        private void LoadDrawingList(List<PetDrawingSaveData> theList)
        {
            foreach (var item in AllItemData.Values)
            {
                // Matched by ID. Saved entries with no matching board item are ignored.
                var saveData = theList == null ? null : theList.Find(t => t.ID == item.Id);
                if (saveData != null && saveData.rewardData != null)
                {
                    item.LoadSaveData(saveData);
                }
                else
                {
                    item.GetPetDrawingReward();
                }
            }
        }

        private static List<PetEggSaveData> EggSaves(List<PetEggInfo> list)
        {
            var theList = new List<PetEggSaveData>();
            foreach (var egg in list)
            {
                theList.Add(egg.GetSaveData());
            }
            return theList;
        }

        private static void LoadEggs(List<PetEggInfo> list, List<PetEggSaveData> theList)
        {
            // Cleared first, so a null or missing save leaves the list empty instead of keeping
            // old eggs.
            list.Clear();
            if (theList == null)
            {
                return;
            }
            foreach (var saveData in theList)
            {
                list.Add(new PetEggInfo(saveData));
            }
        }

        public void SavePetEggData()
        {
            var theList = EggSaves(CurrentPetEggList);
            LocalSaveDataManager.Instance.SaveHeroData(EggDataKey, theList);
            Singleton<ServerDataManager>.Instance.SavePetEggData(theList);
        }

        [SingletonData("LoadData")]
        public void LoadPetEggData()
        {
            LoadEggs(CurrentPetEggList, LocalSaveDataManager.Instance.LoadHeroDataList<PetEggSaveData>(EggDataKey));
        }

        public void LoadPetEggDataFromServer(JsonData DataFromServer)
        {
            // A missing petEgg key empties the egg list.
            LoadEggs(CurrentPetEggList, DataFromServer.ContainsKey("petEgg")
                ? JsonHelper.JsonToClasses<PetEggSaveData>(DataFromServer["petEgg"]["PetEggData"].ToString())
                : null);
        }

        public void SavePetGiftData()
        {
            var theList = EggSaves(CurrentPetGiftList);
            LocalSaveDataManager.Instance.SaveHeroData(GiftDataKey, theList);
            Singleton<ServerDataManager>.Instance.SavePetGiftData(theList);
        }

        [SingletonData("LoadData")]
        public void LoadPetGiftData()
        {
            LoadEggs(CurrentPetGiftList, LocalSaveDataManager.Instance.LoadHeroDataList<PetEggSaveData>(GiftDataKey));
        }

        public void LoadPetGiftDataFromServer(JsonData DataFromServer)
        {
            // A missing petGift key empties the gift list.
            LoadEggs(CurrentPetGiftList, DataFromServer.ContainsKey("petGift")
                ? JsonHelper.JsonToClasses<PetEggSaveData>(DataFromServer["petGift"]["PetGiftData"].ToString())
                : null);
        }
        #endregion
    }
}
