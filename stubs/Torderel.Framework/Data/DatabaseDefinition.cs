// Stand-in for the vendor framework's connection manager: how a ConnectionConfiguration names its database.
namespace Torderel.Framework.Data
{
    public enum DatabaseDefinition
    {
        /// <summary>DatabasePathName is the database's path (a data path of the DMS).</summary>
        PathName,
        Path = PathName,
        pathName = PathName,
        /// <summary>DatabasePathName is the database file.</summary>
        ByFileName,
        mdffile = ByFileName,
        /// <summary>DatabasePathName is a data path whose database the administration assigned.</summary>
        ByAdministration,
        /// <summary>DatabasePathName is an INI/configuration file of the data path.</summary>
        IniFile,
        ConfigurationFile,
        AppConfig,
        /// <summary>ConnectionString is given as it is.</summary>
        ConnectionString,
    }
}
