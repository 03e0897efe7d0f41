/*
 * Shows the outcome of a ten-throw adventure run. On each open it rebuilds a grid of reward
 * widgets from AdventureManager's CachedTenResultList and refreshes a fixed set of event buttons
 * from CachedEventList. Each reward type maps to one of the serialized prefabs, which is
 * instantiated under the commonRewards grid and filled in, and the grid is repositioned after a
 * delay. An Adventure UpdateEventCost event refreshes only the event buttons, and closing casts
 * RefreshCachedEvents.
 */
using System.Collections;
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class AdvTenRewardPopupUI : MMUIBaseWindow
    {
        /// <summary>
        /// Prefabs chosen by reward type in GenerateOneReward; the currency-like types all share
        /// this one.
        /// </summary>
        [SerializeField]
        private GameObject _common;
        [SerializeField]
        private GameObject _equip;
        [SerializeField]
        private GameObject _genius;
        [SerializeField]
        private GameObject _item; //物品
        [SerializeField]
        private GameObject _fashion; //服饰
        [SerializeField]
        private GameObject _pet; //宠物
        [SerializeField]
        private GameObject _jewel; //宝石

        private Transform _rewardList;
        /// <summary>
        /// Its children form a fixed pool of event buttons, reused in order on each refresh.
        /// </summary>
        private Transform _eventList;

        private GameObject _btn_close;
        private GameObject _noReward;

        public override void LoadContent()
        {
            base.LoadContent();

            _rewardList = this.gameObject.FindDeepChild("commonRewards");
            _eventList = this.gameObject.FindDeepChild("eventList");

            _btn_close = this.gameObject.FindDeepChild("btn_close").gameObject;
            _noReward = this.gameObject.FindDeepChild("des_noReward").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(_btn_close).onClick = Close;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Both parts are rebuilt from AdventureManager's current caches on every open.
            CreateRewardsUI();
            RefreshEventUI();
        }

        public override void InitEventListener()
        {
            Singleton<MessageManager>.Instance.AddListener(DataEventHandler, "Adventure");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(DataEventHandler, "Adventure");
            base.OnDestroy();
        }

        private void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "UpdateEventCost")
            {
                RefreshEventUI();
            }
        }

        private void CreateRewardsUI()
        {
            // The empty-state label depends only on the list being empty. If every entry is
            // skipped below, both the label and the grid stay empty.
            _noReward.SetActive(Singleton<AdventureManager>.Instance.CachedTenResultList.Count == 0);
            // Clearing first keeps widgets from an earlier open from piling up in the grid.
            _rewardList.DestroyAllChildren();

            for (int i = 0; i < Singleton<AdventureManager>.Instance.CachedTenResultList.Count; i++)
            {
                ThrowResult result = Singleton<AdventureManager>.Instance.CachedTenResultList[i];

                // Special throws and throws without a reward add no widget.
                if (result.IsSpecial || result.CachedReward == null)
                {
                    continue;
                }

                CommonRewardData rewardData = result.CachedReward;
                GenerateOneReward(rewardData);
            }

            // Layout is deferred through TimeHelper with a delay argument of 1 instead of
            // repositioning in the same call.
            TimeHelper.StartDelayAction(() => 
            {
                _rewardList.GetComponent<UIGrid>().Reposition();
            }, 1);
        }

        private void RefreshEventUI()
        {
            var eventList = Singleton<AdventureManager>.Instance.CachedEventList;

            // Button i shows event i. Buttons beyond the event count are hidden, and events beyond
            // the button count get no button; with 5 buttons and 3 events, buttons 3 and 4 are
            // hidden.
            for (int i = 0; i < _eventList.childCount; i++)
            {
                var btnEvent = _eventList.GetChild(i).gameObject;

                if (i < eventList.Count)
                {
                    var eventInfo = eventList[i];

                    btnEvent.SetActive(true);
                    btnEvent.GetComponent<AdvEventBtnUI>().SetEventInfo(eventInfo);
                }
                else
                {
                    btnEvent.SetActive(false);
                }
            }
        }

        private void GenerateOneReward(CommonRewardData theReward)
        {
            // Reward types with no case here produce no widget.
            switch (theReward.RewardType)
            {
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.Melten:
                case CommonRewardType.GuildGold:
                case CommonRewardType.VipValue:
                    // SetParent keeps world scale by default, so each branch resets local scale to
                    // one after parenting under the grid.
                    var common = Instantiate(_common);
                    common.transform.SetParent(_rewardList);
                    common.transform.localScale = Vector3.one;
                    common.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;

                case CommonRewardType.Equip:
                    var equip = Instantiate(_equip);
                    equip.transform.SetParent(_rewardList);
                    equip.transform.localScale = Vector3.one;
                    equip.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;

                case CommonRewardType.GeniusFrag:
                    var fraggenius = Instantiate(_genius);
                    fraggenius.transform.SetParent(_rewardList);
                    fraggenius.transform.localScale = Vector3.one;
                    fraggenius.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Item:
                    var item = Instantiate(_item);
                    item.transform.SetParent(_rewardList);
                    item.transform.localScale = Vector3.one;
                    item.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Fashion:
                    var fashionItem = Instantiate(_fashion);
                    fashionItem.transform.SetParent(_rewardList);
                    fashionItem.transform.localScale = Vector3.one;
                    // Fashion widgets take a fashion object through RewardFashionItemUI rather
                    // than the reward through IRewardSet.
                    fashionItem.GetComponent<RewardFashionItemUI>().SetFashionItemInfo(theReward.fashion);
                    break;
                case CommonRewardType.FashionReward:
                    var fashionItemReward = Instantiate(_fashion);
                    fashionItemReward.transform.SetParent(_rewardList);
                    fashionItemReward.transform.localScale = Vector3.one;
                    // A FashionReward is resolved to its fashion through FashionManager by reward
                    // id before display.
                    var fashion = Singleton<FashionManager>.Instance.GetFashionByRewardId(theReward.FashionReward.RewardId);
                    fashionItemReward.GetComponent<RewardFashionItemUI>().SetFashionItemInfo(fashion);
                    break;
                case CommonRewardType.PetFrag:
                // Pet fragments and whole pets share the pet prefab.
                case CommonRewardType.Pet:
                    var petitem = Instantiate(_pet);
                    petitem.transform.SetParent(_rewardList);
                    petitem.transform.localScale = Vector3.one;
                    petitem.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Jewel:
                    var jewelitem = Instantiate(_jewel);
                    jewelitem.transform.SetParent(_rewardList);
                    jewelitem.transform.localScale = Vector3.one;
                    jewelitem.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
            }
        }

        private void Close(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("AdvTenRewardPopup");
            // Listeners on the Adventure channel reload the cached events after this popup closes.
            Singleton<MessageManager>.Instance.CastEvent("Adventure", "RefreshCachedEvents");
        }
    }
}
