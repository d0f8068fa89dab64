/*
 * Health flags in which each problem has its own bit and Ok is zero. For example, Initializing
 * with SchedulerError is 16385, and HasFlag(Ok) is always true.
 */
using System;

namespace PeldeRel.Recognition
{
    [Flags]
    public enum LifetimeStatus
    {
        Ok = 0,
        Initializing = 1,
        SmartfixError = 2,
        DatabaseError = 4,
        CcsError = 8,
        PublishServerNameError = 16,
        DatabaseVersionError = 32,
        SmartfixConfigDirError = 64,
        SmartfixLoginError = 128,
        ConfigFileError = 256,
        UnknownError = 512,
        SmartfixPortConfigError = 1024,
        OdbcError = 2048,
        DatabasePathError = 4096,
        DatabaseToConfigDbError = 8192,
        SchedulerError = 16384
    }
}
