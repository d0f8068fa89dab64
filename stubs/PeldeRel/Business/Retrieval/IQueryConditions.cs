// Stand-in for the new DMS: the conditions of a document query (none: all documents).
namespace PeldeRel.Business.Retrieval
{
    using System.Collections.Generic;

    public interface IQueryConditions
    {
        IDictionary<string, object> Conditions { get; }
    }
}
