// Stand-in for the namespace of the Diva2 mailbox client: 013's offline helper imports it and uses none of its types, so
// it holds only this marker, which makes the namespace exist.
namespace Torderel.Tax.Diva2.Client
{
    internal static class NamespaceMarker
    {
    }
}
