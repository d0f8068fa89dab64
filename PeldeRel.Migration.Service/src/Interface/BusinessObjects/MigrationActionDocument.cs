/*
 * Extends RemoteMigrationDocument with the integer id of the user the action belongs to.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationActionDocument : RemoteMigrationDocument
{
    /// <summary>
    /// TORDEREL user id
    /// </summary>
    public int UserId { get; set; }
}
