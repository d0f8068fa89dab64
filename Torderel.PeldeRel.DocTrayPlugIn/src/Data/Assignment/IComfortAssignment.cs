// The document tray plug-in's contract (project's own), written from its callers (002, 003, 117, 122, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    /// <summary>An order (Auftrag) of a client or a law file that a document can be filed to.</summary>
    public interface IComfortAssignment
    {
        /// <summary>Marks an entry: 0 for the empty first entry of a pick list, 1 for an entry the automation's filter found.</summary>
        int Dummy { get; set; }

        int? Number { get; set; }

        string Name { get; set; }

        /// <summary>The order's type (the name the automation maps subjects to).</summary>
        string OrderType { get; }

        short? YearOfAssessment { get; }

        /// <summary>The key the mask selects an order by: year of assessment and number.</summary>
        string YearOfAssignmentAndNumber { get; }

        ulong ClientNumber { get; }

        int? ResponsibleEmployee1Number { get; }
    }
}
