/*
 * Holds an ordered, mutable list of new-system areas.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaDmsCollection : Collection<RemoteAreaDms>
    {
    }
}
