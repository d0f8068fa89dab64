/*
 * Named collection of RemoteAclEntry items, holding the document ACL entries of
 * RemotePostMigrationReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteAclEntriesCollection : Collection<RemoteAclEntry>
    {
    }
}
