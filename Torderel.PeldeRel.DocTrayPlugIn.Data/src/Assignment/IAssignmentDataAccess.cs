// The document tray plug-in's data contract (project's own), written from its callers (002, 117).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy;

    /// <summary>The orders (Auftraege) of clients, companies and case files.</summary>
    public interface IAssignmentDataAccess
    {
        /// <summary>The orders of the client of that number, of the year of assessment or all.</summary>
        IList<IComfortAssignment> GetComfortAssignmentsForClient(string clientNumber, short? yearOfAssessment);

        IList<IComfortAssignment> GetCompanyAssignments(string companyNumber);

        /// <summary>The order a case file's order entry stands for.</summary>
        IComfortAssignment GetComfortAssignmentForLawFile(LawfileAssignment lawfileAssignment);
    }
}
