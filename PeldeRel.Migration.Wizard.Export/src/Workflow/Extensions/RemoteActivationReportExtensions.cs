/*
 * Converts the remote service's activation report into the wizard's ActivationReport, including
 * its nested check report, the lists of excluded and missing classic documents, and the
 * per-machine activation states. ConvertToActivationReport is the entry point and calls the other
 * three methods for its parts. Enum values are mapped by ConvertEnum, and the overall DMS
 * activation by ConvertToExtendedConfirmationState. Null is handled differently at each level: a
 * null report gives null, null lists give empty lists, and the check report goes through
 * Guard.ArgumentNotNull instead.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteActivationReport"/>.
    /// </summary>
    public static class RemoteActivationReportExtensions
    {
        /// <summary>
        /// Konvertiert einen <see cref="RemoteActivationReport"/> in einen <see cref="ActivationReport"/>.
        /// </summary>
        /// <param name="remoteActivationReport"></param>
        /// <returns></returns>
        public static ActivationReport ConvertToActivationReport(this RemoteActivationReport remoteActivationReport)
        {
            // A missing report maps to null rather than to an empty report, so callers must handle
            // a null result.
            if (remoteActivationReport == null)
            {
                return null;
            }

            // The CheckMigrationReport of a non-null report must itself be set, since
            // ConvertToCheckMigrationReport guards its argument. A null MachineActivationStates,
            // by contrast, only yields an empty list.
            var result = new ActivationReport()
            {
                DmsActivation = remoteActivationReport.DmsActivation.ConvertToExtendedConfirmationState(),
                ActivationState = remoteActivationReport.ActivationState.ConvertEnum<RemoteActivationState, ActivationState>(),
                CheckMigrationReport = ConvertToCheckMigrationReport(remoteActivationReport.CheckMigrationReport),
                MachineActivationStates = ConvertToMachineActivationStates(remoteActivationReport.MachineActivationStates)
            };

            return result;
        }

        /// <summary>
        /// Konvertiert einen <see cref="RemoteCheckMigrationReport"/> in einen <see cref="CheckMigrationReport"/>.
        /// </summary>
        /// <param name="remoteCheckMigrationReport"></param>
        /// <returns></returns>
        public static CheckMigrationReport ConvertToCheckMigrationReport(this RemoteCheckMigrationReport remoteCheckMigrationReport)
        {
            // Unlike ConvertToActivationReport, this method does not map null to a null result, so
            // the argument must be set.
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(remoteCheckMigrationReport, nameof(remoteCheckMigrationReport));

            // Counts and the activation time are copied unchanged. Both document lists go through
            // ConvertToDmsClassicRepositoryList, so a null list from the service becomes an empty
            // list here.
            var result =
                new CheckMigrationReport()
                {
                    Result = remoteCheckMigrationReport.Result.ConvertEnum<RemoteCheckMigrationResult, CheckMigrationResult>(),
                    DmsActivationTime = remoteCheckMigrationReport.DmsActivationTime,
                    DmsDocumentCount = remoteCheckMigrationReport.DmsDocumentCount,
                    DmsDocumentClassicCount = remoteCheckMigrationReport.DmsDocumentClassicCount,
                    ExcludedDocumentList = ConvertToDmsClassicRepositoryList(remoteCheckMigrationReport.ExcludedDocumentList),
                    NotExistingDocumentList = ConvertToDmsClassicRepositoryList(remoteCheckMigrationReport.NotExistingDocumentList),
                };

            return result;
        }

        /// <summary>
        /// Converts a list of <see cref="RemoteDmsClassicRepositoryEntry"/> to a list of <see cref="DmsClassicRepositoryEntry"/>
        /// </summary>
        /// <param name="remoteDmsClassicRepositoryEntries"></param>
        /// <returns></returns>
        public static IReadOnlyList<DmsClassicRepositoryEntry> ConvertToDmsClassicRepositoryList(
            this IReadOnlyList<RemoteDmsClassicRepositoryEntry> remoteDmsClassicRepositoryEntries)
        {
            var result = new List<DmsClassicRepositoryEntry>();

            // Because the empty list is returned instead of null, the report's lists can always be
            // enumerated.
            if (remoteDmsClassicRepositoryEntries == null)
            {
                return result;
            }

            // Entries are copied field by field in input order, and two equal entries give two
            // output entries.
            foreach (var remoteDmsClassicRepositoryEntry in remoteDmsClassicRepositoryEntries)
            {
                var dmsClassicDocument = new DmsClassicRepositoryEntry()
                {
                    UniqueDokId = remoteDmsClassicRepositoryEntry.UniqueDokId,
                    DocumentId = remoteDmsClassicRepositoryEntry.DocumentId,
                    Archive = remoteDmsClassicRepositoryEntry.Archive,
                    ModifyDate = remoteDmsClassicRepositoryEntry.ModifyDate,
                };

                result.Add(dmsClassicDocument);
            }

            return result;
        }

        /// <summary>
        /// Converts a MachineActivationStates to a list of <see cref="MachineActivationState"/>
        /// </summary>
        /// <param name="remoteMachineActivationStateCollection"></param>
        /// <returns></returns>
        public static List<MachineActivationState> ConvertToMachineActivationStates(this RemoteMachineActivationStateCollection remoteMachineActivationStateCollection)
        {
            var result = new List<MachineActivationState>();

            // The same rule applies as for the repository list: null becomes an empty list, never
            // null.
            if (remoteMachineActivationStateCollection == null)
            {
                return result;
            }

            foreach (var remoteMachineActivationState in remoteMachineActivationStateCollection)
            {
                // State and OriginalState are mapped separately with the same enum conversion, so
                // each keeps its own value. The name is copied as is.
                var machineActivationState = new MachineActivationState()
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
