/*
 * Builds the rows of one friends page from FriendsManager's lists. Awake finds and wires the
 * search, refresh and apply-all buttons only when PageType is "add", so PageType must already hold
 * its serialized value when Awake runs. Each RefreshUI throws away every row it made last time and
 * rebuilds them all through NewItem, which stacks rows down itemParent by their index. The same
 * FriendItemPrefab serves all three pages, filled by SetFriend, SetRequest or SetStranger, and
 * label_count shows the page's count.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// A page of FriendsWindow, by PageType: "list" the friends (coins sent and left today),
    /// "apply" the requests to this player, "add" a search by hero ID and the recommended players.
    /// The window refreshes the shown page on the friends events.
    /// </summary>
    public class FriendPageUI : BaseSecondPage
    {
        /// <summary>
        /// "list" and "apply" pick their own pages; any other value, "add" included, falls into
        /// RefreshUI's else branch and shows the stranger page.
        /// </summary>
        public string PageType;

        [SerializeField]
        public GameObject FriendItemPrefab;

        private Transform itemParent;
        private UILabel label_count;
        private UIInput input_search;
        /// <summary>
        /// These three buttons and input_search are found and wired only on the add page; they stay
        /// null on the others.
        /// </summary>
        private GameObject btn_search;
        private GameObject btn_refresh;
        private GameObject btn_applyAll;

        /// <summary>
        /// Holds the rows made by NewItem since the last RefreshUI; its Count also gives the next
        /// row's index, name and position.
        /// </summary>
        List<GameObject> itemList = new List<GameObject>();

        void Awake()
        {
            itemParent = MMUIHelper.FindDeepChild(gameObject, "itemParent");
            label_count = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_count");
            if (PageType == "add")
            {
                input_search = MMUIHelper.FindDeepChild<UIInput>(gameObject, "input_search");
                btn_search = MMUIHelper.FindDeepChild(gameObject, "btn_search").gameObject;
                btn_refresh = MMUIHelper.FindDeepChild(gameObject, "btn_refresh").gameObject;
                btn_applyAll = MMUIHelper.FindDeepChild(gameObject, "btn_applyAll").gameObject;
                UIEventListener.Get(btn_search).onClick = Search;
                UIEventListener.Get(btn_refresh).onClick = go => Singleton<FriendsManager>.Instance.SendRefreshRecFriend();
                // Apply-all passes the whole recommended list, which does not include the searched
                // player shown above it.
                UIEventListener.Get(btn_applyAll).onClick = go => Singleton<FriendsManager>.Instance.SendFriendRequest(Singleton<FriendsManager>.Instance.RecommendFriendList);
            }
        }

        public override void RefreshUI()
        {
            base.RefreshUI();
            FriendsManager friends = Singleton<FriendsManager>.Instance;
            foreach (GameObject go in itemList)
            {
                // hidden at once: Destroy takes effect at the end of the frame
                go.SetActive(false);
                Destroy(go);
            }
            // Emptied after the loop, so NewItem starts numbering and placing rows from zero
            // again.
            itemList.Clear();
            DailyDataManager daily = Singleton<DailyDataManager>.Instance;
            if (PageType == "list")
            {
                friends.FriendsList.ForEach(f => NewItem().SetFriend(f));
                // With FriendLimit 50 and 12 friends the label begins "好友:12/50"; the two daily
                // counts are cast to int for display.
                label_count.text = "好友:" + friends.FriendsList.Count + "/" + MonoSingleton<UniData>.Instance.FriendLimit
                    + "  赠送:" + (int)daily.LeftFriCoinSendTime + "  领取:" + (int)daily.LeftFriCoinReceiveTime;
            }
            else if (PageType == "apply")
            {
                friends.FriendRequestList.ForEach(r => NewItem().SetRequest(r));
                label_count.text = "申请:" + friends.FriendRequestList.Count;
            }
            else
            {
                if (friends.SearchedFriend != null)
                {
                    // When a searched player is present, it takes row 0 and pushes the
                    // recommendations down one row, but it is not part of the count in the label.
                    NewItem().SetStranger(friends.SearchedFriend);
                }
                friends.RecommendFriendList.ForEach(f => NewItem().SetStranger(f));
                label_count.text = "推荐:" + friends.RecommendFriendList.Count;
            }
        }

        FriendItemUI NewItem()
        {
            GameObject go = Instantiate(FriendItemPrefab) as GameObject;
            go.name = "friend_" + itemList.Count;
            go.transform.parent = itemParent;
            go.transform.localScale = Vector3.one;
            // Rows are 120 units apart going down, so the third row (index 2) sits at y = -240.
            go.transform.localPosition = new Vector3(0f, -120f * itemList.Count, 0f);
            itemList.Add(go);
            return go.GetComponent<FriendItemUI>();
        }

        void Search(GameObject btn)
        {
            // Trimming makes a blank or spaces-only entry show the prompt instead of running a
            // search.
            string uuid = input_search.value.Trim();
            if (uuid.Length == 0)
            {
                MessageHelper.ShowShortMessage("请输入玩家ID");
                return;
            }
            // The found player is read back from FriendsManager.SearchedFriend on the next
            // RefreshUI.
            Singleton<FriendsManager>.Instance.SearchFriend(uuid);
        }
    }
}
