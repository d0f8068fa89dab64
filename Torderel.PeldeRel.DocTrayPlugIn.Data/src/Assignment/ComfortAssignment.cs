// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    using System.Globalization;

    /// <summary>An order (Auftrag) in the filing mask's pick list.</summary>
    public class ComfortAssignment : IComfortAssignment
    {
        public int Dummy { get; set; }

        public int? Number { get; set; }

        public string Name { get; set; }

        public string OrderType { get; set; }

        public short? YearOfAssessment { get; set; }

        /// <summary>Year of assessment and number ("2025/12"); null for the empty entry.</summary>
        public string YearOfAssignmentAndNumber => this.Number == null ? null : string.Format(CultureInfo.InvariantCulture, "{0}/{1}", this.YearOfAssessment, this.Number);

        public ulong ClientNumber { get; set; }

        public int? ResponsibleEmployee1Number { get; set; }
    }
}
