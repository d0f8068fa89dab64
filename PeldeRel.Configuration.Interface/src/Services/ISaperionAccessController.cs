namespace PeldeRel.Configuration.Interface.Services
{
    /// <summary>The configuration tool's access to the archive server: its settings files and table definitions.</summary>
    public interface ISaperionAccessController
    {
        /// <summary>Reads a key of the global settings file; defaultValue where it has none.</summary>
        string ReadString(string section, string key, string defaultValue);

        /// <summary>Whether the field is a field of the table definition (DDC) named.</summary>
        bool IsDdcField(string fieldName, string ddcName);
    }
}
