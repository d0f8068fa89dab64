/*
 * Holds an ordered, mutable list of area mappings.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaMappingCollection : Collection<RemoteAreaMapping>
    {
    }
}
