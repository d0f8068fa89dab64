// The document tray plug-in's data (project's own), written from its callers: one assignment entry of a case file as
// 117's PhantasyDataAccess reads it (file number and location, assignment number, name, year, current flag).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    public class LawfileAssignment
    {
        public int Dummy { get; set; }

        public string LawfileNumber { get; set; }

        public int LawfileLocation { get; set; }

        public int? Number { get; set; }

        public string Name { get; set; }

        public short YearOfAssignment { get; set; }

        public bool IsCurrent { get; set; }
    }
}
