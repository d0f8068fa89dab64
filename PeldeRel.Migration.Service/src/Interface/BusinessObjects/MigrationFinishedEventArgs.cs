/*
 * Event data carrying the final RemoteMigrationState, set once in the constructor and read-only
 * afterwards.
 */
using System;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationFinishedEventArgs : EventArgs
{
    public RemoteMigrationState MigrationState { get; }

    public MigrationFinishedEventArgs(RemoteMigrationState migrationState)
    {
        MigrationState = migrationState;
    }
}
