// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Transport record with a classic document number, ClientNr, ClientName and a Description
    /// string; unlike DocumentWithShortenBemerkung, it does not derive from
    /// OptionalMigrationWorkType.
    /// </summary>
    public class RemoteDocumentWithShortenBemerkung
    {
        public int DocumentNrClassic { get; set; }
        public string ClientNr { get; set; }
        public string ClientName { get; set; }

        public string Description { get; set; }
    }
}
