/*
 * Defines the contract between a caller and its migration plug-ins. A caller passes
 * MigrateDdmaSettings a list of old-to-new number mappings, each tagged Domain, Folder or
 * Register, and gets back one result naming the application, with a success flag and error message
 * per data path. Plug-in classes carry DdmaMigrationPlugInAttribute, whose key feeds the catalog
 * base attribute.
 */
namespace PeldeRel.Migration.Ddma.Interfaces
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class DdmaMigrationPlugInAttribute : Torderel.Framework.Collections.TypeCatalogEntryAttribute
    {
        /// <summary>
        /// The registration key is passed unchanged to the catalog entry base.
        /// </summary>
        public DdmaMigrationPlugInAttribute(string registrationKey) : base(registrationKey)
        {
        }
    }
    public class DdmaMigrationDataPathResult
    {
        public bool Succeeded { get; }
        public string DataPath { get; }
        public string ErrorMessage { get; }
        /// <summary>
        /// Values are stored without checks, so DataPath and ErrorMessage may be null.
        /// </summary>
        public DdmaMigrationDataPathResult(bool succeeded, string dataPath, string errorMessage)
        {
            Succeeded = succeeded;
            DataPath = dataPath;
            ErrorMessage = errorMessage;
        }
    }
    public class DdmaMigrationMapping
    {
        public DdmaMigrationMappingType Type { get; set; }
        public System.Int32 OldValue { get; set; }
        public System.Int32 NewValue { get; set; }
        /// <summary>
        /// Unset mappings default to Domain with both values zero.
        /// </summary>
        public DdmaMigrationMapping()
        {
        }
    }
    public class DdmaMigrationResult
    {
        public string ApplicationName { get; }
        public System.Collections.Generic.IList<DdmaMigrationDataPathResult> DataPathResults { get; }
        /// <summary>
        /// Throws for a blank application name or a null list; the list is kept by reference, so
        /// later changes show through DataPathResults.
        /// </summary>
        public DdmaMigrationResult(string applicationName, System.Collections.Generic.IList<DdmaMigrationDataPathResult> dataPathResults)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNullOrWhiteSpace(applicationName, "applicationName");
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(dataPathResults, "dataPathResults");
            ApplicationName = applicationName;
            DataPathResults = dataPathResults;
        }
    }
    public static class DdmaMigrationKeys
    {
        public const string PlugInCategory = "DdmaMigrationPlugIn";
    }
    public enum DdmaMigrationMappingType
    {
        /// <summary>
        /// Explicit values keep each kind's number fixed if members are reordered.
        /// </summary>
        Domain = 0,
        Folder = 1,
        Register = 2,
    }
    public interface IDdmaMigrationPlugIn
    {
        DdmaMigrationResult MigrateDdmaSettings(System.Collections.Generic.IList<DdmaMigrationMapping> mappings);
    }
}
