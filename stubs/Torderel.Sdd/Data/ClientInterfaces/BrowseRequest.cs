// Stand-in for the Sdd client's browse (collection read) request: which browsing, contract and data environment, and
// the filter expression.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class BrowseRequest : IRequest
    {
        public string Browsing { get; set; }

        public string Contract { get; set; }

        public string DataEnvironment { get; set; }

        public string FilterExpression { get; set; }
    }
}
