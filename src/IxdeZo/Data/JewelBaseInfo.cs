using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One jewel kind of the catalogue (a JewelData row). Common jewels add a primary stat
    /// (CommonJewelInfo), Super jewels carry a skill (SuperJewelInfo). JewelManager keeps one object
    /// per id; the bag and the sockets count or hold these objects.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public abstract class JewelBaseInfo
    {
        protected readonly JewelData data;

        protected JewelBaseInfo(JewelData jewelData)
        {
            data = jewelData;
            Id = jewelData.Id;
            Level = jewelData.Level;
            Price = jewelData.Price;
            Power = jewelData.Power;
            FinalValue = jewelData.FinalValue;
            JewelEffectlType = (JewelEffectType)Enum.Parse(typeof(JewelEffectType), jewelData.JeweEffectlType);
            ThisJewelType = string.IsNullOrEmpty(jewelData.ThisJewelType) ? JewelType.Common : (JewelType)Enum.Parse(typeof(JewelType), jewelData.ThisJewelType);
        }

        public ObscuredInt Id { get; private set; }

        public string Name { get { return data.Name; } }

        public ObscuredInt Level { get; private set; }

        /// <summary>
        /// Gold for merging three of these into one of the next level.
        /// </summary>
        public ObscuredInt Price { get; private set; }

        /// <summary>
        /// Flat power a worn Super jewel adds.
        /// </summary>
        public ObscuredInt Power { get; private set; }

        /// <summary>
        /// The stat a Common jewel adds, or the value of a Super jewel's skill.
        /// </summary>
        public ObscuredFloat FinalValue { get; private set; }

        public JewelEffectType JewelEffectlType { get; private set; }

        public JewelType ThisJewelType { get; private set; }

        /// <summary>
        /// The description with "{0}" replaced by FinalValue.
        /// </summary>
        public string ShowDescribe
        {
            get { return (data.Describe ?? string.Empty).Replace("{0}", ((float)FinalValue).ToString()); }
        }

        /// <summary>
        /// Puts the jewel into socket posId of the worn piece at pos (a jewel already there goes back
        /// to the bag) and records it in JewelManager. A socket the piece does not have is left alone.
        /// </summary>
        public void EquipJewel(EquipPos pos, int posId)
        {
            JewelManager jm = Singleton<JewelManager>.Instance;
            Dictionary<ObscuredInt, JewelBaseInfo> slots;
            if (!jm.EquipJewelDic.TryGetValue(pos, out slots) || !slots.ContainsKey(posId))
            {
                return;
            }
            if (slots[posId] != null)
            {
                jm.UnEquipJewelHelper(pos, posId);
            }
            slots[posId] = this;
            if (jm.EquipedJewelList.ContainsKey(Id))
            {
                jm.EquipedJewelList[Id] = jm.EquipedJewelList[Id] + 1;
            }
            else
            {
                jm.EquipedJewelList.Add(Id, 1);
            }
            jm.EquipedJewelRecords.Add(new EquipedJewelClass(pos, posId, Id));
        }

        /// <summary>
        /// Adds the jewel to another hero's worn list (an invader's or opponent's jewels).
        /// </summary>
        public void EquipJewel(List<JewelBaseInfo> wornList)
        {
            wornList.Add(this);
        }

        /// <summary>
        /// Higher level first, then by id.
        /// </summary>
        public class JewelComparer : IComparer<JewelBaseInfo>
        {
            public int Compare(JewelBaseInfo a, JewelBaseInfo b)
            {
                int result = ((int)b.Level).CompareTo((int)a.Level);
                return result != 0 ? result : ((int)a.Id).CompareTo((int)b.Id);
            }
        }
    }
}
