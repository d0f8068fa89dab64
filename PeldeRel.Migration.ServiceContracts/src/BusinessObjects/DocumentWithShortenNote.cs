// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// OptionalMigrationWorkType record with the same shape: a classic document number, ClientNr
    /// and ClientName.
    /// </summary>
    public class DocumentWithShortenNote : OptionalMigrationWorkType
    {
        public int DocumentNrClassic { get; set; }
        public string ClientNr { get; set; }
        public string ClientName { get; set; }
    }
}
