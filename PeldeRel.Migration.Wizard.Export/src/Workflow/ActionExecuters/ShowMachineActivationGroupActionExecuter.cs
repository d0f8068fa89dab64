/*
 * Opens the dialog for the machine activation group. The parameter must be a non-null
 * ActivationState; it is handed to a new ActivatePeldeRelGroupWorkItem created as a child of
 * the parent work item.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    /// <summary>
    /// Action Executer to show the machine activation group.
    /// </summary>
    public class ShowMachineActivationGroupActionExecuter : ActionExecuterBase
    {
        /// <summary>
        ///   Execute the workflow action.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <param name="parameter">The <see cref="ActivationState"/>.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            Guard.ArgumentNotNull(parameter, nameof(parameter));

            // A direct cast, so a parameter of another type throws InvalidCastException instead of
            // opening the dialog.
            var activationState = (ActivationState)parameter;

            ActivatePeldeRelGroupWorkItem activatePeldeRelGroupWorkItem = parentWorkItem.WorkItems.AddNew<ActivatePeldeRelGroupWorkItem>();
            activatePeldeRelGroupWorkItem.ShowDialog(activationState);
        }
    }
}
