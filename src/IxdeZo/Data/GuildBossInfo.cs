/*
 * Turns one GuildBossData row into an object whose values can only be assigned during
 * construction, with the three prize amounts held as ObscuredInt. The constructor copies every
 * scalar field through the private setters, then splits the fashion string into a FashionPos-keyed
 * dictionary. GetGuildBoss combines BOSSID, UltraID and BOSSLevel with a monster template from
 * MonsterManager to build a boss instance. Each property accessor and method first checks its own
 * static DelegateBridge: when it is set, XLua hotfix code runs instead of the C# body. Values read
 * through the properties can therefore come from the hotfix rather than from the backing fields.
 */
namespace IxdeZo.Data
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using XLua;

    [XLua.Hotfix(XLua.HotfixFlag.Stateless), XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class GuildBossInfo
    {
        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int levelId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int bossId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int bossLevel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string prizeType1;
        /// <summary>
        /// The prize values are stored as ObscuredInt, while the prize ids and types stay plain int
        /// and string.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObscuredInt prizeValue1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int prizeId1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string prizeType2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObscuredInt prizeValue2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int prizeId2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string prizeType3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObscuredInt prizeValue3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int prizeId3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int ultraId;
        /// <summary>
        /// Public and mutable, unlike the property-backed values. Keys are FashionPos values cast
        /// from 1-based positions in the source string.
        /// </summary>
        public Dictionary<FashionPos, int> FashionData;

        /// <summary>
        /// One hotfix bridge per accessor, plus one each for the constructor and GetGuildBoss. A
        /// null bridge means the C# body runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_get_LevelID;
        private static DelegateBridge __Hotfix0_set_LevelID;
        private static DelegateBridge __Hotfix0_get_BOSSID;
        private static DelegateBridge __Hotfix0_set_BOSSID;
        private static DelegateBridge __Hotfix0_get_BOSSLevel;
        private static DelegateBridge __Hotfix0_set_BOSSLevel;
        private static DelegateBridge __Hotfix0_get_PrizeType1;
        private static DelegateBridge __Hotfix0_set_PrizeType1;
        private static DelegateBridge __Hotfix0_get_PrizeValue1;
        private static DelegateBridge __Hotfix0_set_PrizeValue1;
        private static DelegateBridge __Hotfix0_get_PrizeID1;
        private static DelegateBridge __Hotfix0_set_PrizeID1;
        private static DelegateBridge __Hotfix0_get_PrizeType2;
        private static DelegateBridge __Hotfix0_set_PrizeType2;
        private static DelegateBridge __Hotfix0_get_PrizeValue2;
        private static DelegateBridge __Hotfix0_set_PrizeValue2;
        private static DelegateBridge __Hotfix0_get_PrizeID2;
        private static DelegateBridge __Hotfix0_set_PrizeID2;
        private static DelegateBridge __Hotfix0_get_PrizeType3;
        private static DelegateBridge __Hotfix0_set_PrizeType3;
        private static DelegateBridge __Hotfix0_get_PrizeValue3;
        private static DelegateBridge __Hotfix0_set_PrizeValue3;
        private static DelegateBridge __Hotfix0_get_PrizeID3;
        private static DelegateBridge __Hotfix0_set_PrizeID3;
        private static DelegateBridge __Hotfix0_get_UltraID;
        private static DelegateBridge __Hotfix0_set_UltraID;
        private static DelegateBridge __Hotfix0_GetGuildBoss;

        /// <summary>
        /// The body always runs in full, and the constructor bridge is called only afterwards with
        /// the same data. This differs from the other members, where a set bridge replaces the
        /// body.
        /// </summary>
        public GuildBossInfo(GuildBossData data)
        {
            // Created before the assignments below, so hotfix code in any setter bridge already
            // sees a non-null dictionary.
            this.FashionData = new Dictionary<FashionPos, int>();
            // These go through the private setters, so a set setter bridge receives each value and
            // the backing field stays unassigned.
            this.LevelID = data.LevelID;
            this.BOSSLevel = data.BOSSLevel;
            this.BOSSID = data.BOSSID;
            this.PrizeID1 = data.PrizeID1;
            this.PrizeType1 = data.PrizeType1;
            // The int from the row is converted implicitly to ObscuredInt when it is assigned.
            this.PrizeValue1 = data.PrizeValue1;
            this.PrizeID2 = data.PrizeID2;
            this.PrizeType2 = data.PrizeType2;
            this.PrizeValue2 = data.PrizeValue2;
            this.PrizeID3 = data.PrizeID3;
            this.PrizeType3 = data.PrizeType3;
            this.PrizeValue3 = data.PrizeValue3;
            this.UltraID = data.UltraID;
            string fashionStr = data.FashionData;
            // A null FashionData throws NullReferenceException here.
            string[] fash = fashionStr.Split(new char[] { '#' });
            // One entry is added per piece, with no upper limit. A string with more pieces than
            // FashionPos has named values still adds keys, because casting an int to an enum
            // accepts any number.
            for (int i = 0; i < fash.Length; i++)
            {
                // Example: "101#0#205" gives FashionPos 1→101, 2→0 and 3→205. A non-numeric piece
                // makes int.Parse throw FormatException and stops construction.
                this.FashionData.Add((FashionPos) (i + 1), int.Parse(fash[i]));
            }
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp10(this, data);
            }
        }

        /// <summary>
        /// Builds a new MonsterInfo on every call from the template whose ID equals BOSSID.
        /// </summary>
        public MonsterInfo GetGuildBoss()
        {
            DelegateBridge bridge = __Hotfix0_GetGuildBoss;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp227(this);
            }
            // The changes below are applied to the result of GetCopy, not to the list entry
            // itself. If no monster has this ID, Find returns null and GetCopy throws
            // NullReferenceException.
            MonsterInfo GuildInfo = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == this.BOSSID).GetCopy();
            // The scale is always 2, the extra skill comes from UltraID, and the level comes from
            // BOSSLevel.
            GuildInfo.SetBossScale(2f);
            GuildInfo.AddMSkill(this.UltraID);
            GuildInfo.SetLevel(this.BOSSLevel);
            return GuildInfo;
        }

        /// <summary>
        /// The setter is private, so only the constructor assigns this value, copied from the row's
        /// LevelID.
        /// </summary>
        public int LevelID
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_LevelID;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.levelId);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_LevelID;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.levelId = value;
                }
            }
        }

        /// <summary>
        /// Used by GetGuildBoss as the lookup key into MonsterManager.MonsterList.
        /// </summary>
        public int BOSSID
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_BOSSID;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.bossId);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_BOSSID;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.bossId = value;
                }
            }
        }

        /// <summary>
        /// Passed to SetLevel as the last step of GetGuildBoss, after the scale and the skill.
        /// </summary>
        public int BOSSLevel
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_BOSSLevel;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.bossLevel);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_BOSSLevel;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.bossLevel = value;
                }
            }
        }

        /// <summary>
        /// Copied unchanged from the row, and read nowhere in this class.
        /// </summary>
        public string PrizeType1
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeType1;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp24(this) : this.prizeType1);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeType1;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    this.prizeType1 = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the ObscuredInt itself. Callers that need a plain int rely on its
        /// implicit conversion.
        /// </summary>
        public ObscuredInt PrizeValue1
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeValue1;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp57(this) : this.prizeValue1);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeValue1;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp58(this, value);
                }
                else
                {
                    this.prizeValue1 = value;
                }
            }
        }

        /// <summary>
        /// Paired with PrizeType1 and PrizeValue1 as the first prize triple.
        /// </summary>
        public int PrizeID1
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeID1;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.prizeId1);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeID1;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.prizeId1 = value;
                }
            }
        }

        /// <summary>
        /// Copied unchanged from the row, like PrizeType1.
        /// </summary>
        public string PrizeType2
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeType2;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp24(this) : this.prizeType2);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeType2;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    this.prizeType2 = value;
                }
            }
        }

        /// <summary>
        /// Held as ObscuredInt in the same way as PrizeValue1.
        /// </summary>
        public ObscuredInt PrizeValue2
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeValue2;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp57(this) : this.prizeValue2);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeValue2;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp58(this, value);
                }
                else
                {
                    this.prizeValue2 = value;
                }
            }
        }

        /// <summary>
        /// Paired with PrizeType2 and PrizeValue2 as the second prize triple.
        /// </summary>
        public int PrizeID2
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeID2;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.prizeId2);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeID2;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.prizeId2 = value;
                }
            }
        }

        /// <summary>
        /// Copied unchanged from the row, like the other prize types.
        /// </summary>
        public string PrizeType3
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeType3;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp24(this) : this.prizeType3);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeType3;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp10(this, value);
                }
                else
                {
                    this.prizeType3 = value;
                }
            }
        }

        /// <summary>
        /// Held as ObscuredInt in the same way as PrizeValue1 and PrizeValue2.
        /// </summary>
        public ObscuredInt PrizeValue3
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeValue3;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp57(this) : this.prizeValue3);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeValue3;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp58(this, value);
                }
                else
                {
                    this.prizeValue3 = value;
                }
            }
        }

        /// <summary>
        /// Paired with PrizeType3 and PrizeValue3 as the third prize triple.
        /// </summary>
        public int PrizeID3
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_PrizeID3;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.prizeId3);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_PrizeID3;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.prizeId3 = value;
                }
            }
        }

        /// <summary>
        /// Passed to AddMSkill in GetGuildBoss, so every boss built from this info gets that skill
        /// on top of the template's own.
        /// </summary>
        public int UltraID
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_UltraID;
                return ((bridge != null) ? bridge.__Gen_Delegate_Imp16(this) : this.ultraId);
            }
            private set
            {
                DelegateBridge bridge = __Hotfix0_set_UltraID;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.ultraId = value;
                }
            }
        }

    }
}
