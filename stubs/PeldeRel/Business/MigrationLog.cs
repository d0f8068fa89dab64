// Stand-in for the new DMS: one entry of the migration log (a classic document and its migration result: an error
// with its number and text, or a change with its reason).
namespace PeldeRel.Business
{
    using System;
    using PeldeRel.Business.Indexing;

    public class MigrationLog
    {
        public Guid UniqueDocId { get; set; }

        public int DokNr { get; set; }

        public bool Beleg { get; set; }

        public string Bereichsbezeichung { get; set; }

        public string Beschreibung { get; set; }

        public string KorrespondenzPartnerNummer { get; set; }

        public string KorrespondenzPartnerBezeichung { get; set; }

        public EnumFehlerNummer FehlerNummer { get; set; }

        public EnumAenderungsNummer AenderungsNummer { get; set; }

        public string FehlerText { get; set; }

        public bool ExcludeFromMigration { get; set; }
    }
}
