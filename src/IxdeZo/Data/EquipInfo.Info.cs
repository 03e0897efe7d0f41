using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One piece of equipment: its EquipData row (base stats, slot, class), its colour and colour
    /// stats, and where it is (in a bag, worn, or an offer). Wearing, taking off, selling and melting
    /// change the owner's bag and worn lists and save them through HeroInfo.SaveEquipData.
    /// (EquipInfo.cs holds the row, save and comparer classes.)
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class EquipInfo : IComparable<EquipInfo>
    {
        private EquipData data;

        /// <summary>
        /// A white, uncoloured piece straight from its row (the templates of EquipManager.EquipList).
        /// </summary>
        public EquipInfo(EquipData equipData)
        {
            data = equipData;
            EquipColor = EquipColor.White;
            BaseAttribute = new SLAttribute(data);
            ColorAttribute = new FLAttribute();
            EquipPosition = (EquipPos)Enum.Parse(typeof(EquipPos), data.EquipPosition);
            MatchedType = string.IsNullOrEmpty(data.MatchedType) ? MatchedHeroType.All : (MatchedHeroType)Enum.Parse(typeof(MatchedHeroType), data.MatchedType);
        }

        /// <summary>
        /// A saved piece of the given hero (the current one, an invader or a pvp opponent).
        /// </summary>
        public EquipInfo(EquipSaveData _data, HeroInfo _hero) : this(Singleton<EquipManager>.Instance.GetEquipData(_data.ID))
        {
            if (!string.IsNullOrEmpty(_data.ColorName))
            {
                EquipColor = (EquipColor)Enum.Parse(typeof(EquipColor), _data.ColorName);
            }
            ColorAttribute = _data.GetColorAttri();
            IsEquiped = _data.IsEquiped;
            Owner = _hero;
        }

        public int ID { get { return data.ID; } }

        public string Name { get { return data.Name; } }

        public string Description { get { return data.Description; } }

        public EquipPos EquipPosition { get; private set; }

        public int QualityLevel { get { return data.QualityLevel; } }

        /// <summary>
        /// The level shown to the player ("Lv" in the windows), from the display table.
        /// </summary>
        public int DisplayLevel { get { return Singleton<EquipManager>.Instance.GetDisplayLevel(QualityLevel); } }

        /// <summary>
        /// Jewel sockets of this piece, from the display table.
        /// </summary>
        public int JewelNum { get { return Singleton<EquipManager>.Instance.GetJewelNum(QualityLevel); } }

        public MatchedHeroType MatchedType { get; private set; }

        public bool MatchCurHero
        {
            get
            {
                return MatchedType == MatchedHeroType.All || (int)MatchedType == (int)User.Me.CurHero.HeroType;
            }
        }

        public EquipColor EquipColor { get; private set; }

        public SLAttribute BaseAttribute { get; set; }

        public FLAttribute ColorAttribute { get; set; }

        public bool IsEquiped { get; private set; }

        /// <summary>
        /// The hero the piece belongs to; null for a piece not yet given to anyone.
        /// </summary>
        public HeroInfo Owner { get; private set; }

        /// <summary>
        /// The piece's own second-level stats; its colour stats are primary stats, which the wearer
        /// adds before converting.
        /// </summary>
        public SLAttribute FinalAttribute
        {
            get { return new SLAttribute(BaseAttribute); }
        }

        /// <summary>
        /// The score of the base stats plus the colour stats converted for the class that wears it.
        /// </summary>
        public int Point
        {
            get { return Singleton<EquipManager>.Instance.GetPoint(BaseAttribute + ColorAttribute.GetSLAttri(WearerType)); }
        }

        /// <summary>
        /// A better piece for the current hero: it fits, is not worn, and beats what the slot holds.
        /// </summary>
        public bool IsNew
        {
            get
            {
                HeroInfo hero = User.Me.CurHero;
                if (hero == null || IsEquiped || !MatchCurHero)
                {
                    return false;
                }
                EquipInfo worn;
                if (!hero.EquipedList.TryGetValue(EquipPosition, out worn) || worn == null)
                {
                    return true;
                }
                return Point > worn.Point;
            }
        }

        public int SellPrice
        {
            get { return (int)(data.SellPrice * Singleton<EquipManager>.Instance.GetColorRatio(EquipColor)); }
        }

        public int MeltValue
        {
            get { return Singleton<EquipManager>.Instance.GetColorMeltValue(EquipColor); }
        }

        public bool HasContainSuperJewel
        {
            get { return IsEquiped && Singleton<JewelManager>.Instance.GetSuperJewelPos(EquipPosition) != null; }
        }

        /// <summary>
        /// Empty sockets: of the slot while worn, all of them otherwise.
        /// </summary>
        public int HasAvailableJewelNum
        {
            get
            {
                Dictionary<ObscuredInt, JewelBaseInfo> slots;
                if (!IsEquiped || !Singleton<JewelManager>.Instance.EquipJewelDic.TryGetValue(EquipPosition, out slots))
                {
                    return JewelNum;
                }
                int num = 0;
                foreach (KeyValuePair<ObscuredInt, JewelBaseInfo> slot in slots)
                {
                    if (slot.Value == null)
                    {
                        num++;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// Worn, with an empty socket, and a jewel in the bag that fits it (only the weapon takes
        /// non-common jewels).
        /// </summary>
        public bool IsJewelAvailable
        {
            get
            {
                if (!IsEquiped || HasAvailableJewelNum <= 0)
                {
                    return false;
                }
                JewelManager jm = Singleton<JewelManager>.Instance;
                foreach (KeyValuePair<ObscuredInt, ObscuredInt> kv in jm.JewelsBag)
                {
                    JewelBaseInfo jewel;
                    if (kv.Value > 0 && jm.AllJewelList.TryGetValue(kv.Key, out jewel) &&
                        (EquipPosition == EquipPos.Weapon || jewel.ThisJewelType == JewelType.Common))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private HeroType WearerType
        {
            get
            {
                if (MatchedType != MatchedHeroType.All)
                {
                    return (HeroType)(int)MatchedType;
                }
                HeroInfo hero = Owner ?? User.Me.CurHero;
                return hero != null ? hero.HeroType : HeroType.Knight;
            }
        }

        public EquipSaveData GetSaveData()
        {
            EquipSaveData save = new EquipSaveData();
            save.ID = ID;
            save.CurLevel = QualityLevel;
            save.IsEquiped = IsEquiped;
            save.ColorName = EquipColor.ToString();
            save.SetColorAttriSaveData(ColorAttribute);
            return save;
        }

        /// <summary>
        /// Higher Point first, then the better colour, so Sort() puts the best piece on top.
        /// </summary>
        public int CompareTo(EquipInfo other)
        {
            if (other == null)
            {
                return -1;
            }
            int result = other.Point.CompareTo(Point);
            if (result == 0)
            {
                result = other.EquipColor.CompareTo(EquipColor);
            }
            return result;
        }

        /// <summary>
        /// A loose copy (not worn) with the same row, colour and stats.
        /// </summary>
        public EquipInfo GetCopy()
        {
            EquipInfo copy = new EquipInfo(data);
            copy.EquipColor = EquipColor;
            copy.BaseAttribute = new SLAttribute(BaseAttribute);
            copy.ColorAttribute = new FLAttribute(ColorAttribute);
            copy.Owner = Owner;
            return copy;
        }

        /// <summary>
        /// Gives the piece the colour and rolls its colour stats: one primary stat per step above
        /// white, each different, worth the level's colour value times the colour's ratio.
        /// </summary>
        public void CreateColorAttribute(EquipColor equipColor)
        {
            EquipColor = equipColor;
            FLAttribute attri = new FLAttribute();
            ColorAttriData levelValues = Singleton<EquipManager>.Instance.GetColorAttriData(QualityLevel);
            if (levelValues != null)
            {
                FLAttribute baseValues = new FLAttribute(levelValues);
                float ratio = Singleton<EquipManager>.Instance.GetColorRatio(equipColor);
                List<FLAttri> chosen = new List<FLAttri>();
                int count = Math.Min((int)equipColor - 1, Enum.GetValues(typeof(FLAttri)).Length - 1);
                for (int i = 0; i < count; i++)
                {
                    FLAttri a = AttributeHelper.GetRandomAttri(chosen);
                    chosen.Add(a);
                    attri.SetAttriValue(a, baseValues.GetAttriValue(a) * ratio * UnityEngine.Random.Range(0.8f, 1.2f));
                }
            }
            ColorAttribute = attri;
        }

        internal void SetOwner(HeroInfo hero)
        {
            Owner = hero;
        }

        /// <summary>
        /// Wears the piece: the slot's old piece goes back to the bag, the jewel slots follow the new
        /// socket count, and the equipment is saved.
        /// </summary>
        public void OnEquiped()
        {
            HeroInfo hero = Owner ?? User.Me.CurHero;
            Owner = hero;
            EquipInfo old;
            hero.EquipedList.TryGetValue(EquipPosition, out old);
            if (old == this)
            {
                return;
            }
            hero.BagEquipList.Remove(this);
            if (old != null)
            {
                old.IsEquiped = false;
                hero.BagEquipList.Add(old);
            }
            hero.EquipedList[EquipPosition] = this;
            IsEquiped = true;
            Singleton<JewelManager>.Instance.ChangeEquip(old, this);
            AfterChange(hero);
        }

        /// <summary>
        /// Takes the piece off into the bag; its jewels go back to the jewel bag.
        /// </summary>
        public void OnGetOff()
        {
            HeroInfo hero = Owner ?? User.Me.CurHero;
            EquipInfo worn;
            if (!hero.EquipedList.TryGetValue(EquipPosition, out worn) || worn != this)
            {
                return;
            }
            hero.EquipedList[EquipPosition] = null;
            IsEquiped = false;
            hero.BagEquipList.Add(this);
            Singleton<JewelManager>.Instance.TakeOffEquip(EquipPosition);
            AfterChange(hero);
        }

        /// <summary>
        /// Sells the piece from the bag for SellPrice gold.
        /// </summary>
        public void Sell()
        {
            HeroInfo hero = Owner ?? User.Me.CurHero;
            if (IsEquiped || !hero.BagEquipList.Remove(this))
            {
                return;
            }
            hero.Gold += SellPrice;
            hero.SaveEquipData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "SellEquip");
        }

        /// <summary>
        /// Melts the piece from the bag into MeltValue forge points.
        /// </summary>
        public void Melten()
        {
            HeroInfo hero = Owner ?? User.Me.CurHero;
            if (!RemoveForMelt(hero))
            {
                return;
            }
            hero.SaveEquipData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "Melt");
        }

        /// <summary>
        /// The melt itself without saving, for EquipManager.MeltSomeEquip to save once.
        /// </summary>
        internal bool RemoveForMelt(HeroInfo hero)
        {
            if (IsEquiped || !hero.BagEquipList.Remove(this))
            {
                return false;
            }
            hero.MeltValue = (int)hero.MeltValue + MeltValue;
            return true;
        }

        private static void AfterChange(HeroInfo hero)
        {
            hero.UpdateFinalAttribute();
            hero.SaveEquipData();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Equip");
            Singleton<MessageManager>.Instance.CastEvent("Data", "ChangeEquip");
        }
    }
}
