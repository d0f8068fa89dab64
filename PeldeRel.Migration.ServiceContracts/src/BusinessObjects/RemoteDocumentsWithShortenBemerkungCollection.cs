/*
 * Named collection of RemoteDocumentWithShortenBemerkung items, one of the lists held by
 * RemotePostMigrationReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentsWithShortenBemerkungCollection : Collection<RemoteDocumentWithShortenBemerkung>
    {
    }
}
