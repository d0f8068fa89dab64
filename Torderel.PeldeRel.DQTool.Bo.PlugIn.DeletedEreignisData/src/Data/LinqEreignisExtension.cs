/*
 * Query filters that narrow an index-table query to one numbered package and pair its documents
 * with event rows. They only compose the expression, so LINQ to SQL translates them into the WHERE
 * and JOIN of a single statement.
 */
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Data
{
    static class LinqEreignisExtension
    {
        internal static IQueryable<T> SysIndexStateCondition<T>(this IQueryable<T> documents, int sysIndexState) where T : class, IIndexTable
        {
            return documents.Where(document => document.SysIndexState < sysIndexState);
        }

        internal static IQueryable<T> PackageSizeCondition<T>(this IQueryable<T> documents, int currentPosition, int packageSize) where T : class, IIndexTable
        {
            // The window includes both ends: position 100 and size 25 keep ItemNumber 101 to 125.
            return documents.Where(document => document.ItemNumber >= currentPosition + 1 && document.ItemNumber <= currentPosition + packageSize);
        }

        internal static IQueryable<Document> FilterNoEreignisCondition(this IQueryable<Document> documents, IQueryable<Ereignis> ereigniss)
        {
            // DefaultIfEmpty makes this a left outer join. A document with no matching event is
            // kept, and only documents without an event with their abbreviation are returned.
            return from doc in documents
                   from ereignisIds in ereigniss.Where(ereignis => ereignis.EreignisKuerzel == doc.EreignisKuerzel).DefaultIfEmpty()
                   where ereignisIds == null
                   select doc;
        }
    }
}
