/*
 * Converts the service's error report into the wizard's MigrationErrorReport. The report holds
 * three error collections: documents whose index data changed, errors, and excluded documents.
 * Each goes through ConvertToMigrationErrors, which in turn maps every error's type through
 * ConvertToMigrationErrorType. All three levels guard against null, so a report missing any
 * collection throws instead of producing an empty list.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteMigrationErrorReportExtensions
  {
    public static MigrationErrorReport ConvertToMigrationErrorReport(this RemoteMigrationErrorReport remoteMigrationErrorReport)
    {
      Guard.ArgumentNotNull(remoteMigrationErrorReport, nameof(remoteMigrationErrorReport));

      return new MigrationErrorReport
      {
        DocumentsIndexDataChanged = remoteMigrationErrorReport.DocumentsIndexDataChanged.ConvertToMigrationErrors(),
        Errors = remoteMigrationErrorReport.Errors.ConvertToMigrationErrors(),
        ExcludedDocuments = remoteMigrationErrorReport.ExcludedDocuments.ConvertToMigrationErrors()
      };
    }

    /// <summary>
    /// Builds one MigrationError per remote error, in input order. A null collection throws, unlike
    /// the repository and user converters, which return an empty list.
    /// </summary>
    public static IList<MigrationError> ConvertToMigrationErrors(this RemoteMigrationErrorCollection remoteMigrationErrorCollection)
    {
      Guard.ArgumentNotNull(remoteMigrationErrorCollection, nameof(remoteMigrationErrorCollection));

      IList<MigrationError> result = new List<MigrationError>();

      foreach (var remoteMigrationError in remoteMigrationErrorCollection)
      {
        // Identifier concatenates the classic GUID, the classic id and the IsBeleg flag with no
        // separator. For example, a GUID g with an id rendering as 42 and IsBeleg false gives g's
        // string followed by "42False". The same document therefore gets different identifiers
        // when it is reported once with IsBeleg true and once with it false.
        var migrationError = new MigrationError
        {
          Identifier = remoteMigrationError.Identifier.DocumentGuidClassic.ToString() + remoteMigrationError.Identifier.DocumentIdClassic.ToString() + remoteMigrationError.IsBeleg.ToString(),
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
        result.Add(migrationError);
      }

      return result;
    }

    /// <summary>
    /// Translates both the error reason and the change reason with ConvertEnum. The change reason
    /// is the value that MigrationErrorChangeReasonComparer ranks for display.
    /// </summary>
    public static MigrationErrorType ConvertToMigrationErrorType(this RemoteMigrationErrorType remoteMigrationErrorType)
    {
      Guard.ArgumentNotNull(remoteMigrationErrorType, nameof(remoteMigrationErrorType));

      var migrationErrorType = new MigrationErrorType
      {
        ErrorReason = remoteMigrationErrorType.ErrorReason.ConvertEnum<RemoteMigrationErrorReason, MigrationErrorReason>(),
        ChangeReason = remoteMigrationErrorType.ChangeReason.ConvertEnum<RemoteMigrationErrorChangeReason, MigrationErrorChangeReason>()
      };

      return migrationErrorType;
    }
  }
}
