// Stand-in for the new DMS: the conditions of a document query, column name and value (none: all documents).
namespace PeldeRel.Business.Retrieval
{
    using System;
    using System.Collections.Generic;

    public class QueryConditions : IQueryConditions
    {
        public IDictionary<string, object> Conditions { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }
}
