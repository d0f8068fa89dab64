// The document tray plug-in's contract (project's own), written from its callers (117's PhantasyDataAccess turns a
// case file's current assignment into a comfort assignment).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    public interface IAssignmentDataAccess
    {
        IComfortAssignment GetComfortAssignmentForLawFile(LawfileAssignment lawfileAssignment);
    }
}
