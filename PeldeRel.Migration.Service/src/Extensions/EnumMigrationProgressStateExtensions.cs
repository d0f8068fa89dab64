/*
 * Maps the workflow's migration progress state to the remote enum by member name rather than by
 * numeric value.
 */
using System;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow;

namespace PeldeRel.Migration.Service.Extensions
{
    /// <summary>
    /// EnumMigrationProgressState Erweiterungsklasse
    /// </summary>
    public static class EnumMigrationProgressStateExtensions
    {
        /// <summary>
        /// Konvertiert EnumMigrationProgressState zu RemoteMigrationProgressState
        /// </summary>
        /// <param name="migrationProgressState">EnumMigrationProgressState</param>
        /// <returns>Serialisiertes MigrationProgressState für den Remotezugriff</returns>
        public static RemoteMigrationProgressState ConvertToRemoteMigrationProgressState(this EnumMigrationProgressState migrationProgressState)
        {
            // The value is turned into its name and parsed case-sensitively, so a state converts
            // only when the remote enum has a member with exactly that name; the numbering of the
            // two enums may differ.
            if (Enum.TryParse(migrationProgressState.ToString(), out RemoteMigrationProgressState remoteMigrationProgressState))
            {
                return remoteMigrationProgressState;
            }
            // A state with no matching remote name ends in an ArgumentException that names the
            // value.
            throw new ArgumentException($"Enum value is not valid: {migrationProgressState.ToString()}");
        }
    }
}
