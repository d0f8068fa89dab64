// ScanGdPicture imports this namespace of the scanning layer and uses none of its types; this marker makes it exist.
namespace PeldeRel.Extensions.Scanning.Processing.Helper
{
    internal static class NamespaceMarker
    {
    }
}
