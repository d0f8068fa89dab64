// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Phantasy
{
    using System;
    using System.Collections.Generic;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;

    /// <summary>A case file (Akte) with its client, clerk and current orders.</summary>
    public interface ILawFile
    {
        string Id { get; }

        string Rubrum { get; }

        string RegisterNumber { get; }

        string FormattedRegisterNumber { get; }

        string ProjectNumber { get; }

        int LocationNumber { get; }

        int? ClerkNumber { get; }

        Guid BusinessTaxClientId { get; }

        IList<IComfortAssignment> LawFileAssignments { get; }

        bool IsDiscarded { get; }
    }
}
