/*
 * Flattens saved queries into table rows, one per condition. The list overload concatenates each
 * query's rows in order. The single-query overload walks a query's parts and turns each condition
 * part into a row that carries the query's id, name, description and owner names. It asks
 * GetOperator for the link to the next condition, so operator parts never become rows themselves.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ReadIndividualUserFilter.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;

namespace PeldeRel.Migration.ReadIndividualUserFilter.Presentation.Extensions
{
    internal static class DmsClassicQueryExtensions
    {
        /// <summary>
        /// An empty list gives an empty result, and a null list throws when the foreach enumerates
        /// it.
        /// </summary>
        internal static IList<QueryConditionEntry> ConvertToDmsClassicQueryConditions(this IList<DmsClassicQuery> dmsClassicQueries)
        {
            List<QueryConditionEntry> queryConditionEntries = new List<QueryConditionEntry>();
            foreach (DmsClassicQuery dmsClassicQuery in dmsClassicQueries)
            {
                IList<QueryConditionEntry> queryEntries = dmsClassicQuery.ConvertToDmsClassicQueryConditions();
                queryConditionEntries.AddRange(queryEntries);
            }
            return queryConditionEntries;
        }

        internal static IList<QueryConditionEntry> ConvertToDmsClassicQueryConditions(this DmsClassicQuery dmsClassicQuery)
        {
            IList<QueryConditionEntry> queryConditionEntries = new List<QueryConditionEntry>();

            for (int i = 0; i < dmsClassicQuery.QueryParts.Count; i++)
            {
                if (dmsClassicQuery.QueryParts[i] is DmsClassicQueryCondition dmsClassicQueryCondition)
                {
                    // A query whose User is null still yields rows, with null DisplayName and
                    // FullName.
                    QueryConditionEntry queryConditionEntry = new QueryConditionEntry
                    {
                        Id = dmsClassicQuery.Id,
                        Description = ((OptionalMigrationWorkType)dmsClassicQuery).Description,
                        Name = dmsClassicQuery.Name,
                        DisplayName = dmsClassicQuery.User?.DisplayName,
                        FullName = dmsClassicQuery.User?.FullName,
                        Operator = GetOperator(dmsClassicQuery, i),
                        Field = dmsClassicQueryCondition.Field,
                        Condition = dmsClassicQueryCondition.Condition,
                        Value = dmsClassicQueryCondition.Value
                    };
                    
                    queryConditionEntries.Add(queryConditionEntry);
                }
            }
            
            return queryConditionEntries;
        }

        /// <summary>
        /// Looks one part ahead of the condition. For parts [condition A, operator Or, condition
        /// B], A at index 0 gets Or from index 1, while B at index 2 gets an empty string because
        /// index 3 is past the end. Two adjacent conditions also leave the first one with an empty
        /// link.
        /// </summary>
        private static string GetOperator(DmsClassicQuery dmsClassicQuery, int i)
        {
            if (i + 1 >= dmsClassicQuery.QueryParts.Count)
            {
                return string.Empty;
            }

            if (dmsClassicQuery.QueryParts[i + 1] is DmsClassicQueryOperator dmsClassicQueryOperator)
            {
                return dmsClassicQueryOperator.Operator;
            }

            return string.Empty;
        }
    }
}
