/*
 * Holds an ordered, mutable list of old-archive areas.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaClassicCollection : Collection<RemoteAreaClassic>
    {
    }
}
