/*
 * Runs a player row in one of three modes. SetFriend, SetRequest and SetStranger each store the
 * record they need, clear the other, fill the shared card through SetCard, and pick the visible
 * controls through ShowButtons. The button handlers are wired once in Awake and read thisFriend or
 * thisRequest at click time. A row can therefore be rebound to another mode without rewiring.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One player row of the friends window: the player's card (a tap shows the profile) and the
    /// buttons of its page: send and take a friend coin for a friend, accept or ignore for a
    /// request, ask for a searched or recommended player.
    /// </summary>
    public class FriendItemUI : MonoBehaviour
    {
        private PlayerInfoItem playerInfo;
        private UILabel label_likability;
        private GameObject btn_send;
        private GameObject btn_receive;
        private GameObject btn_pass;
        private GameObject btn_ignore;
        private GameObject btn_apply;
        private GameObject applied;

        private FriendInfo thisFriend;
        private FriendRequestInfo thisRequest;

        void Awake()
        {
            playerInfo = MMUIHelper.FindDeepChild<PlayerInfoItem>(gameObject, "playerInfo");
            label_likability = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_likability");
            btn_send = MMUIHelper.FindDeepChild(gameObject, "btn_send").gameObject;
            btn_receive = MMUIHelper.FindDeepChild(gameObject, "btn_receive").gameObject;
            btn_pass = MMUIHelper.FindDeepChild(gameObject, "btn_pass").gameObject;
            btn_ignore = MMUIHelper.FindDeepChild(gameObject, "btn_ignore").gameObject;
            btn_apply = MMUIHelper.FindDeepChild(gameObject, "btn_apply").gameObject;
            applied = MMUIHelper.FindDeepChild(gameObject, "applied").gameObject;
            // Each handler reads the field when clicked, not when wired, so it always acts on the
            // record of the current mode.
            UIEventListener.Get(btn_send).onClick = go => Singleton<FriendsManager>.Instance.SendFriendCoin(thisFriend);
            UIEventListener.Get(btn_receive).onClick = go => Singleton<FriendsManager>.Instance.ReceiveFriendCoin(thisFriend);
            UIEventListener.Get(btn_pass).onClick = go => Singleton<FriendsManager>.Instance.PassFriendRequest(thisRequest);
            UIEventListener.Get(btn_ignore).onClick = go => Singleton<FriendsManager>.Instance.IgnoreFriendRequest(thisRequest);
            // the request is confirmed on the player's card first
            UIEventListener.Get(btn_apply).onClick = go => Singleton<MMUIManager>.Instance.OpenWindow("FriendApplyPopup", MMUIHelper.Hash("friend", thisFriend));
        }

        /// <summary>A friend: the coin sent today, the coin to take.</summary>
        public void SetFriend(FriendInfo friend)
        {
            thisFriend = friend;
            thisRequest = null;
            SetCard(friend.UUID, friend.Power, friend.Name, friend.HType, friend.CurLevel, friend.CardType, friend.Privilege, friend.UpgradeLevel);
            label_likability.gameObject.SetActive(true);
            label_likability.text = "好感度:" + friend.Likability;
            // ShowButtons first shows send and receive, then each is narrowed: send hides once
            // sent today, receive shows only while ReceiveState is Available.
            ShowButtons(btn_send, btn_receive);
            btn_send.SetActive(!friend.IsSendToday);
            btn_receive.SetActive(friend.ReceiveState == ReceiveState.Available);
        }

        /// <summary>A request to this player.</summary>
        public void SetRequest(FriendRequestInfo request)
        {
            // Clearing thisFriend keeps the friend-only handlers from acting on a record left over
            // from an earlier mode.
            thisFriend = null;
            thisRequest = request;
            SetCard(request.UUID, request.Power, request.Name, request.HType, request.CurLevel, request.CardType, request.Privilege, request.UpgradeLevel);
            label_likability.gameObject.SetActive(false);
            ShowButtons(btn_pass, btn_ignore);
        }

        /// <summary>A player found or recommended: ask him, unless asked already.</summary>
        public void SetStranger(FriendInfo friend)
        {
            thisFriend = friend;
            thisRequest = null;
            SetCard(friend.UUID, friend.Power, friend.Name, friend.HType, friend.CurLevel, friend.CardType, friend.Privilege, friend.UpgradeLevel);
            label_likability.gameObject.SetActive(false);
            // An already-asked player gets the "applied" marker in place of the apply button.
            ShowButtons(friend.IsApply ? applied : btn_apply);
        }

        void SetCard(string uuid, int power, string name, HeroType heroType, int level, int cardType, int privilege, int upgradeLevel)
        {
            // The card is built from the eight values given; the remaining constructor arguments
            // are fixed as 0, and the second argument to SetHeroInfo is an empty string.
            playerInfo.SetHeroInfo(new PvpSimpleInfo(uuid, power, name, heroType, level, 0, cardType, privilege, upgradeLevel, 0, 0), string.Empty);
        }

        void ShowButtons(params GameObject[] shown)
        {
            // Every one of the six controls is switched off unless it was passed in, so
            // ShowButtons(btn_pass, btn_ignore) leaves exactly those two visible.
            foreach (GameObject go in new[] { btn_send, btn_receive, btn_pass, btn_ignore, btn_apply, applied })
            {
                go.SetActive(System.Array.IndexOf(shown, go) >= 0);
            }
        }
    }
}
