// Stand-in for the namespace of the Sdd business core's further interfaces: the generated Sdd data classes (095) import it and use none of
// its types, so it holds only this marker, which makes the namespace exist.
namespace Torderel.Sdd.BusinessCore.Interfaces.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}
