/*
 * Lets the group activation view push machine-state changes as string pairs and close its dialog.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IActivatePeldeRelGroupWorkItemHandler
    {
        void UpdateMachineStates(IDictionary<string, string> statesToUpdate);
        void CloseDialog();
    }
}
