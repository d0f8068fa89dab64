/*
 * Summarises a data quality run with two up-to-date flags, the time of the last run, a total error
 * count, an important error count and one count per checked category. The category counts are
 * separate fields, and nothing here ties them to the total.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class DataQualityReport
    {
        public bool ReportUpToDate { get; set; }

        public bool LastRunUpToDate { get; set; }

        public DateTime LastRun { get; set; }

        public int ErrorCount { get; set; }

        public int ImportantErrorCount { get; set; }

        public int StammdatenErrorCount { get; set; }

        public int ArpErrorCount { get; set; }

        public int ErledigerErrorCount { get; set; }

        public int VmErrorCount { get; set; }

        public int VjErrorCount { get; set; }

        public int StatusErrorCount { get; set; }

        public int DeletedMandantDataErrorCount { get; set; }
    }
}
