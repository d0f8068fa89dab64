/*
 * Loads and saves the migration schedule, finds the next time slot after a start time, and
 * computes waits and an estimated end time. IsRunning is a flag that callers can both read and
 * set.
 */
using System;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IScheduleManager
    {
        bool IsRunning
        {
            get;
            set;
        }

        RemoteSchedule GetSchedule();

        void SaveSchedule(RemoteSchedule schedule);

        RemoteScheduleTimeSlot GetNextTimeSlot(DateTime startTime, RemoteSchedule schedule);
        
        /// <summary>
        /// Both wait methods take the same start time and a slot, such as the one GetNextTimeSlot
        /// returns, and each returns a TimeSpan.
        /// </summary>
        TimeSpan GetTimeToWaitForStart(DateTime startTime, RemoteScheduleTimeSlot timeSlot);

        TimeSpan GetTimeToWaitForEnd(DateTime startTime, RemoteScheduleTimeSlot timeSlot);

        DateTime GetEstimatedEndTime(DateTime startTime, TimeSpan timeForMigrationWithoutBreaks, RemoteSchedule schedule);
    }
}
