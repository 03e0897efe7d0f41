// Stand-in for the spine-unity Spine.Unity namespace: imported by the code but none of its types are used.
namespace Spine.Unity
{
    internal static class NamespacePlaceholder { }
}
