/*
 * Shows up to two chat rooms side by side, each with a status sprite and a name label. Awake finds
 * the child objects by name, subscribes EventHandler to "Data" messages and wires the two click
 * handlers, and OnDestroy removes that subscription. InitializeChatRoomColumn fills one or both
 * slots and stores the room data that the click handlers later hand to ChatRoomDataManager, so it
 * has to run before a slot can be clicked. UpdateDepth stacks the slot widgets relative to a depth
 * supplied by the caller.
 */
using IxdeZo.Data;
using FensaVel.UI;
using FensaVel;
using UnityEngine;
using System.Collections;

public class ChatRoomColumn : MonoBehaviour
{
    /// <summary>
    /// Resolved once in Awake; every later method assumes Awake has already run and these are
    /// non-null.
    /// </summary>
    private GameObject leftRoom;
    private GameObject rightRoom;
    private GameObject leftStatus;
    private GameObject rightStatus;
    private GameObject leftLabel;
    private GameObject rightLabel;

    /// <summary>
    /// Assigned by InitializeChatRoomColumn and read by the click handlers to pick the room to
    /// enter.
    /// </summary>
    public ChatRoomData leftRoomData;
    public ChatRoomData rightRoomData;

    /// <summary>
    /// OnDestroy removes only the "Data" subscription, which is the one Awake adds.
    /// </summary>
    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }

    public void Obsolete()
    {

    }

    public void EventHandler(string key, Hashtable hash)
    {

    }
    private void Awake()
    {
        // Child names must match the hierarchy exactly, including case, or FindDeepChild gives
        // nothing to take .gameObject from.
        leftRoom = MMUIHelper.FindDeepChild(base.gameObject, "LeftRoom").gameObject;
        rightRoom = MMUIHelper.FindDeepChild(base.gameObject, "RightRoom").gameObject;
        leftStatus = MMUIHelper.FindDeepChild(base.gameObject, "lStatus").gameObject;
        rightStatus = MMUIHelper.FindDeepChild(base.gameObject, "rStatus").gameObject;
        leftLabel = MMUIHelper.FindDeepChild(base.gameObject, "lroomName").gameObject;
        rightLabel = MMUIHelper.FindDeepChild(base.gameObject, "rRoomName").gameObject;

        Register("Data");

        // Assigning onClick replaces any handler already set on that object instead of adding to
        // it.
        UIEventListener.Get(leftRoom).onClick = OnLeftRoomClick;
        UIEventListener.Get(rightRoom).onClick = OnRightRoomClick;
    }

    private void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    private void OnLeftRoomClick(GameObject button)
    {
        // The room is entered by ID first and its data is then kept as waitingRoomData;
        // leftRoomData must already be set by an initialize call.
        Singleton<ChatRoomDataManager>.Instance.EnterARoom(leftRoomData.ID);
        Singleton<ChatRoomDataManager>.Instance.waitingRoomData = this.leftRoomData;
    }

    private void OnRightRoomClick(GameObject button)
    {
        Singleton<ChatRoomDataManager>.Instance.EnterARoom(rightRoomData.ID);
        Singleton<ChatRoomDataManager>.Instance.waitingRoomData = this.rightRoomData;
    }

    /// <summary>
    /// Example: rootDepth 10 puts both room sprites at 11 and labels and status icons at 12, so
    /// text and icons draw over the room background.
    /// </summary>
    public void UpdateDepth(int rootDepth)
    {
        leftRoom.GetComponent<UISprite>().depth = rootDepth + 1;
        rightRoom.GetComponent<UISprite>().depth = rootDepth + 1;
        leftLabel.GetComponent<UILabel>().depth = rootDepth + 2;
        rightLabel.GetComponent<UILabel>().depth = rootDepth + 2;
        leftStatus.GetComponent<UISprite>().depth = rootDepth + 2;
        rightStatus.GetComponent<UISprite>().depth = rootDepth + 2;
    }
    /// <summary>
    /// A status outside the three cases leaves the previous sprite name in place, which carries
    /// over when a column is filled again.
    /// </summary>
    public void InitializeChatRoomColumn(ChatRoomData leftData, ChatRoomData rightData)
    {
        leftRoom.SetActive(true);
        rightRoom.SetActive(true);
        switch (leftData.RoomStatus)
        {
            case ChatRoomStatus.low:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_1";
                break;
            case ChatRoomStatus.medium:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_2";
                break;
            case ChatRoomStatus.high:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_3";
                break;
        }
        leftLabel.GetComponent<UILabel>().text = leftData.RoomName;
        leftRoomData = leftData;
        switch (rightData.RoomStatus)
        {
            case ChatRoomStatus.low:
                rightStatus.GetComponent<UISprite>().spriteName = "7.3_6_1";
                break;
            case ChatRoomStatus.medium:
                rightStatus.GetComponent<UISprite>().spriteName = "7.3_6_2";
                break;
            case ChatRoomStatus.high:
                rightStatus.GetComponent<UISprite>().spriteName = "7.3_6_3";
                break;
        }
        rightLabel.GetComponent<UILabel>().text = rightData.RoomName;
        rightRoomData = rightData;
    }

    /// <summary>
    /// Single-room variant hides the right slot; rightRoomData keeps whatever it held before.
    /// </summary>
    public void InitializeChatRoomColumn(ChatRoomData leftData)
    {
        leftRoom.SetActive(true);
        rightRoom.SetActive(false);
        switch (leftData.RoomStatus)
        {
            case ChatRoomStatus.low:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_1";
                break;
            case ChatRoomStatus.medium:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_2";
                break;
            case ChatRoomStatus.high:
                leftStatus.GetComponent<UISprite>().spriteName = "7.3_6_3";
                break;
        }
        leftLabel.GetComponent<UILabel>().text = leftData.RoomName;
        leftRoomData = leftData;
    }

}
