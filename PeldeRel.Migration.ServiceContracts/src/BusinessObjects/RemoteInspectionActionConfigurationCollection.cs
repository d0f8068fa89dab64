/*
 * Named collection of RemoteInspectionActionConfiguration items, adding nothing to Collection<T>.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionActionConfigurationCollection : Collection<RemoteInspectionActionConfiguration>
    {
    }
}
