/*
 * Named collection of per-machine activation states, held by RemoteActivationReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMachineActivationStateCollection : Collection<RemoteMachineActivationState>
    {
    }
}
