// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// OptionalMigrationWorkType record with a classic document number, the ClientNr and the
    /// ClientName.
    /// </summary>
    public class DocumentWithShortenBemerkung : OptionalMigrationWorkType
    {
        public int DocumentNrClassic { get; set; }
        public string ClientNr { get; set; }
        public string ClientName { get; set; }
    }
}
