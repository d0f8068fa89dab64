/*
 * Builds a new schedule from the given time slots and keeps the IsActive flag the migration report
 * already holds. It then sends the schedule to the communication work item, so editing slots never
 * turns scheduling on or off.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class SaveScheduleActionExecuter : ActionExecuterBase
  {
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
      Guard.ArgumentNotNull(parameter, "parameter");

      var workItem = parentWorkItem.As<WorkItemBase>();
      // A non-null parameter that is not an IList<ScheduleTimeSlot> gets past the guard and
      // becomes null TimeSlots.
      var timeSlotList = parameter as IList<ScheduleTimeSlot>;
      var schedule = new Schedule
      {
        IsActive = workItem.MigrationReportWorkItem.Report.Schedule.IsActive,
        TimeSlots = timeSlotList
      };
      workItem.CommunicationWorkItem.SetSchedule(schedule);
    }
  }
}
