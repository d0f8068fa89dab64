/*
 * Named collection of RemoteFristDocumentsDms entries, used as one list of
 * RemotePostMigrationReport.
 */
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteFristDocumentsDmsCollection : Collection<RemoteFristDocumentsDms>
    {
    }
}
