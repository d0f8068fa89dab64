/*
 * Converts the service's migration error report into the wizard's MigrationErrorReport.
 * ConvertToMigrationErrorReport sends each of the report's three collections (changed index data,
 * errors and excluded documents) through ConvertToMigrationErrors. That method builds one
 * MigrationError per remote error and uses ConvertToMigrationErrorType for its error and change
 * reasons. Each level checks its argument with Guard.ArgumentNotNull, so unlike the activation
 * report lists, a null collection is not turned into an empty list.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteMigrationErrorReport"/>.
    /// </summary>
    public static class RemoteMigrationErrorReportExtensions
    {
        /// <summary>
        /// Konvertiert <see cref="RemoteMigrationErrorReport"/> in einen <see cref="MigrationErrorReport"/>.
        /// </summary>
        /// <param name="remoteMigrationErrorReport"></param>
        /// <returns></returns>
        public static MigrationErrorReport ConvertToMigrationErrorReport(
            this RemoteMigrationErrorReport remoteMigrationErrorReport)
        {
            Guard.ArgumentNotNull(remoteMigrationErrorReport, nameof(remoteMigrationErrorReport));

            // All three collections of the report must be set, because each is passed to
            // ConvertToMigrationErrors, which guards its argument.
            return new MigrationErrorReport
            {
                DocumentsIndexDataChanged = ConvertToMigrationErrors(remoteMigrationErrorReport.DocumentsIndexDataChanged),
                Errors = ConvertToMigrationErrors(remoteMigrationErrorReport.Errors),
                ExcludedDocuments = ConvertToMigrationErrors(remoteMigrationErrorReport.ExcludedDocuments)
            };
        }

        /// <summary>
        /// Konvertiert die <see cref="RemoteMigrationErrorCollection"/> in eine Liste von <see cref="MigrationError"/>.
        /// </summary>
        /// <param name="remoteMigrationErrorCollection"></param>
        /// <returns></returns>
        public static IList<MigrationError> ConvertToMigrationErrors(
            this RemoteMigrationErrorCollection remoteMigrationErrorCollection)
        {
            Guard.ArgumentNotNull(remoteMigrationErrorCollection, nameof(remoteMigrationErrorCollection));
            IList<MigrationError> migrationErrors = new List<MigrationError>();

            // Errors are converted in input order, one output per input, so an empty collection
            // gives an empty list.
            foreach (var remoteMigrationError in remoteMigrationErrorCollection)
            {
                // Identifier joins the classic GUID text, the classic id text and IsBeleg with no
                // separator. A bool turns into True or False, so an id of 42 with IsBeleg true
                // ends the key in 42True, and the same document as Beleg and as non-Beleg gets two
                // different keys.
                var migrationError = new MigrationError
                {
                    Identifier = remoteMigrationError.Identifier.DocumentGuidClassic.ToString() + remoteMigrationError.Identifier.DocumentIdClassic.ToString() + remoteMigrationError.IsBeleg,
                    DocumentGuidClassic = remoteMigrationError.Identifier.DocumentGuidClassic,
                    DocumentIdClassic = remoteMigrationError.Identifier.DocumentIdClassic,
                    ErrorType = remoteMigrationError.Type.ConvertToMigrationErrorType(),
                    Comment = remoteMigrationError.Comment,
                    ClientId = remoteMigrationError.ClientId,
                    ClientName = remoteMigrationError.ClientName,
                    Description = remoteMigrationError.Description,
                    Area = remoteMigrationError.Area,
                    IsBeleg = remoteMigrationError.IsBeleg,
                    Action = remoteMigrationError.Action.ConvertEnum<RemoteMigrationAction, MigrationAction>(),
                    IsExcluded = remoteMigrationError.IsExcluded
                };
                migrationErrors.Add(migrationError);
            }

            return migrationErrors;
        }

        /// <summary>
        /// Konvertiert die <paramref name="remoteMigrationErrorType"/> in einen <see cref="MigrationErrorType"/>.
        /// </summary>
        /// <param name="remoteMigrationErrorType"></param>
        /// <returns></returns>
        public static MigrationErrorType ConvertToMigrationErrorType(this RemoteMigrationErrorType remoteMigrationErrorType)
        {
            // Error reason and change reason are mapped independently by ConvertEnum. The change
            // reason is the value that MigrationErrorChangeReasonComparer ranks.
            Guard.ArgumentNotNull(remoteMigrationErrorType, nameof(remoteMigrationErrorType));

            return new MigrationErrorType
            {
                ErrorReason = remoteMigrationErrorType.ErrorReason.ConvertEnum<RemoteMigrationErrorReason, MigrationErrorReason>(),
                ChangeReason = remoteMigrationErrorType.ChangeReason.ConvertEnum<RemoteMigrationErrorChangeReason, MigrationErrorChangeReason>()
            };
        }
    }
}
