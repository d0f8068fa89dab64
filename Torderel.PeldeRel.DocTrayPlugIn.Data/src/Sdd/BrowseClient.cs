// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>A client (Kanzleimandant) as the master-data browse lists it.</summary>
    public class BrowseClient : IBrowseClient
    {
        public Guid ID { get; set; }

        public ulong? Number { get; set; }

        public int SortOrder { get; set; }

        public string Name { get; set; }

        public string TaxNumber { get; set; }

        public string RelationId { get; set; }

        public DateTime TaxOfficeFromDate { get; set; }

        public DateTime TaxOfficeToDate { get; set; }

        public bool IsCentralClient { get; set; }
    }
}
