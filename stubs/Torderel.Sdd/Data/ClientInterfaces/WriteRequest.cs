// Stand-in for the Sdd client's write request: the object of one browsing that the filter names gets the data (XML of
// its parts to add, e.g. <Kommunikationsverbindungen><Kommunikationsverbindung>...</Kommunikationsverbindung></Kommunikationsverbindungen>).
namespace Torderel.Sdd.Data.ClientInterfaces
{
    public class WriteRequest : Request
    {
        public string Data { get; set; }
    }
}
