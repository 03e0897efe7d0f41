/*
 * Turns one WorldBossData record into an object that can only be read from outside, and builds the
 * boss monster for it. The constructor copies every field through private property setters. The
 * two prize amounts are held as ObscuredInt from the CodeStage anti-cheat package, which keeps
 * them encrypted in memory. GetWorldBoss finds the monster template whose ID matches
 * BossIDInAllList in MonsterManager, then sets scale 1 and BossLevel on the copy it gets back. As
 * elsewhere, each member first defers to its XLua DelegateBridge when a patch is installed.
 */
namespace IxdeZo.Data
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using IxdeZo.Utils;
    using UnityEngine;

    [XLua.LuaCallCSharp(XLua.GenFlag.No), XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class WorldBossInfo
    {
        /// <summary>
        /// Backing fields. DebuggerBrowsable Never hides them in the debugger, so only the
        /// properties show there.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int levelID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int bossIDInAllList;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int bossLevel;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string prizeType1;
        /// <summary>
        /// Stored as ObscuredInt, so the property hands back the wrapper, and callers convert it
        /// when they need a plain number.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt prizeValue1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int prizeID1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string prizeType2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt prizeValue2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int prizeID2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int ultraID;
        /// <summary>
        /// Per-member XLua patch slots, null unless a Lua patch is installed.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_get_LevelID;
        private static XLua.DelegateBridge __Hotfix0_set_LevelID;
        private static XLua.DelegateBridge __Hotfix0_get_BossIDInAllList;
        private static XLua.DelegateBridge __Hotfix0_set_BossIDInAllList;
        private static XLua.DelegateBridge __Hotfix0_get_BossLevel;
        private static XLua.DelegateBridge __Hotfix0_set_BossLevel;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeType1;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeType1;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeValue1;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeValue1;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeID1;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeID1;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeType2;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeType2;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeValue2;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeValue2;
        private static XLua.DelegateBridge __Hotfix0_get_PrizeID2;
        private static XLua.DelegateBridge __Hotfix0_set_PrizeID2;
        private static XLua.DelegateBridge __Hotfix0_get_UltraID;
        private static XLua.DelegateBridge __Hotfix0_set_UltraID;
        private static XLua.DelegateBridge __Hotfix0_GetWorldBoss;

        /// <summary>
        /// Copies through the property setters rather than the fields, so an installed setter patch
        /// takes over each assignment. The constructor bridge is checked only after the copy, so a
        /// patched constructor runs in addition to it, not instead. A null data throws
        /// NullReferenceException on the first read.
        /// </summary>
        public WorldBossInfo(WorldBossData data)
        {
            this.LevelID = data.LevelID;
            this.BossLevel = data.BossLevel;
            this.BossIDInAllList = data.BossIDInAllList;
            this.PrizeID1 = data.PrizeID1;
            this.PrizeType1 = data.PrizeType1;
            // The int from WorldBossData becomes an ObscuredInt through that type's implicit
            // conversion.
            this.PrizeValue1 = data.PrizeValue1;
            this.PrizeID2 = data.PrizeID2;
            this.PrizeType2 = data.PrizeType2;
            this.PrizeValue2 = data.PrizeValue2;
            this.UltraID = data.UltraID;
            XLua.DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp10(this, data);
            }
        }

        /// <summary>
        /// All ten properties follow one pattern: a patched getter or setter replaces the field
        /// access; otherwise the backing field is read or written directly. The setters are
        /// private, so only this class assigns values.
        /// </summary>
        public int BossIDInAllList
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_BossIDInAllList;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.bossIDInAllList;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_BossIDInAllList;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.bossIDInAllList = value;
                }
            }
        }

        public int BossLevel
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_BossLevel;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.bossLevel;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_BossLevel;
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

        public int LevelID
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_LevelID;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.levelID;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_LevelID;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.levelID = value;
                }
            }
        }

        public int PrizeID1
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeID1;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.prizeID1;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeID1;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.prizeID1 = value;
                }
            }
        }

        public int PrizeID2
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeID2;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.prizeID2;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeID2;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.prizeID2 = value;
                }
            }
        }

        public string PrizeType1
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeType1;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp24(this);
                }
                return this.prizeType1;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeType1;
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
        /// The getter returns the ObscuredInt itself, and the setter's patch receives an
        /// ObscuredInt rather than a plain int.
        /// </summary>
        public ObscuredInt PrizeValue1
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeValue1;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp57(this);
                }
                return this.prizeValue1;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeValue1;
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

        public string PrizeType2
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeType2;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp24(this);
                }
                return this.prizeType2;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeType2;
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

        public ObscuredInt PrizeValue2
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_PrizeValue2;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp57(this);
                }
                return this.prizeValue2;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_PrizeValue2;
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

        public int UltraID
        {
            get
            {
                XLua.DelegateBridge bridge = __Hotfix0_get_UltraID;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp16(this);
                }
                return this.ultraID;
            }
            private set
            {
                XLua.DelegateBridge bridge = __Hotfix0_set_UltraID;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp11(this, value);
                }
                else
                {
                    this.ultraID = value;
                }
            }
        }

        /// <summary>
        /// Builds the boss monster from the stored IDs. For example, BossIDInAllList 7 and
        /// BossLevel 40 yields the GetCopy result of monster 7, set to scale 1 and level 40.
        /// </summary>
        public MonsterInfo GetWorldBoss()
        {
            XLua.DelegateBridge bridge = __Hotfix0_GetWorldBoss;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp227(this);
            }
            // The lambda reads BossIDInAllList through the property, so a patched getter changes
            // which monster is chosen.
            MonsterInfo info = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == this.BossIDInAllList).GetCopy();
            // The scale is fixed at 1 whatever the boss data says; only the level comes from this
            // record.
            info.SetBossScale(1f);
            info.SetLevel(this.BossLevel);
            return info;
        }
    }
}
