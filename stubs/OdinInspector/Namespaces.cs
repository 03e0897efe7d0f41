// Stand-in for the Odin Inspector namespace Sirenix.OdinInspector: imported by the code, no type used.
namespace Sirenix.OdinInspector
{
    internal static class NamespacePlaceholder { }
}
