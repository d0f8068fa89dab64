/*
 * Handler that saves a changed list of ScheduleTimeSlot entries for the migration schedule.
 */
using System.Collections.Generic;

using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
{
  public interface IMigrationTimeConfigurationWorkItemHandler
  {
    void SaveChangedTimeSlots(IList<ScheduleTimeSlot> scheduleTimeSlots);
  }
}
