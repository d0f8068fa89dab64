/*
 * OptionalMigrationWorkType record with a DokuNr, MandantenNummer, MandantenName and Date.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class FristDocumentsDms : OptionalMigrationWorkType
    {
        public int DokuNr { get; set; }

        public int MandantenNummer { get; set; }

        public string MandantenName { get; set; }

        public DateTime Date { get; set; }
    }
}
