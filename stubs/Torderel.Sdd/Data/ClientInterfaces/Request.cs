// Stand-in for the Sdd client's request: what is read (browsing), by which contract, in which data environment, and
// the filter expression.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public abstract class Request : IRequest
    {
        public string Browsing { get; set; }

        public string Contract { get; set; }

        public string DataEnvironment { get; set; }

        public string FilterExpression { get; set; }
    }
}
