// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;

    /// <summary>Picks the one order (assignment) of a client that fits a year of assessment and a subject, as the automation maps them.</summary>
    public interface IComfortAssignmentFilter
    {
        /// <summary>The single fitting assignment, or null when none or several fit.</summary>
        IComfortAssignment FilterComfortAssignment(IList<IComfortAssignment> comfortAssignments, short? yearOfAssessment, string topic);
    }
}
