/*
 * The states a DTO carries for the data managers: new or existing in storage, flagged for delete, modified, locked
 * or being altered, and the history-proxy flags.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    using System;

    [Flags]
    public enum AlterStates
    {
        None = 0,
        New = 1,
        Existing = 2,
        Delete = 4,
        Modfiy = 8,
        IS_ALTER_LOCKED = 16,
        IN_PROCESS_OF_ALTERATION = 32,
        Proxy_History = 64,
        Proxy_HistoryFlush = 128
    }
}
