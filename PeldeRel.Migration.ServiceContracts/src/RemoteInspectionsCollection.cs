/*
 * Holds an ordered, mutable list of inspections of any listed subtype.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteInspectionsCollection : Collection<RemoteInspection>
    {
    }
}
