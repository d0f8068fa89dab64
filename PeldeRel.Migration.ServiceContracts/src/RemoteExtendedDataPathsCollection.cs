/*
 * Holds an ordered, mutable list of migration data paths.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedDataPathsCollection : Collection<RemoteExtendedMigrationDataPath>
    {
    }
}
