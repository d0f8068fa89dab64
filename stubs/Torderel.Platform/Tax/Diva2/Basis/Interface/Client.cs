// Stand-in for the Diva2 mailbox client's client (the tax office's client a document is assigned to).
namespace Torderel.Tax.Diva2.Basis.Interface
{
    public class Client
    {
        public string MasterClientNumber { get; set; }
    }
}
