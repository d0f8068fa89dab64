namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Indicates the result of executing the DdmaMigration Plugin.
    /// </summary>
    public enum RemoteDdmaMigrationExecutionResult
    {
        /// <summary>
        /// Nothing needs to be executed.
        /// </summary>
        PlugInExecuted,

        /// <summary>
        /// There was a Coding-Error in the Execute Method
        /// </summary>
        ExecutionFailed,

        /// <summary>
        /// Failed to create Instance of DdmaMigrationPlugin via MEF.
        /// </summary>
        CreateInstanceFailed,

        /// <summary>
        /// There is no class implementing <see cref="IDdmaMigrationPlugIn" />.
        /// </summary>
        NoInterfaceImplementationFound,

        /// <summary>
        /// There is no class within the DdmaMigrationPlugin tagged with partInfo-Metadata.
        /// </summary>
        NoRegisteredTypeFound,

        /// <summary>
        /// Failed to load DdmaMigrationPlugin File from Filesystem.
        /// </summary>
        LoadPlugInFailed,

        /// <summary>
        /// There is no PlugIn specified.
        /// </summary>
        NoPlugInsFound,

        /// <summary>
        /// The Mapping.xml hasn't been found.
        /// </summary>
        MappingXmlFileNotFound,

        /// <summary>
        /// Execution was Cancel
        /// </summary>
        Cancel,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state).
        MigrationSucceeded = PlugInExecuted,
        PlugInExecutionFailed = ExecutionFailed,
        TypeNotFound = NoRegisteredTypeFound,
        TypeNotAssignableToIDdmaMigrationPlugIn = NoInterfaceImplementationFound,
        NoPlugInFounds = NoPlugInsFound,
        NoMigrationFile = MappingXmlFileNotFound,
        UnhandledException = Cancel + 1,
    }
}
