// Stand-in for the new DMS: a document query and its conditions.
namespace PeldeRel.Business.Retrieval
{
    public class Query : IQuery
    {
        public IQueryConditions Conditions { get; set; }
    }
}
