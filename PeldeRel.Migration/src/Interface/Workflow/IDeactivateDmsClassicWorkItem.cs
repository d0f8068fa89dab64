/*
 * Contract for switching off DMS-Classic after the migration: listing its users who are still
 * active, removing write permissions of its users in DMS, and deactivating it.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Interface.Workflow
{
    /// <summary>
    /// WorkItem for deactivating DMS-Classic.
    /// </summary>
    public interface IDeactivateDmsClassicWorkItem
    {
        /// <summary>
        /// Switches DMS-Classic off; GetActiveDmsClassicUsers lets a caller see first who is still
        /// working in it.
        /// </summary>
        void DeactivateDmsClassic();

        /// <summary>
        /// Removes all DMS-Classic user, who have write permissions in DMS.
        /// </summary>
        void RemoveDmsClassicUserWritePermissions();

        /// <summary>
        /// Gets active DMS-Classic users.
        /// </summary>
        /// <returns><see cref="IList{ActiveDmsClassicUser}"/> of active DMS-Classic users.</returns>
        IList<ActiveDmsClassicUser> GetActiveDmsClassicUsers();
    }
}
