/*
 * Routes string-keyed events to registered callbacks. BindingList keeps one list of listeners per
 * event type, and CastEvent calls each listener of a type in the order it was added, passing a key
 * name and a Hashtable payload. The two shorter CastEvent overloads build that payload from old
 * and new values, then hand it to the three-argument overload. Listeners must be added before a
 * cast; a type that was never registered only logs an error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using XLua;
using FensaVel.UI;

namespace IxdeZo.Data
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class MessageManager : Singleton<MessageManager>
    {
        /// <summary>
        /// Maps each event type to its listeners. AddListener creates a type's list on first use,
        /// and the list is kept even after it empties, so a type whose listeners were all removed
        /// no longer logs on cast but calls nothing.
        /// </summary>
        public Dictionary<string, List<MessageDelegate>> BindingList;

        public MessageManager()
        {
            BindingList = new Dictionary<string, List<MessageDelegate>>();
        }

        /// <summary>
        /// 监听
        /// </summary>
        /// <param name="newListener"></param>
        /// <param name="type"></param>
        public void AddListener(MessageDelegate newListener, string type = "default")
        {
            if (!BindingList.ContainsKey(type))
            {
                BindingList.Add(type, new List<MessageDelegate>());
            }
            AddToList(BindingList[type], newListener);
        }
        /// <summary>
        /// 取消监听
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="type"></param>
        public void RemoveListener(MessageDelegate listener, string type = "default")
        {
            if (BindingList.ContainsKey(type))
            {
                RemoveFromList(BindingList[type], listener);
            }
        }
        /// <summary>
        /// 消息广播
        /// </summary>
        /// <param name="type"></param>
        /// <param name="keyName"></param>
        /// <param name="hash"></param>
        public void CastEvent(string type, string keyName, Hashtable hash)
        {
            if (!BindingList.ContainsKey(type))
            {
                UnityEngine.Debug.LogError("no listener for type : " + type);
                return;
            }
            List<MessageDelegate> messageList = BindingList[type];
            for (var i = 0; i < messageList.Count; i++)
            {
                messageList[i](keyName, hash);
            }
        }

        public void CastEvent(string type, string keyName)
        {
            // Uses the same payload shape as the value-change overload, with both values null, so
            // listeners can read the same keys either way.
            var hash = MMUIHelper.Hash(new object[] { "oldValue", null, "newValue", null });
            CastEvent(type, keyName, hash);
        }

        public void CastEvent(string type, object oldValue, object newValue, string keyName)
        {
            var hash = MMUIHelper.Hash(new object[] { "oldValue", oldValue, "newValue", newValue });
            CastEvent(type, keyName, hash);
        }

        private void AddToList(List<MessageDelegate> list, MessageDelegate newDelegate)
        {
            // Ignores null and any delegate already in the list. Registering the same method on
            // the same target twice still calls it only once per cast.
            if (!list.Contains(newDelegate) && newDelegate != null)
            {
                list.Add(newDelegate);
            }
        }

        private void RemoveFromList(List<MessageDelegate> list, MessageDelegate existedDelegate)
        {
            if (list.Contains(existedDelegate))
            {
                list.Remove(existedDelegate);
            }
        }

    }
}
