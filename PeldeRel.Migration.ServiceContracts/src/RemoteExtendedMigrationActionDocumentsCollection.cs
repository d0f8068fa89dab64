/*
 * Holds an ordered, mutable list of RemoteExtendedMigrationActionDocument items.
 */
using System.Collections.ObjectModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedMigrationActionDocumentsCollection : Collection<RemoteExtendedMigrationActionDocument>
    {
    }
}
