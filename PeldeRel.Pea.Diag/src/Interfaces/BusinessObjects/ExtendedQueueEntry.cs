/*
 * Adds timestamps to a recognition queue entry for a property grid. The raw DateTime values are
 * hidden, and their separately set string twins are shown.
 */
using System;
using System.ComponentModel;

using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Interfaces.BusinessObjects
{
    public class ExtendedQueueEntry : QueueEntry
    {
        [Browsable(false)]
        public DateTime Timestamp { get; set; }
        [DisplayName(@"Zeitstempel")]
        public string FormattedTimestamp { get; set; }
        [Browsable(false)]
        public DateTime LastChange { get; set; }
        [DisplayName(@"Letzte Änderung")]
        public string FormattedLastChange { get; set; }
    }
}
