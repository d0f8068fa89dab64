/*
 * Converts the service's activation report into the wizard's ActivationReport.
 * ConvertToActivationReport is the entry point: it maps the DMS activation and the overall state.
 * It then hands the nested check report and the per-machine states to the other methods here,
 * which in turn map repository entries. Enums are translated through ConvertEnum, and the
 * confirmation state through ConvertToExtendedConfirmationState.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteActivationReportExtensions
  {
    public static ActivationReport ConvertToActivationReport(this RemoteActivationReport remoteActivationReport)
    {
      // A missing report is passed through as null rather than rejected, so callers must handle a
      // null result.
      if (remoteActivationReport == null)
      {
        return null;
      }

      // The nested check report is converted unconditionally, so a report whose
      // CheckMigrationReport is null throws in the Guard of ConvertToCheckMigrationReport.
      return new ActivationReport
      {
        DmsActivation = remoteActivationReport.DmsActivation.ConvertToExtendedConfirmationState(),
        ActivationState = remoteActivationReport.ActivationState.ConvertEnum<RemoteActivationState, ActivationState>(),
        CheckMigrationReport = remoteActivationReport.CheckMigrationReport.ConvertToCheckMigrationReport(),
        MachineActivationStates = remoteActivationReport.MachineActivationStates.ConvertToMachineActivationStates()
      };
    }

    /// <summary>
    /// Copies the result enum, the activation time and both document counts. It also converts the
    /// excluded and not-existing lists, each of which becomes an empty list when the service sent
    /// none.
    /// </summary>
    public static CheckMigrationReport ConvertToCheckMigrationReport(this RemoteCheckMigrationReport remoteCheckMigrationReport)
    {
      Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(remoteCheckMigrationReport, nameof(remoteCheckMigrationReport));

      return new CheckMigrationReport
      {
        Result = remoteCheckMigrationReport.Result.ConvertEnum<RemoteCheckMigrationResult, CheckMigrationResult>(),
        DmsActivationTime = remoteCheckMigrationReport.DmsActivationTime,
        DmsDocumentCount = remoteCheckMigrationReport.DmsDocumentCount,
        DmsDocumentClassicCount = remoteCheckMigrationReport.DmsDocumentClassicCount,
        ExcludedDocumentList = remoteCheckMigrationReport.ExcludedDocumentList.ConvertToDmsClassicRepositoryList(),
        NotExistingDocumentList = remoteCheckMigrationReport.NotExistingDocumentList.ConvertToDmsClassicRepositoryList()
      };
    }

    /// <summary>
    /// Always returns a new list, never null. Entries keep the service's order and carry the unique
    /// id, document id, archive and modify date.
    /// </summary>
    public static IReadOnlyList<DmsClassicRepositoryEntry> ConvertToDmsClassicRepositoryList(this IReadOnlyList<RemoteDmsClassicRepositoryEntry> remoteDmsClassicRepositoryEntries)
    {
      var result = new List<DmsClassicRepositoryEntry>();

      // A null input is treated as an empty list, which lets the check report map absent lists
      // without extra checks.
      if (remoteDmsClassicRepositoryEntries == null)
      {
        return result;
      }

      foreach (var remoteDmsClassicRepositoryEntry in remoteDmsClassicRepositoryEntries)
      {
        var dmsClassicRepositoryEntry = new DmsClassicRepositoryEntry
        {
          UniqueDokId = remoteDmsClassicRepositoryEntry.UniqueDokId,
          DocumentId = remoteDmsClassicRepositoryEntry.DocumentId,
          Archive = remoteDmsClassicRepositoryEntry.Archive,
          ModifyDate = remoteDmsClassicRepositoryEntry.ModifyDate
        };
        result.Add(dmsClassicRepositoryEntry);
      }

      return result;
    }

    /// <summary>
    /// Follows the same pattern: a null input gives an empty list, and otherwise there is one
    /// MachineActivationState per entry, in input order.
    /// </summary>
    public static List<MachineActivationState> ConvertToMachineActivationStates(this RemoteMachineActivationStateCollection remoteMachineActivationStateCollection)
    {
      var result = new List<MachineActivationState>();
      if (remoteMachineActivationStateCollection == null)
      {
        return result;
      }

      foreach (var remoteMachineActivationState in remoteMachineActivationStateCollection)
      {
        // The current and the original state go through the same enum conversion, so each machine
        // keeps both values side by side.
        var machineActivationState = new MachineActivationState
        {
          Name = remoteMachineActivationState.Name,
          State = remoteMachineActivationState.State.ConvertEnum<RemoteActivationState, ActivationState>(),
          OriginalState = remoteMachineActivationState.OriginalState.ConvertEnum<RemoteActivationState, ActivationState>()
        };
        result.Add(machineActivationState);
      }

      return result;
    }
  }
}
