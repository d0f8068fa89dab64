/*
 * Transport record with the fields of FristDocumentsDms plus a Description; it does not derive
 * from OptionalMigrationWorkType.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteFristDocumentsDms
    {
        public int DokuNr { get; set; }

        public string Description { get; set; }

        public int MandantenNummer { get; set; }

        public string MandantenName { get; set; }

        public DateTime Date { get; set; }
    }
}
