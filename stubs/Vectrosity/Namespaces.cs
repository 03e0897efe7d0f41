// Stand-in for the Vectrosity line-drawing library's namespace: imported by the code, no type used.
namespace Vectrosity
{
    internal static class NamespacePlaceholder { }
}
