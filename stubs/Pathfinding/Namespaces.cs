// Stand-in for A*'s bundled JsonFx namespace Pathfinding.Serialization.JsonFx: imported by the code, no type used.
namespace Pathfinding.Serialization.JsonFx
{
    internal static class NamespacePlaceholder { }
}
