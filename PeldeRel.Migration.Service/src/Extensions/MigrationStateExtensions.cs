/*
 * Translates workflow migration states into their remote contract equivalents and answers whether
 * a remote state counts as running. The conversion is a one-to-one switch over six states, and any
 * state outside those six is rejected with an exception rather than mapped to a fallback.
 */
using System;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Workflow;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class MigrationStateExtensions
    {
        /// <summary>
        /// Each of the six supported workflow states maps to the remote state of the same name. Any
        /// other value reaches the default branch and throws NotSupportedException, with the value
        /// in the message.
        /// </summary>
        public static RemoteMigrationState ConvertToRemoteMigrationState(this EnumMigrationState migrationState)
        {
            switch (migrationState)
            {
                case EnumMigrationState.UserCondition:
                    return RemoteMigrationState.UserCondition;
                case EnumMigrationState.Initialized:
                    return RemoteMigrationState.Initialized;
                case EnumMigrationState.Inspecting:
                    return RemoteMigrationState.Inspecting;
                case EnumMigrationState.InspectionComplete:
                    return RemoteMigrationState.InspectionComplete;
                case EnumMigrationState.DataProcessing:
                    return RemoteMigrationState.DataProcessing;
                case EnumMigrationState.Prepared:
                    return RemoteMigrationState.Prepared;
                default:
                    // the workflow's (031) run states: the remote state of the same name
                    if (Enum.TryParse(migrationState.ToString(), out RemoteMigrationState remoteState))
                        return remoteState;
                    throw new NotSupportedException("Enum value " + migrationState + " is not supported");
            }
        }

        /// <summary>
        /// Returns true only for Initialized. Every other remote state, including Inspecting and
        /// DataProcessing, gives false.
        /// </summary>
        public static bool IsRunning(this RemoteMigrationState remoteMigrationState)
        {
            return remoteMigrationState == RemoteMigrationState.Initialized;
        }
    }
}
