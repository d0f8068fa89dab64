namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;

    /// <summary>
    /// DataQualityReport class
    /// </summary>
    public class DataQualityReport
    {
        /// <summary>
        /// Gets or sets a value indicating whether [report up to date].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [report up to date]; otherwise, <c>false</c>.
        /// </value>
        public bool ReportUpToDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [last run up to date].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [last run up to date]; otherwise, <c>false</c>.
        /// </value>
        public bool LastRunUpToDate { get; set; }

        /// <summary>
        /// Gets or sets the last run.
        /// </summary>
        /// <value>
        /// The last run.
        /// </value>
        public DateTime LastRun { get; set; }

        /// <summary>
        /// Gets or sets the error count.
        /// </summary>
        /// <value>
        /// The error count.
        /// </value>
        public int ErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the important error count.
        /// </summary>
        /// <value>
        /// The important error count.
        /// </value>
        public int ImportantErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the stammdaten error count.
        /// </summary>
        /// <value>
        /// The stammdaten error count.
        /// </value>
        public int StammdatenErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the ARP error count.
        /// </summary>
        /// <value>
        /// The ARP error count.
        /// </value>
        public int ArpErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the erledigerr error count.
        /// </summary>
        /// <value>
        /// The erledigerr error count.
        /// </value>
        public int ErledigerErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the vm error count.
        /// </summary>
        /// <value>
        /// The vm error count.
        /// </value>
        public int VmErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the vj error count.
        /// </summary>
        /// <value>
        /// The vj error count.
        /// </value>
        public int VjErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the status error count.
        /// </summary>
        /// <value>
        /// The status error count.
        /// </value>
        public int StatusErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the deleted mandant data error count.
        /// </summary>
        /// <value>
        /// The deleted mandant data error count.
        /// </value>
        public int DeletedMandantDataErrorCount { get; set; }
    }
}
