// The export wizard's own copy of 028's Schedule (each wizard builds with its own business objects).
/*
 * Holds the migration schedule: three flags plus a list of time slots, each a start and end
 * weekday with a start and end time of day.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Used to model the schedule settings of the migration.
    /// </summary>
    public class Schedule
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether schedule is active or not. If not active no Timeslot is valid.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether migration is running within the given timeslots. This value will not be modified in one of the setter methods!
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether migration is to be run until it is finished. This especially overrides WindowTimeSlots.
        /// </summary>
        public bool ForceActive { get; set; }

        /// <summary>
        /// Gets or sets all time slots for Window.
        /// </summary>
        public IList<ScheduleTimeSlot> TimeSlots
        {
            // Created empty on first read and never returned as null, so a schedule without slots
            // enumerates as empty; each read returns the same list, so slots can be added through
            // the getter.
            get { return _timeSlots ?? (_timeSlots = new List<ScheduleTimeSlot>()); }
            set { _timeSlots = value; }
        }

        /// <summary>
        /// Time slots for window.
        /// </summary>
        private IList<ScheduleTimeSlot> _timeSlots;
        #endregion
    }
}
