/*
 * Holds an ordered, mutable list of migration results.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDdmaMigrationResultCollection : Collection<RemoteDdmaMigrationResult>
    {
    }
}
