/*
 * Named collection of RemoteDocumentWithShortenNote items, held by RemotePostMigrationReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentsWithShortenNoteCollection : Collection<RemoteDocumentWithShortenNote>
    {
    }
}
