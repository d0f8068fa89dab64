/*
 * Turns the service's delta migration report into a DeltaMigrationReport holding the document
 * count and the estimated migration time, after checking the input with Guard.ArgumentNotNull.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteDeltaMigrationReport"/>.
    /// </summary>
    public static class RemoteDeltaMigrationReportExtensions
    {
        /// <summary>
        /// Konvertiert die report in einen <see cref="DeltaMigrationReport"/>.
        /// </summary>
        /// <param name="remoteDeltaMigrationReport"></param>
        /// <returns></returns>
        public static DeltaMigrationReport ConvertToDeltaMigrationReport(
            this RemoteDeltaMigrationReport remoteDeltaMigrationReport)
        {
            Guard.ArgumentNotNull(remoteDeltaMigrationReport, nameof(remoteDeltaMigrationReport));

            // Both values are copied unchanged, so any unit or range of the estimated time is the
            // one the service sent.
            return new DeltaMigrationReport
            {
                DocumentCount = remoteDeltaMigrationReport.DocumentCount,
                EstimatedMigrationTime = remoteDeltaMigrationReport.EstimatedMigrationTime
            };
        }
    }
}
