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

        /// <summary>The handler registered under the name; null where none is.</summary>
        IResourceDataHandler GetResourceDataHandler(string name);

        /// <summary>Registers a handler of the named type (e.g. "Torderel.Framework.ResourceDataModel.AssemblyResourceDataHandler")
        /// under the name; Get(key, name) then reads from it.</summary>
        IResourceDataHandler AddNewResourceDataHandler(string name, string handlerTypeName, System.Collections.Generic.IDictionary<string, object> parameters, object configuration);
    }
}
