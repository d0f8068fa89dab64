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
    }
}
