// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Detectors and CodeStage.AntiCheat.Storage namespaces:
// the code imports them but uses none of their types, so each only needs to exist.
namespace CodeStage.AntiCheat.Detectors
{
    internal static class NamespacePlaceholder { }
}

namespace CodeStage.AntiCheat.Storage
{
    internal static class NamespacePlaceholder { }
}
