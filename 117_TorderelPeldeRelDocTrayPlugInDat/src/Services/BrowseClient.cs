/*
 * One client of the Sdd client list as SddDataAccess reads it (id, number, name, tax number, relation, the tax
 * office's period, whether it is the central client), and the empty first entry of that list. Written from their
 * callers in 117.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Services
{
    using System;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;

    public class BrowseClient : IBrowseClient
    {
        public Guid ID { get; set; }

        public ulong Number { get; set; }

        public string Name { get; set; }

        public string TaxNumber { get; set; }

        public string RelationId { get; set; }

        public DateTime TaxOfficeFromDate { get; set; }

        public DateTime TaxOfficeToDate { get; set; }

        public bool IsCentralClient { get; set; }
    }

    public class EmptyBrowseClient : IBrowseClient
    {
        public Guid ID => Guid.Empty;

        public ulong Number => 0;

        public string Name => string.Empty;

        public string TaxNumber => string.Empty;

        public bool IsCentralClient => false;
    }
}
