/*
 * One company of a client as SddDataAccess reads it (id, the client's id, number, name), and the empty first entry of
 * that list. Written from their callers in 117.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Services
{
    using System;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;

    public class CompanyInfo : ICompanyInfo
    {
        public Guid ID { get; set; }

        public Guid ClientOfCompanyId { get; set; }

        public ulong Number { get; set; }

        public string Name { get; set; }
    }

    public class EmptyCompanyInfo : ICompanyInfo
    {
        public ulong Number => 0;

        public string Name => string.Empty;
    }
}
