/*
 * Handler contract taking a map of machine state updates and closing the dialog.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
{
  public interface IActivatePeldeRelGroupWorkItemHandler
  {
    void UpdateMachineStates(IDictionary<string, string> statesToUpdate);

    void CloseDialog();
  }
}
