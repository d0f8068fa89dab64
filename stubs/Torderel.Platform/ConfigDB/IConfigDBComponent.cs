// Stand-in for the vendor's config DB: a component registered there and its configuration folder.
namespace Torderel.ConfigDB
{
    public interface IConfigDBComponent
    {
        string Id { get; }

        string ConfigPath { get; }

        /// <summary>Registers a plug-in of the component under its name and version.</summary>
        IConfigPlugIn AddPlugIn(string name, string version);

        /// <summary>The registered plug-in, or null.</summary>
        IConfigPlugIn GetPlugIn(string name, string version);

        void RemovePlugIn(string name, string version);

        /// <summary>The data category of the component (its config DB directory entries of that category).</summary>
        IConfigDataCategory GetDataCategory(string name);
    }
}
