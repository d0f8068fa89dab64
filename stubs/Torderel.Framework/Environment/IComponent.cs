// Stand-in for the vendor framework's installed component: its folders and data paths on this machine.
namespace Torderel.Framework.Environment
{
    public interface IComponent
    {
        string Id { get; }

        string Name { get; }

        string Version { get; }

        /// <summary>The installed build's version (e.g. 13.4.2): the components file's compVersion, else version.</summary>
        string CompVersion { get; }

        string NameWithVersion { get; }

        string ProgPath { get; }

        string ProgPathLocal { get; }

        string ConfigPath { get; }

        string ConfigPathLocal { get; }

        string LogPath { get; }

        string LogPathLocal { get; }

        /// <summary>The active directory of the data category "DATA".</summary>
        string ActiveDataPathData { get; }

        bool IsSuccessfullyInstalled();

        string GetActiveDataPath();

        string GetActiveDataPath(string dataCategory);

        IDataCategory GetDataCategory(string dataCategory);

        /// <summary>The entries of a named block of the component's detail information (empty where it has none).</summary>
        System.Collections.Generic.IDictionary<string, string> GetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string name);
    }
}
