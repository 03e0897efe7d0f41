// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs (older ACTk layout).
// The code only subscribes to its tamper signal; nothing here stores a value, so the signal never fires.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        // Raised by ACTk when a saved ObscuredPrefs value was altered outside the game.
        public static Action onAlterationDetected;
    }
}
