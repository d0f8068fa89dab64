/*
 * Result of a data quality check: whether the report and the last run are up to date, when the
 * last run took place, a total and an important error count, and error counts split by category.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDataQualityReport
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
