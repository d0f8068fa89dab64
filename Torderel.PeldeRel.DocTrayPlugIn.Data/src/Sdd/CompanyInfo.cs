// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    using System;

    /// <summary>A company (Kanzleiunternehmen) linked to a client, as the master data lists it.</summary>
    public class CompanyInfo : ICompanyInfo
    {
        public Guid ID { get; set; }

        /// <summary>The client the company belongs to.</summary>
        public Guid ClientOfCompanyId { get; set; }

        public ulong Number { get; set; }

        public string Name { get; set; }
    }
}
