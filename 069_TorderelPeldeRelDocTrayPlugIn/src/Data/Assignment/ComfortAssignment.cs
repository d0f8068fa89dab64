// The document tray plug-in's data (project's own), written from its caller (117's PhantasyDataAccess starts its
// assignment lists with an empty one): an assignment as the comfort assignment contract describes it.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    public class ComfortAssignment : IComfortAssignment
    {
        public int Dummy { get; set; }

        public int? Number { get; set; }

        public string Name { get; set; }

        public string OrderType { get; set; }

        public short? YearOfAssessment { get; set; }

        public string YearOfAssignmentAndNumber { get; set; }

        public ulong ClientNumber { get; set; }

        public int? ResponsibleEmployee1Number { get; set; }
    }
}
