// The document tray plug-in's data contract (project's own), written from its callers (002, 117, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Phantasy
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.PresentationModel;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;

    /// <summary>The lawyers' case files (Phantasy): reading them, their orders and clerks, and browsing them.</summary>
    public interface IPhantasyDataAccess
    {
        ILawFile ReadLawFile(Guid lawFileIdentifier);

        IList<IBrowseLawfile> ReadAllLawfiles(bool withEmptyEntry, LawfileState state);

        IBrowseLawfile ReadSingleLawfile(string identifier);

        /// <summary>Lets the user pick a case file; Guid.Empty when cancelled.</summary>
        Guid Browse(UIWorkItem uiWorkItem);

        IList<IComfortAssignment> GetComfortAssignmentsForLawfile(Guid lawFileIdentifier);

        string GetEmployeeNumberForClerk(int? clerkNumber);
    }
}
