// Stand-in for the helper library's time configuration event data: all time slots after the user's change.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration
{
    using System;
    using System.Collections.Generic;

    public class TimeConfigurationChangedEventArgs : EventArgs
    {
        public TimeConfigurationChangedEventArgs(IList<TimeEntry> timeEntries)
        {
            this.TimeEntries = timeEntries;
        }

        public IList<TimeEntry> TimeEntries { get; }
    }
}
