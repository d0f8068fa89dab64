/*
 * Switches the migration scheduler on or off through the communication work item, using the
 * parameter as the new state.
 */
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    /// <summary>
    /// A <see cref="ActionExecuterBase"/> implementation which allows to save the time configuration settings of the migration.
    /// </summary>
    public class SaveTimeConfigurationSettingsActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Execute the workflow action.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <param name="parameter">A parameter for the workflow action execution.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            Guard.ArgumentNotNull(parameter, nameof(parameter));

            // The parameter is unboxed to bool, so any non-bool value throws InvalidCastException
            // after the null guard has passed.
            parentWorkItem
                .As<WorkItemBase>()
                .CommunicationWorkItem
                .SetSchedulerState((bool)parameter);
        }
    }
}
