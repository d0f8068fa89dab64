/*
 * Query conditions composed onto document queries before LINQ to SQL translates them into SQL: an
 * inclusive index-state limit, an inclusive item-number range for the current batch, and a left
 * join from each document to persons with the same person id.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using System.Linq;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Data
{
    internal static class LinqPersonExtension
    {
        internal static IQueryable<T> SysIndexStateCondition<T>(this IQueryable<T> documents, int sysIndexState) where T : IIndexTable
        {
            return documents.Where(document => document.SysIndexState <= sysIndexState);
        }

        internal static IQueryable<T> PackageSizeCondition<T>(this IQueryable<T> documents, int currentPosition, int packageSize) where T : IIndexTable
        {
            // With currentPosition 200 and packageSize 50, items 201 through 250 pass.
            return documents.Where(document => document.ItemNumber >= currentPosition+1 && document.ItemNumber <= currentPosition + packageSize);
        }

        internal static IQueryable<Document> FilterNoPersonCondition(this IQueryable<Document> documents, IQueryable<DataModel.Person> persons)
        {
            // DefaultIfEmpty keeps documents without a matching person; only rows where no
            // person matched are projected back to the document, one row per such document.
            return documents.GroupJoin(persons, doc => doc.PersonId, person => person.PersonId,
                                       (doc, personIds) => new { doc, personIds })
                .SelectMany(t => t.personIds.DefaultIfEmpty(), (h, personId) => new { h.doc, personId })
                .Where(r => r.personId == null)
                .Select(r => r.doc);
        }
    }
}
