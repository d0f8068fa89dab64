// Stand-in for the helper library's time configuration entry: a weekly time slot from a day and time to a day and time.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration
{
    using System;

    public class TimeEntry
    {
        public DayOfWeek StartDay { get; set; }

        public DayOfWeek EndDay { get; set; }

        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }
    }
}
