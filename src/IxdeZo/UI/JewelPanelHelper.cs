using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The row of socket icons under a piece of equipment. Its children "jewel1", "jewel2", ... are
    /// the sockets; those beyond the piece's socket count are hidden.
    /// </summary>
    public class JewelPanelHelper : MonoBehaviour
    {
        private const string EmptySocketSprite = "jewel_empty";

        private List<UISprite> sockets;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            if (sockets != null)
            {
                return;
            }
            sockets = new List<UISprite>();
            for (int i = 1; ; i++)
            {
                UISprite socket = MMUIHelper.FindDeepChild<UISprite>(gameObject, "jewel" + i);
                if (socket == null)
                {
                    break;
                }
                sockets.Add(socket);
            }
        }

        /// <summary>
        /// The sockets of the piece worn at pos, each with its jewel or empty.
        /// </summary>
        public void SetJewels(EquipPos pos)
        {
            LoadContent();
            Dictionary<ObscuredInt, JewelBaseInfo> slots;
            if (!Singleton<JewelManager>.Instance.EquipJewelDic.TryGetValue(pos, out slots))
            {
                slots = new Dictionary<ObscuredInt, JewelBaseInfo>();
            }
            for (int i = 0; i < sockets.Count; i++)
            {
                JewelBaseInfo jewel;
                bool exists = slots.TryGetValue(i + 1, out jewel);
                sockets[i].gameObject.SetActive(exists);
                if (exists)
                {
                    sockets[i].spriteName = jewel != null ? JewelUIUtil.GetJewelSpriteName(jewel) : EmptySocketSprite;
                }
            }
        }

        /// <summary>
        /// num empty sockets, for a piece that is not worn.
        /// </summary>
        public void SetJewels(int num)
        {
            LoadContent();
            for (int i = 0; i < sockets.Count; i++)
            {
                sockets[i].gameObject.SetActive(i < num);
                sockets[i].spriteName = EmptySocketSprite;
            }
        }
    }
}
