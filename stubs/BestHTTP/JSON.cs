// Stand-in for BestHTTP's BestHTTP.JSON namespace: the code imports it but uses none of its types.
namespace BestHTTP.JSON
{
    // Only makes the namespace exist for the importing files (also across assemblies).
    internal static class NamespaceAnchor
    {
    }
}
