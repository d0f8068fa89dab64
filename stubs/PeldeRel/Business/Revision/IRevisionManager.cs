// Stand-in for the new DMS: the documents' revisions.
namespace PeldeRel.Business.Revision
{
    public interface IRevisionManager
    {
        /// <summary>The number of revisions the current user can see.</summary>
        int GetCountOfRevisionsForUser();
    }
}
