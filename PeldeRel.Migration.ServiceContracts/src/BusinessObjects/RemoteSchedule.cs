/*
 * Describes when migration may run: active, running and forced flags plus a list of weekly time
 * slots. Clone copies the flags and builds a new list of cloned slots, so edits to the copy's
 * slots never reach the original.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteSchedule : ICloneable<RemoteSchedule>
    {
        private IList<RemoteScheduleTimeSlot> _timeSlots;

        public bool IsActive { get; set; }

        public bool IsRunning { get; set; }

        public bool ForceActive { get; set; }

        public IList<RemoteScheduleTimeSlot> TimeSlots
        {
            get { return _timeSlots ?? (_timeSlots = new List<RemoteScheduleTimeSlot>()); }
            set { _timeSlots = value; }
        }

        public RemoteSchedule Clone()
        {
            return new RemoteSchedule
            {
                IsActive = IsActive,
                IsRunning = IsRunning,
                ForceActive = ForceActive,
                TimeSlots = CloneTimeSlots()
            };
        }

        /// <summary>
        /// Iterates TimeSlots rather than the field, so a null field clones to an empty list
        /// instead of throwing.
        /// </summary>
        private IList<RemoteScheduleTimeSlot> CloneTimeSlots()
        {
            IList<RemoteScheduleTimeSlot> timeSlots = new List<RemoteScheduleTimeSlot>();
            foreach (RemoteScheduleTimeSlot timeSlot in TimeSlots)
            {
                timeSlots.Add(timeSlot.Clone());
            }
            return timeSlots;
        }
    }
}
