/*
 * Query conditions composed onto document and receipt queries before LINQ to SQL translates them: an inclusive
 * index-state limit, the item-number window of the current batch, and the rows whose client id has no active client
 * (N_MANDANT row with index state below 65000).
 */
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Data
{
    internal static class LinqClientExtension
    {
        internal static IQueryable<T> SysIndexStateCondition<T>(this IQueryable<T> documents, int sysIndexState) where T : IIndexTable
        {
            return documents.Where(document => document.SysIndexState < sysIndexState);
        }

        internal static IQueryable<T> PackageSizeCondition<T>(this IQueryable<T> documents, int currentPosition, int packageSize) where T : IIndexTable
        {
            return documents.Where(document => document.ItemNumber >= currentPosition + 1 && document.ItemNumber <= currentPosition + packageSize);
        }

        internal static IQueryable<Document> FilterNoClientCondition(this IQueryable<Document> documents, IQueryable<Client> clients)
        {
            return documents.Where(document => !clients.Any(client => client.ClientId == document.ClientId && client.SysIndexState < 65000));
        }

        internal static IQueryable<Receipt> FilterNoClientCondition(this IQueryable<Receipt> receipts, IQueryable<Client> clients)
        {
            return receipts.Where(receipt => !clients.Any(client => client.ClientId == receipt.ClientId && client.SysIndexState < 65000));
        }
    }
}
