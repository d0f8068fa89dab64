// Stand-in for the new DMS: document queries.
namespace PeldeRel.Business.Retrieval
{
    public interface IQueryManager
    {
        IQueryConditions NewQueryConditions();
    }
}
