/*
 * Turns the export result received from the migration service into the wizard's own report object.
 * Only the missing document count is copied, and a null input yields null.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Provides extension methods for the RemoteExportResultReport.
    /// </summary>
    public static class RemoteExportResultReportExtensions
    {

        #region public functions

        /// <summary>
        /// Converts a <see cref="RemoteExportResultReport"/> to a <see cref="ExportResultReport"/>.
        /// </summary>
        /// <param name="remoteExportResult">The remote export result report.</param>
        /// <returns>The converted export result report.</returns>
        public static ExportResultReport ConvertToExportResult(this RemoteExportResultReport remoteExportResult)
        {
            // Null is passed through as null rather than throwing, so callers must check the
            // returned value before using it.
            if (remoteExportResult == null)
            {
                return null;
            }

	        // Creates a new object on every call.
	        return new ExportResultReport
	        {
				MissingDocumentCount = remoteExportResult.MissingDocumentCount
	        };
        }

        #endregion
    }
}
