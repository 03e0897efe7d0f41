// Stand-in for the namespaces of the UMeng share SDK and its bundled helpers (UM_UnionID, UM_MiniJSON,
// UMC_IAP_XUP, XUPorterJSON): the code imports them but uses none of their types.
namespace UM_UnionID
{
    // Only makes the namespace exist for the importing files (also across assemblies).
    internal static class NamespaceAnchor
    {
    }
}

namespace UM_MiniJSON
{
    internal static class NamespaceAnchor
    {
    }
}

namespace UMC_IAP_XUP
{
    internal static class NamespaceAnchor
    {
    }
}

namespace XUPorterJSON
{
    internal static class NamespaceAnchor
    {
    }
}
