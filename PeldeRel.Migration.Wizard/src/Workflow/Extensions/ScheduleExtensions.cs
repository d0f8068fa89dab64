/*
 * Copies the wizard's Schedule and its time slots field by field into RemoteSchedule and
 * RemoteScheduleTimeSlot objects. ConvertToRemoteSchedule copies the flags and hands the slots to
 * ConvertToRemoteScheduleTimeSlots. That method returns an empty list for null input, so the
 * remote schedule always has a TimeSlots list.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    /// <summary>
    /// Extension methods for <see cref="Schedule"/>.
    /// </summary>
    public static class ScheduleExtensions
    {
        /// <summary>
        /// Converts a schedule to a remote schedule.
        /// </summary>
        /// <param name="schedule">Schedule to be converted.</param>
        /// <returns>Converted remote schedule.</returns>
        public static RemoteSchedule ConvertToRemoteSchedule(this Schedule schedule)
        {
            // The schedule itself must be present; its TimeSlots list may be null.
            Guard.ArgumentNotNull(schedule, nameof(schedule));

            var remoteSchedule = new RemoteSchedule
            {
                IsActive = schedule.IsActive,
                IsRunning = schedule.IsRunning,
                TimeSlots = schedule.TimeSlots.ConvertToRemoteScheduleTimeSlots()
            };

            return remoteSchedule;
        }

        /// <summary>
        /// Converts schedule time slots to remote schedule time slots.
        /// </summary>
        /// <param name="scheduleTimeSlots">Schedule time slots to be converted.</param>
        /// <returns>Converted remote schedule time slots.</returns>
        public static IList<RemoteScheduleTimeSlot> ConvertToRemoteScheduleTimeSlots(this IList<ScheduleTimeSlot> scheduleTimeSlots)
        {
            // A fresh list is returned in every case, so the remote schedule never shares the list
            // instance of the input.
            IList<RemoteScheduleTimeSlot> remoteScheduleTimeSlots = new List<RemoteScheduleTimeSlot>();

            if (scheduleTimeSlots == null)
            {
                return remoteScheduleTimeSlots;
            }

            // Slots keep their order, and each input slot yields exactly one remote slot with the
            // same days and times.
            foreach (var timeSlot in scheduleTimeSlots)
            {
                var remoteScheduleTimeSlot = new RemoteScheduleTimeSlot
                {
                    StartDay = timeSlot.StartDay,
                    EndDay = timeSlot.EndDay,
                    StartTime = timeSlot.StartTime,
                    EndTime = timeSlot.EndTime,
                };

                remoteScheduleTimeSlots.Add(remoteScheduleTimeSlot);
            }

            return remoteScheduleTimeSlots;
        }
    }
}
