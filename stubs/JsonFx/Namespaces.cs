// Stand-in for the standalone JsonFx namespace JsonFx.Json: imported by the code; the only type reached through it,
// JsonHelper, is the project's own (under src/).
namespace JsonFx.Json
{
    internal static class NamespacePlaceholder { }
}
