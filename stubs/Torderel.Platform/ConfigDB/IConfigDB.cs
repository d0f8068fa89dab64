// Stand-in for the vendor's config DB: this installation's machines and their roles.
namespace Torderel.ConfigDB
{
    using Torderel.ConfigDB.CentralConfiguration;

    public interface IConfigDB : IConfigDBBase
    {
        ICentralConfiguration GetCentralConfiguration();

        IConfigInventoryMachineConfigurationCentral GetCurrentMachineConfiguration();

        /// <summary>A component registered in the config DB; throws where it has none.</summary>
        new IConfigDBComponent GetComponent(string componentId);

        /// <summary>An installation package (<c>&lt;package id=".." installed=".." /&gt;</c>); one the file lacks is not installed.</summary>
        IConfigDBComponent GetPackage(string packageId);

        /// <summary>The installation's system folder (the config DB's systemPath attribute, else the program's folder).</summary>
        string SystemPath { get; }

        /// <summary>The name of the installation's central configuration server.</summary>
        string CentralConfigurationServer { get; }

        /// <summary>The config DB of a server of the installation.</summary>
        IConfigDB GetServerDB(string serverName);

        /// <summary>The data directories of a component's category (the config DB's directory entries).</summary>
        System.Collections.Generic.IEnumerable<IConfigAvailableDirectory> GetAvailableDirectories(string componentId, string category, AvailableDirectorySearchRange searchRange, AvailableDirectoryVisibility visibility);

        /// <summary>The directory entry of a path, or null.</summary>
        IConfigAvailableDirectory GetAvailableDirectory(string path, string componentId, string category);

        /// <summary>Registers a data directory of a component's category (not active), makes the folder and saves the file.</summary>
        IConfigAvailableDirectory CreateAvailableDirectory(string componentId, string category, string path, string description);
    }
}
