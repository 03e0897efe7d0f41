// Part of the Anti-Cheat Toolkit stand-in: the random keys the obscured types mask their values with.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal static class ObscuredKey
    {
        internal static int NextInt() { return Random.Shared.Next(int.MinValue, int.MaxValue); }
        internal static long NextLong() { return Random.Shared.NextInt64(long.MinValue, long.MaxValue); }
    }
}
