// Stand-in for the Sdd client's browse (collection read) request: which browsing, contract and data environment, and
// the filter expression.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class BrowseRequest : Request
    {
    }
}
