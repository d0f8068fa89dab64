// Stand-in for the new DMS: document queries.
namespace PeldeRel.Business.Retrieval
{
    public interface IQueryManager
    {
        IQueryConditions NewQueryConditions();

        /// <summary>A new query with no conditions.</summary>
        IQuery NewQuery();
    }
}
