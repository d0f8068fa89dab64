// The document tray plug-in's data contract (project's own), written from its callers (002, 117).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy
{
    /// <summary>An order (Auftrag) of a case file as the case-file service lists it.</summary>
    public class LawfileAssignment
    {
        public int Dummy { get; set; }

        /// <summary>The case file's register number.</summary>
        public string LawfileNumber { get; set; }

        /// <summary>The case file's location number.</summary>
        public int LawfileLocation { get; set; }

        public int? Number { get; set; }

        public string Name { get; set; }

        public short? YearOfAssignment { get; set; }

        /// <summary>Whether the order is the current one of the case file.</summary>
        public bool? IsCurrent { get; set; }
    }
}
