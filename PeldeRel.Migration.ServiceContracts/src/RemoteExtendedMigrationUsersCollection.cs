/*
 * Holds an ordered, mutable list of extended migration users.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedMigrationUsersCollection : Collection<RemoteExtendedMigrationUser>
    {
    }
}
