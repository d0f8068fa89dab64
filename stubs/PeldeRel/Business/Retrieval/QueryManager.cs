// Stand-in for the new DMS: document queries.
namespace PeldeRel.Business.Retrieval
{
    using Torderel.Framework.PlugInModel;

    /// <summary>
    /// Each call returns new, empty query conditions.
    /// </summary>
    [Service(typeof(IQueryManager))]
    public class QueryManager : IQueryManager
    {
        public IQueryConditions NewQueryConditions() => new QueryConditions();

        public IQuery NewQuery() => new Query { Conditions = new QueryConditions() };
    }
}
