// Stand-in for the Sdd client's single-object read request: the object of one browsing that the filter names.
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class ReadRequest : Request
    {
    }
}
