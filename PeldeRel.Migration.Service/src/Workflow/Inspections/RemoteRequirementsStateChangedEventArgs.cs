/*
 * Immutable event payload reporting which requirements state the prerequisite run has reached,
 * together with an integer progress value, both fixed at construction.
 */
using System;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Workflow.Inspections
{
  public class RemoteRequirementsStateChangedEventArgs : EventArgs
  {
    public RemoteRequirementsState State { get; }

    public int Progress { get; }

    public RemoteRequirementsStateChangedEventArgs(
      RemoteRequirementsState remoteRequirementsState,
      int progress)
    {
      State = remoteRequirementsState;
      Progress = progress;
    }
  }
}
