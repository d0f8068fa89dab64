// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Extends RemoteMigrationDocument with a single extra integer, UserId.
    /// </summary>
    public class RemoteExtendedMigrationActionDocument : RemoteMigrationDocument
    {
        public int UserId { get; set; }
    }
}
