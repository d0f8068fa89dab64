/*
 * Converts a wizard Schedule into the service's RemoteSchedule, copying the active and running
 * flags and each time slot's start and end day and time.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
   public static class ScheduleExtensions
   {
      public static RemoteSchedule ConvertToRemoteSchedule(this Schedule schedule)
      {
         // A null schedule throws through Guard, while a null slot list inside it becomes an empty
         // list.
         Guard.ArgumentNotNull(schedule, nameof(schedule));

         return new RemoteSchedule
         {
            IsActive = schedule.IsActive,
            IsRunning = schedule.IsRunning,
            TimeSlots = ConvertToRemoteScheduleTimeSlots(schedule.TimeSlots)
         };
      }

      /// <summary>
      /// Slots are copied in list order, with days and times passed through exactly as they are.
      /// </summary>
      public static IList<RemoteScheduleTimeSlot> ConvertToRemoteScheduleTimeSlots(this IList<ScheduleTimeSlot> scheduleTimeSlots)
      {
         IList<RemoteScheduleTimeSlot> remoteScheduleTimeSlots = new List<RemoteScheduleTimeSlot>();

         if (scheduleTimeSlots == null)
            return remoteScheduleTimeSlots;

         foreach (var scheduleTimeSlot in scheduleTimeSlots)
         {
            var remoteScheduleTimeSlot = new RemoteScheduleTimeSlot()
            {
               StartDay = scheduleTimeSlot.StartDay,
               EndDay = scheduleTimeSlot.EndDay,
               StartTime = scheduleTimeSlot.StartTime,
               EndTime = scheduleTimeSlot.EndTime
            };
            remoteScheduleTimeSlots.Add(remoteScheduleTimeSlot);
         }
         return remoteScheduleTimeSlots;
      }
   }
}
