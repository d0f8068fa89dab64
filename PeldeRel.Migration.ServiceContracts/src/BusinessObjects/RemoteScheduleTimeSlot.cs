/*
 * A weekly window from StartDay/StartTime to EndDay/EndTime, plus derived end values that stop
 * PauseBuffer minutes earlier. Clone is shallow, which is enough because every member is a value
 * type.
 */
using System;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteScheduleTimeSlot : ICloneable<RemoteScheduleTimeSlot>
    {
        private const int PauseBuffer = 15;

        public DayOfWeek StartDay { get; set; }

        public DayOfWeek EndDay { get; set; }

        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        public TimeSpan EffectiveEndTime
        {
            get
            {
                TimeSpan effectiveEndTime = EndTime.Subtract(TimeSpan.FromMinutes(PauseBuffer));
                // When EndTime is below 15 minutes the subtraction goes negative and one day is
                // added back, so an end of 00:10 becomes 23:55.
                if (effectiveEndTime.TotalSeconds < 0)
                {
                    effectiveEndTime = effectiveEndTime.Add(TimeSpan.FromDays(1));
                }
                return effectiveEndTime;
            }
        }

        public DayOfWeek EffectiveEndDay
        {
            get
            {
                // An effective end later than EndTime means it wrapped into the previous day, so
                // the day steps back by one; Sunday is 0 in DayOfWeek, hence the explicit wrap to
                // Saturday.
                if (EffectiveEndTime > EndTime)
                {
                    if (EndDay == DayOfWeek.Sunday)
                    {
                        return DayOfWeek.Saturday;
                    }
                    return EndDay - 1;
                }
                return EndDay;
            }
        }

        public RemoteScheduleTimeSlot Clone()
        {
            return (RemoteScheduleTimeSlot)MemberwiseClone();
        }
    }
}
