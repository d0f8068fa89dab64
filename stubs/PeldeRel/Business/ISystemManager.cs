// Stand-in for the new DMS: the system settings of the business layer.
namespace PeldeRel.Business
{
    public interface ISystemManager
    {
        /// <summary>The data path the DMS works on.</summary>
        string ActiveDataPath { get; set; }

        /// <summary>The DMS's program folder (where its export programs lie).</summary>
        string ProgPath { get; }

        /// <summary>The program folder of an installed component (empty where it is not installed).</summary>
        string GetProgPathForComponentId(string componentId);

        /// <summary>Whether a part of the DMS is installed (the setting "PeldeRel.Installed.&lt;part&gt;" = true).</summary>
        bool IsInstalled(EnumInstalledComponent component);

        /// <summary>Optimizes the data path's databases after many imports.</summary>
        void OptimizeDataPath();
    }
}
