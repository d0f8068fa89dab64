/*
 * Saves changed schedule time slots, passed as an IList of ScheduleTimeSlot.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IMigrationTimeConfigurationWorkItemHandler
    {
        void SaveChangedTimeSlots(IList<ScheduleTimeSlot> scheduleTimeSlots);
    }
}
