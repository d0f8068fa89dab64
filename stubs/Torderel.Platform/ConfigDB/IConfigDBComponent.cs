// Stand-in for the vendor's config DB: a component registered there and its configuration folder.
namespace Torderel.ConfigDB
{
    public interface IConfigDBComponent
    {
        string Id { get; }

        string ConfigPath { get; }

        /// <summary>The component's program folder (its progPath attribute).</summary>
        string ProgPath { get; }

        /// <summary>The component's log folder (its logPath attribute).</summary>
        string LogPath { get; }

        /// <summary>Whether it is registered and not marked installed="false".</summary>
        bool IsSuccessfullyInstalled();

        /// <summary>Registers a plug-in of the component under its name and version.</summary>
        IConfigPlugIn AddPlugIn(string name, string version);

        /// <summary>The registered plug-in, or null.</summary>
        IConfigPlugIn GetPlugIn(string name, string version);

        void RemovePlugIn(string name, string version);

        /// <summary>The data category of the component (its config DB directory entries of that category).</summary>
        IConfigDataCategory GetDataCategory(string name);

        /// <summary>The component's settings of a section (its root key).</summary>
        IConfigKey GetAppSectionMachine(ConfigKeySection section);
    }
}
