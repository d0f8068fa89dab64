/*
 * Named collection of RemoteMigrationDocument items, adding nothing to Collection<T>.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMigrationDocumentCollection : Collection<RemoteMigrationDocument>
    {
    }
}
