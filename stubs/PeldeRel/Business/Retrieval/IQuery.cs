// Stand-in for the new DMS: a document query.
namespace PeldeRel.Business.Retrieval
{
    public interface IQuery
    {
        IQueryConditions Conditions { get; }
    }
}
