/*
 * Builds per-error-type and overall statistics from a collection of migration errors.
 * UpdateDocumentErrorStatistics first groups the errors by their Type through
 * GetCategorizedErrors. For each group it counts the errors per planned action and the distinct
 * documents via GetDistinctDocumentCount, appends one detail row, and adds the action counts into
 * running totals. The statistics object passed in is overwritten: its detail list is cleared first
 * and its totals are replaced, not added to.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Business
{
  using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
  using PeldeRel.Migration.Service.Interface.Business;
  using PeldeRel.OpCodes;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.PlugInModel;

  [Service(typeof (IDocumentStatisticManager))]
  public class DocumentStatisticManager : IDocumentStatisticManager
  {
    #region Implementation of IDocumentStatisticManager

    /// <summary>
    /// Aktualisiert die Statistiken für die Dokumente mit Error.
    /// </summary>
    /// <param name="remoteDocumentErrorStatistics">Statistik für die betroffenen Dokumente.</param>
    /// <param name="errors">Migrations-Error für die betroffenen Dokumente.</param>
    /// <exception cref="System.ArgumentNullException">
    /// <para>remoteDocumentErrorStatistics</para>
    /// <para>- or -</para>
    /// <para>errors</para>
    /// </exception>
    public void UpdateDocumentErrorStatistics(RemoteDocumentErrorStatistics remoteDocumentErrorStatistics, RemoteMigrationErrorCollection errors)
    {
      Guard.ArgumentNotNull(remoteDocumentErrorStatistics, "remoteDocumentErrorStatistics");
      Guard.ArgumentNotNull(errors, "errors");

      // The recording scope spans the whole update, so the trace covers the grouping and counting
      // calls nested inside it.
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, MigrationExecutionWorkItemModule.UpdateDocumentErrorStatistics, string.Empty))
      {
        // Clearing first makes the call repeatable: rows from an earlier call on the same object
        // are dropped instead of duplicated.
        remoteDocumentErrorStatistics.Details.Clear();

        var countAllExcluded = 0;
        var countAllMigrate = 0;
        var countAllMigrateWithBlackmarker = 0;
        var countAllMigrateWithoutRetrieve = 0;
        var countAllMigrateOnlyCurrentRevision = 0;
        var countAllNoAction = 0;

        // Each group is scanned six times, once per action; errors whose Action is none of these
        // six values land in no action column, though they still add to the overall All.
        foreach (var errorsPerType in GetCategorizedErrors(errors))
        {
          var countExcluded = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.Exclude);
          countAllExcluded += countExcluded;

          var countMigrate = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.Migrate);
          countAllMigrate += countMigrate;

          var countMigrateWithBlackmarker = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.MigrateWithBlackmarker);
          countAllMigrateWithBlackmarker += countMigrateWithBlackmarker;

          var countMigrateWithoutRetrieve = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.MigrateWithoutRetrieve);
          countAllMigrateWithoutRetrieve += countMigrateWithoutRetrieve;

          var countMigrateOnlyCurrentRevision = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.MigrateOnlyCurrentRevision);
          countAllMigrateOnlyCurrentRevision += countMigrateOnlyCurrentRevision;

          var countNoAction = errorsPerType.Value.Count(x => x.Action == RemoteMigrationAction.None);
          countAllNoAction += countNoAction;

          // All for a type is the number of distinct documents, not errors: for errors (doc A, T1,
          // Exclude), (doc A, T1, Migrate), (doc B, T2, None) the T1 row gets All 1, Excluded 1,
          // Migrate 1 and the T2 row gets All 1, NoAction 1.
          var statistic = new RemoteDocumentErrorStatistic
                          {
                            ErrorType = errorsPerType.Key,
                            All = GetDistinctDocumentCount(errorsPerType.Value),
                            Excluded = countExcluded,
                            Migrate = countMigrate,
                            MigrateWithBlackmarker = countMigrateWithBlackmarker,
                            MigrateWithoutRetrieve = countMigrateWithoutRetrieve,
                            MigrateOnlyCurrentRevision = countMigrateOnlyCurrentRevision,
                            NoAction = countNoAction
                          };

          remoteDocumentErrorStatistics.Details.Add(statistic);
        }

        // Unlike the per-type rows, the overall All counts every error, so the example above
        // yields All 3 with Excluded 1, Migrate 1 and NoAction 1; for an empty collection every
        // total is zero and Details stays empty.
        remoteDocumentErrorStatistics.All = errors.Count;
        remoteDocumentErrorStatistics.Excluded = countAllExcluded;
        remoteDocumentErrorStatistics.Migrate = countAllMigrate;
        remoteDocumentErrorStatistics.MigrateWithBlackmarker = countAllMigrateWithBlackmarker;
        remoteDocumentErrorStatistics.MigrateWithoutRetrieve = countAllMigrateWithoutRetrieve;
        remoteDocumentErrorStatistics.MigrateOnlyCurrentRevision = countAllMigrateOnlyCurrentRevision;
        remoteDocumentErrorStatistics.NoAction = countAllNoAction;
      }
    }

    /// <summary>
    /// Liefert die Anzahl der unterschiedlichen Dokumente der Migrations-Fehler-Liste.
    /// </summary>
    /// <param name="remoteMigrationErrorCollection">Liste der Migrationstfehler.</param>
    /// <returns>Anzahl der unterschiedlichen Dokumente.</returns>
    public int GetDistinctDocumentCount(IEnumerable<RemoteMigrationError> remoteMigrationErrorCollection)
    {
      Guard.ArgumentNotNull(remoteMigrationErrorCollection, "remoteMigrationErrorCollection");

      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, MigrationExecutionWorkItemModule.GetDistinctDocumentCount, string.Empty))
      {
        // Distinctness follows the equality of RemoteDocumentIdentifier as HashSet applies it, so
        // two errors count as one document only when their identifiers compare equal.
        var documentIds = new HashSet<RemoteDocumentIdentifier>();
        var count = 0;

        foreach (var migrationError in remoteMigrationErrorCollection)
        {
          // Count rises only the first time an identifier is seen, so at the end it equals the
          // number of entries in the set; an empty input returns 0.
          if (!documentIds.Contains(migrationError.Identifier))
          {
            count++;
            documentIds.Add(migrationError.Identifier);
          }
        }

        return count;
      }
    }

    /// <summary>
    /// Groups errors by Type and keeps their original order within each list; a type with no errors
    /// gets no entry, so it produces no detail row.
    /// </summary>
    private static IDictionary<RemoteMigrationErrorType, IList<RemoteMigrationError>> GetCategorizedErrors(RemoteMigrationErrorCollection errors)
    {
      using (var scope = DmsRecorder.RecordScope(Reasons.Trace, MigrationExecutionWorkItemModule.GetCategorizeErrors, string.Empty))
      {
        var categorizedErrors = new Dictionary<RemoteMigrationErrorType, IList<RemoteMigrationError>>();

        foreach (var error in errors)
        {
          if (!categorizedErrors.ContainsKey(error.Type))
          {
            categorizedErrors[error.Type] = new List<RemoteMigrationError>();
          }

          categorizedErrors[error.Type].Add(error);
        }

        return categorizedErrors;
      }
    }

    #endregion
  }
}
