/*
 * Returns the current read-only mode as a single object.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IReadOnlyModeManager
    {
        RemoteReadOnlyMode GetReadOnlyMode();
    }
}
