/*
 * Named collection of RemoteMigrationError items, the type of each list in
 * RemoteMigrationErrorReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMigrationErrorCollection : Collection<RemoteMigrationError>
    {
    }
}
