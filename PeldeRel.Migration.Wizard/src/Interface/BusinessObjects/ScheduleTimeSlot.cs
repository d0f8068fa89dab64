using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    /// <summary>
    /// Used to model schedule times for start and end of the migration. Defines a time slot.
    /// Here it's possible to set a start and end day as well as a start and end time.
    /// </summary>
    public class ScheduleTimeSlot
    {
        #region Properties

        /// <summary>
        /// Gets or sets the weekday when the migration will be started.
        /// </summary>
        public DayOfWeek StartDay { get; set; }

        /// <summary>
        /// Gets or sets the weekday when the migration will be ended.
        /// </summary>
        public DayOfWeek EndDay { get; set; }

        /// <summary>
        /// Gets or sets the time of day when the migration will be started.
        /// </summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// Gets or sets the time of day when the migration will be ended.
        /// </summary>
        public TimeSpan EndTime { get; set; }
        #endregion
    }
}
