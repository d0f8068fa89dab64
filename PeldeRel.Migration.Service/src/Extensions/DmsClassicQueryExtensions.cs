/*
 * Rebuilds classic DMS queries as remote query objects. Each query's id, name and description are
 * copied, then its parts are appended one by one in their original order, so the sequence of
 * conditions and operators stays intact. AddConvertedQueryPart picks the remote type from the
 * part's runtime type.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions;

public static class DmsClassicQueryExtensions
{
    public static RemoteDmsClassicQueryCollection ConvertToRemoteDmsClassicQueryCollection(this IList<DmsClassicQuery> queries)
    {
        // Only the list is guarded; a null query or a null QueryParts throws
        // NullReferenceException in the loops.
        Guard.ArgumentNotNull(queries, nameof(queries));

        var remoteQueries = new RemoteDmsClassicQueryCollection();
        foreach (DmsClassicQuery query in queries)
        {
            // Description is read through a cast to OptionalMigrationWorkType.
            var remoteQuery = new RemoteDmsClassicQuery { Id = query.Id, Name = query.Name, Description = ((OptionalMigrationWorkType)query).Description };
            foreach (DmsClassicQueryPart queryPart in query.QueryParts)
            {
                AddConvertedQueryPart(queryPart, remoteQuery);
            }

            remoteQueries.Add(remoteQuery);
        }

        return remoteQueries;
    }

    private static void AddConvertedQueryPart(DmsClassicQueryPart dmsClassicQueryPart, RemoteDmsClassicQuery remoteDmsClassicQuery)
    {
        // A part that is neither a condition nor an operator fails both tests and is dropped
        // without notice.
        if (dmsClassicQueryPart is DmsClassicQueryCondition dmsClassicQueryCondition)
        {
            var remoteDmsClassicQueryCondition = new RemoteDmsClassicQueryCondition
            {
                Field = dmsClassicQueryCondition.Field,
                Condition = dmsClassicQueryCondition.Condition,
                Value = dmsClassicQueryCondition.Value
            };
            remoteDmsClassicQuery.QueryParts.Add(remoteDmsClassicQueryCondition);
        }

        if (dmsClassicQueryPart is DmsClassicQueryOperator queryOperator)
        {
            var remoteDmsClassicQueryOperator = new RemoteDmsClassicQueryOperator
            {
                Operator = queryOperator.Operator
            };
            remoteDmsClassicQuery.QueryParts.Add(remoteDmsClassicQueryOperator);
        }
    }
}
