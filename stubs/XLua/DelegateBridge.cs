// Stand-in for xLua's XLua.DelegateBridgeBase and XLua.DelegateBridge, the handle a [Hotfix] class keeps
// for a Lua function that replaces one of its methods, with the per-project __Gen_Delegate_Imp* call
// methods that xLua generates for the game's hotfixed classes (DungeonManager, StageStateManager,
// WorldBossInfo, GuildBossInfo). No Lua hotfix is ever installed in this build: those classes' bridge
// fields stay null and their C# bodies run, so these methods are never reached and refuse if they are.
// Parameter p0 is the patched object; a parameter or result of one of the game's own types (which this
// assembly can't name) is object or dynamic.
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
    }

    public class DelegateBridge : DelegateBridgeBase
    {
        private static InvalidOperationException NotInstalled()
        {
            return new InvalidOperationException("no Lua hotfix installed");
        }

        // void (this)
        public void __Gen_Delegate_Imp9(object p0) { throw NotInstalled(); }

        // void (this, value): GuildBossData/WorldBossData, string, StageStateEventHandler, DungeonInfo
        public void __Gen_Delegate_Imp10(object p0, object p1) { throw NotInstalled(); }

        public void __Gen_Delegate_Imp11(object p0, int p1) { throw NotInstalled(); }

        public void __Gen_Delegate_Imp12(object p0, string p1, Hashtable p2) { throw NotInstalled(); }

        public bool __Gen_Delegate_Imp15(object p0) { throw NotInstalled(); }

        public int __Gen_Delegate_Imp16(object p0) { throw NotInstalled(); }

        public string __Gen_Delegate_Imp24(object p0) { throw NotInstalled(); }

        public ObscuredInt __Gen_Delegate_Imp57(object p0) { throw NotInstalled(); }

        public void __Gen_Delegate_Imp58(object p0, ObscuredInt p1) { throw NotInstalled(); }

        // IxdeZo.Data.MonsterInfo (this)
        public dynamic __Gen_Delegate_Imp227(object p0) { throw NotInstalled(); }

        // IxdeZo.Data.DungeonInfo (this)
        public dynamic __Gen_Delegate_Imp247(object p0) { throw NotInstalled(); }

        public bool __Gen_Delegate_Imp248(object p0, int p1) { throw NotInstalled(); }

        // StageState (this)
        public dynamic __Gen_Delegate_Imp252(object p0) { throw NotInstalled(); }

        // void (this, StageState)
        public void __Gen_Delegate_Imp253(object p0, object p1) { throw NotInstalled(); }
    }
}
