// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Activation state of one machine, identified by Name, that keeps an OriginalState next to the
    /// current State.
    /// </summary>
    public class RemoteMachineActivationState
    {
        public string Name { get; set; }
        public RemoteActivationState OriginalState { get; set; }
        public RemoteActivationState State { get; set; }
    }
}
