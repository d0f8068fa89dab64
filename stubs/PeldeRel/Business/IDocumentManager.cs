// Stand-in for the new DMS: the documents of the business layer.
namespace PeldeRel.Business
{
    using PeldeRel.Business.Retrieval;

    public interface IDocumentManager
    {
        int GetDocumentCount(IQueryConditions queryConditions, bool withDeleted);
    }
}
