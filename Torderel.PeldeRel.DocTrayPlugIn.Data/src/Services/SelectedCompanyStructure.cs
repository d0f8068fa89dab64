// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Services
{
    using System;

    /// <summary>The firm's company and branch the tray works for (root state "...StateSelectedCompanyBranch").</summary>
    public class SelectedCompanyStructure
    {
        public Guid Company { get; set; }

        public Guid Branch { get; set; }
    }
}
