/*
 * Root object deserialized from the scheduler settings XML file.
 */
using System;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
    [Serializable]
    public class SchedulerSettings
    {
        public SchedulerStatistics Statistics { get; set; }
    }
}
