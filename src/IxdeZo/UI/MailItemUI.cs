/*
 * Fills one reward icon of a mail row with its frame, icon sprite and caption. Awake looks up the
 * child widgets by name once. InitialMailItem then sets them from a CommonRewardData according to
 * its reward type, and UpdateDepth restacks the widgets under a caller-given base depth.
 */
using System;
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel;

namespace IxdeZo.UI
{
	/// <summary>
	/// Needs children named bg, Edge, ItemLabel and Icon, since Awake looks them up by name and
	/// uses the results without null checks.
	/// </summary>
	public class MailItemUI : MonoBehaviour
	{
        private GameObject bg;
        private GameObject Edge;
        private GameObject ItemLabel;
        private GameObject Icon;
        #region 消息管理

        /// <summary>
        /// 注册增加消息管理器的监听.
        /// 默认调用游戏数据管理系统的监听.Data = GameDatas
        /// </summary>
        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 不在使用该模块的最后调用的方法
        /// </summary>
        public void Obsolete()
        {
        }

        /// <summary>
        /// 消息管理的事件处理方法.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {

        }

        #endregion
         
        private void Awake()
        {
            bg = MMUIHelper.FindDeepChild(gameObject, "bg").gameObject;
            Edge = MMUIHelper.FindDeepChild(gameObject, "Edge").gameObject;
            ItemLabel = MMUIHelper.FindDeepChild(gameObject, "ItemLabel").gameObject;
            Icon = MMUIHelper.FindDeepChild(gameObject, "Icon").gameObject;
        }
        // Use this for initialization
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        /// <summary>
        /// Keeps bg one step below the other three widgets. For example, rootDepth 10 gives bg
        /// depth 11 and Edge, ItemLabel and Icon depth 12, so the background draws underneath.
        /// </summary>
        public void UpdateDepth(int rootDepth)
        {
            bg.GetComponent<UISprite>().depth = rootDepth + 1;
            Edge.GetComponent<UISprite>().depth = rootDepth + 2;
            ItemLabel.GetComponent<UILabel>().depth = rootDepth + 2;
            Icon.GetComponent<UISprite>().depth = rootDepth + 2;
        }

        /// <summary>
        /// Each case reads only the field of thisItem that matches its reward type, such as Item,
        /// Equip, Genius, pet or jewel. Reward types with no case leave the prefab's sprites and
        /// label unchanged.
        /// </summary>
        public void InitialMailItem(CommonRewardData thisItem)
        {
            switch(thisItem.RewardType)
            {
                // Currency-like rewards use a fixed frame and icon sprite and a caption of a fixed
                // prefix, "x" and the amount. For example, Value 500 gives a caption ending in
                // "x500".
                case CommonRewardType.Gold:
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    ItemLabel.GetComponent<UILabel>().text = "银币x" + thisItem.Value.ToString();
                    break;
                case CommonRewardType.CourageEssence:
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_21";
                    ItemLabel.GetComponent<UILabel>().text = "魔魂徽章x" + thisItem.Value.ToString();
                    break;
                case CommonRewardType.Diamond:
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    ItemLabel.GetComponent<UILabel>().text = "元宝x" + thisItem.Value.ToString();
                    break;
                case CommonRewardType.Melten:
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_5";
                    ItemLabel.GetComponent<UILabel>().text = "锻造点x" + thisItem.Value.ToString();
                    break;
                case CommonRewardType.Honour:
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    ItemLabel.GetComponent<UILabel>().text = "荣誉x" + thisItem.Value.ToString();
                    break;
                // For items, equipment and jewels the sprite and frame names come from the
                // matching UI util, so the frame follows the object rather than a fixed name.
                case CommonRewardType.Item:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.Item.Name;
                    Icon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(thisItem.Item);
                    Edge.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(thisItem.Item);
                    break;
                case CommonRewardType.Equip:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.Equip.Name;
                    Icon.GetComponent<UISprite>().spriteName = EquipUIUtil.GetEquipSpriteName(thisItem.Equip);
                    Edge.GetComponent<UISprite>().spriteName = EquipUIUtil.GetEquipFrameSpriteName(thisItem.Equip);
                    break;
                case CommonRewardType.Fashion:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.fashion.FaName;
                    Icon.GetComponent<UISprite>().spriteName = EquipUIUtil.GetFashionSpriteName(thisItem.fashion);
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case CommonRewardType.FashionReward:
                    // A fashion reward holds only a reward id, so the fashion is looked up through
                    // FashionManager before its name and sprite are read.
                    FashionInfo FInfo = FashionManager.Instance.GetFashionByRewardId(thisItem.FashionReward.RewardId);
                    ItemLabel.GetComponent<UILabel>().text = FInfo.FaName;
                    Icon.GetComponent<UISprite>().spriteName = EquipUIUtil.GetFashionSpriteName(FInfo);
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                // Fragment captions add the fragment suffix and the count after the object's name,
                // while whole genius and pet rewards show the name alone.
                case CommonRewardType.GeniusFrag:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.Genius.Name + "碎片x" + thisItem.Value.ToString();
                    Icon.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(thisItem.Genius);
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case CommonRewardType.Genius:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.Genius.Name;
                    Icon.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(thisItem.Genius);
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                // Pet cases never set Edge, so the frame stays whatever the pet prefab or an
                // earlier call set.
                case CommonRewardType.Pet:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.pet.PetName;
                    Icon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(thisItem.pet);
                    break;
                case CommonRewardType.PetFrag:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.pet.PetName + "碎片x" + thisItem.Value.ToString();
                    Icon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(thisItem.pet);
                    break;
                case CommonRewardType.GuildGold:
                    ItemLabel.GetComponent<UILabel>().text = "帮贡x" + thisItem.Value.ToString();
                    Icon.GetComponent<UISprite>().spriteName = "ding_5_15";
                    Edge.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case CommonRewardType.Jewel:
                    ItemLabel.GetComponent<UILabel>().text = thisItem.jewel.Name;
                    Icon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(thisItem.jewel);
                    Edge.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(thisItem.jewel);
                    break;
            }
        }
    }
}
