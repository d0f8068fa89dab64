/*
 * Pairs a plug-in key with a registration key as two plain settable strings, without any
 * validation.
 */
namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class DdmaMigrationExecutionConfiguration
{
    /// <summary>
    /// Plif-Key of the Plug-In
    /// </summary>
    public string PlugInKey { get; set; }

    /// <summary>
    /// RegKey of the Plug-In registration
    /// </summary>
    public string RegistrationKey { get; set; }
}
