// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Transport record shaped like RemoteDocumentWithShortenBemerkung: a classic document number,
    /// ClientNr, ClientName and Description.
    /// </summary>
    public class RemoteDocumentWithShortenNote
    {
        public int DocumentNrClassic { get; set; }
        public string ClientNr { get; set; }
        public string ClientName { get; set; }
        public string Description { get; set; }
    }
}
