// Stand-in for the vendor framework's resource data manager: texts and images of the program's resources by key.
namespace Torderel.Framework.ResourceDataModel
{
    public interface IResourceDataManager
    {
        /// <summary>The value of the key in any resource of the program; default where none holds it.</summary>
        T Get<T>(string key);

        /// <summary>The value of the key in the named resource (its base name, e.g. "PeldeRel.Migration.Wizard.Resources",
        /// or the namespace of its Resources class); default where it does not hold it.</summary>
        T Get<T>(string key, string resourceName);

        object Get(string key);

        object Get(string key, string resourceName);
    }
}
