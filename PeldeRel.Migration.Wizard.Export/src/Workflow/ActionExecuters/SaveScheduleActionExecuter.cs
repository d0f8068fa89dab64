/*
 * Sends a new schedule for the migration to the communication work item. The time slots come from
 * the parameter. The active flag is copied from the schedule in the current migration report, so
 * saving slots never switches the schedule on or off.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    /// <summary>
    /// Action executer to save schedule values from user to the API.
    /// </summary>
    public class SaveScheduleActionExecuter : ActionExecuterBase
    {
        /// <summary>
        ///   Execute the workflow action.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <param name="parameter">A parameter for the workflow action execution.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            Guard.ArgumentNotNull(parameter, nameof(parameter));

            var listMicropartWorkItem = parentWorkItem.As<WorkItemBase>();
            // The guard above rejects only null; a parameter of another type makes the as cast
            // yield null time slots.
            var timeSlots = parameter as IList<ScheduleTimeSlot>;

            var schedule = new Schedule
            {
                IsActive = listMicropartWorkItem.MigrationReportWorkItem.Report.Schedule.IsActive,
                TimeSlots = timeSlots
            };

            // A fresh Schedule object is sent each time; the report's own schedule is only read,
            // for its IsActive value.
            listMicropartWorkItem.CommunicationWorkItem.SetSchedule(schedule);
        }
    }
}
