/*
 * Bit flags for check results. Zero means every check passed, and several failures combine into
 * one value by bitwise OR.
 */
using System;

namespace PeldeRel.Migration.Wizard.Configure.BusinessObjects
{
    [Flags]
    public enum CheckAspScenarioResult
    {
        Success = 0x00,

        WindowsServiceNotInstalled = 0x01,

        WindowsServiceUserNotCorrect = 0x02,

        WindowsServiceUserPasswordChanged = 0x04,

        WindowsBrokerServiceNotInstalled = 0x08,

        ForceUseTimeConfigurationNotSet = 0x10
    }
}
